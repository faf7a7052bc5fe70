// Stand-in for the Unity engine's UI components (UnityEngine.UI) and events (UnityEngine.Events).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        private float sliderValue;

        public float value
        {
            get { return sliderValue; }
            // Unity's Slider clamps to its minValue and maxValue; this stub has neither and clamps
            // to 0 to 1.
            set { sliderValue = Math.Clamp(value, 0, 1); }
        }
    }

    public class InputField : Behaviour
    {
        private static InputField selected;
        private static int selectedFrame;
        public string text = "";

        public bool isFocused { get { return selected == this && Time.frameCount > selectedFrame; } }

        public void Select()
        {
            selected = this;
            selectedFrame = Time.frameCount;
        }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();

        public bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners)
            {
                call();
            }
        }
    }
}

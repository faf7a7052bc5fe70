/*
 * Fades a black UI Image by changing its alpha a little each frame. FadeIn lowers alpha from its
 * current value to 0 over the given seconds, and FadeOut raises it to 1 and then sets isFadeEnd.
 * With isAutoFadeIn set, Start begins fully black and fades in over one second. FadeOut can start
 * only once per component because isRunning is never cleared, while FadeIn has no such guard.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fader : MonoBehaviour
{
    public Image image;
    private float alpha;
    private bool isRunning =false;
    public bool isFadeEnd =false;
    public bool isAutoFadeIn=false;

        void Start()
    {
        image=GetComponent<Image>();
        if (isAutoFadeIn)
        {
            alpha=1;
            FadeIn(1);
        }
        else
        {
            alpha=0;
        }
    }

    public void FadeIn(float sec)
    {
        StartCoroutine(FadeInCoroutine(sec));
    }
    public void FadeOut(float sec)
    {
        if (!isRunning)
        {
            StartCoroutine(FadeOutCoroutine(sec));
            isRunning =true;
        }
    }

    IEnumerator FadeInCoroutine(float FadeTime)
    {
        
        while (alpha>0)
        {
            // The step is deltaTime divided by FadeTime. For a 1-second fade at 60 fps that is
            // about 0.0167 per frame, and the final step can leave alpha slightly below 0.
            alpha-=Time.deltaTime/FadeTime;
            image.color = new Color(0,0,0,alpha);
            yield return null;
        }

    }
    
    IEnumerator FadeOutCoroutine(float FadeTime)
    {
        while (alpha<1)
        {
            alpha+=Time.deltaTime/FadeTime;
            image.color = new Color(0,0,0,alpha);
            yield return null;
        }
        isFadeEnd=true;
    }
}

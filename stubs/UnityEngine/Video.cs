// Stand-in for the Unity engine's VideoPlayer: a clip of the given length plays by game time and stops at its end.
namespace UnityEngine.Video
{
    public class VideoPlayer : MonoBehaviour
    {
        public string url;
        public double time;
        public double length;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        void Update()
        {
            if (isPlaying)
            {
                time += Time.deltaTime;
                isPlaying = time < length;
            }
        }
    }
}

/*
 * Points the same object's VideoPlayer at the named file in the streaming-assets folder and starts
 * it.
 */
using UnityEngine;
using UnityEngine.Video;

public class VideoForWebGL : MonoBehaviour
{
    public string videoFileName;

    public void playVideo()
    {
        VideoPlayer videoPlayer = GetComponent<VideoPlayer>();
        videoPlayer.url = System.IO.Path.Combine(Application.streamingAssetsPath, videoFileName);
        videoPlayer.Play();
    }
}

using System.Collections;
using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Plays a video from the web on this object's VideoPlayer.
/// </summary>
public class OnlineVideoPlayer : MonoBehaviour
{
    /// <summary>
    /// The returned coroutine ends when the video has played to its end.
    /// </summary>
    public Coroutine PlayFromURL(string url)
    {
        return StartCoroutine(PlayRoutine(url));
    }

    public Coroutine PlayFromGoogleDrive(string fileId)
    {
        return PlayFromURL("https://drive.google.com/uc?export=download&id=" + fileId);
    }

    IEnumerator PlayRoutine(string url)
    {
        VideoPlayer videoPlayer = GetComponent<VideoPlayer>();
        bool ended = false;
        VideoPlayer.EventHandler onEnd = source => ended = true;
        videoPlayer.loopPointReached += onEnd;
        videoPlayer.url = url;
        videoPlayer.Play();
        while (!ended)
        {
            yield return null;
        }
        videoPlayer.loopPointReached -= onEnd;
    }
}

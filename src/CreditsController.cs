/*
 * Plays the VideoPlayer array in order, one active at a time, with temporary music during the
 * first clip. Each clip's loopPointReached moves on to the next, and after the last clip the
 * sceneToLoad scene is loaded.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
public class CreditsController : MonoBehaviour
{
    public VideoPlayer[] videoPlayer;
    public string sceneToLoad;
    /// <summary>
    /// A value of -1 means nothing has started, and it stays -1 when the array is empty.
    /// </summary>
    int currentVideo = -1;
    void Start()
    {
        if(videoPlayer.Length > 0)
        {
            videoPlayer[0].gameObject.SetActive(true);
            videoPlayer[0].loopPointReached += OnLoopPointReached;
            currentVideo = 0;
            AudioController.PlayTemporaryMusic("banquinho", 1.0f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(currentVideo == 0 && Input.anyKeyDown)
        {
            // Jumping to the end brings the clip to its loop point, so any key skips only the
            // first video.
            videoPlayer[0].time = videoPlayer[0].length;
        }
    }

    void OnLoopPointReached(VideoPlayer source)
    {
        if(currentVideo == 0)
        {
            AudioController.StopTemporaryMusic(false);
        }
        // Unsubscribing before moving on stops a finished clip from advancing the index again.
        videoPlayer[currentVideo].loopPointReached -= OnLoopPointReached;
        videoPlayer[currentVideo].gameObject.SetActive(false);
        ++currentVideo;
        if(currentVideo < videoPlayer.Length)
        {
            videoPlayer[currentVideo].gameObject.SetActive(true);
            videoPlayer[currentVideo].loopPointReached += OnLoopPointReached;
        }
        else
        {
            SceneManager.LoadScene(sceneToLoad);
        }
    }
}

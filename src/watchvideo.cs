/*
 * Shows the rewarded video only when the ad service reports one ready. The outcome comes back
 * through HandleShowResult, which calls nextLevel on the GameManager that shares this object.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class watchvideo : MonoBehaviour
{
    public void watchVideo()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    // Only a video watched to the end skips the level.
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            GetComponent<GameManager>().nextLevel();
        }
    }
}

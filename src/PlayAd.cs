using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows a rewarded video from the game over page. Only an ad watched to the end sets adFinished,
/// which UImanager turns into a revive.
/// </summary>
public class PlayAd : MonoBehaviour
{
    public string gameId;
    public bool testMode = true;
    public bool adFinished;

    void Start()
    {
        Advertisement.Initialize(gameId, testMode);
    }

    public void ShowRewardedVideo()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            adFinished = true;
        }
    }
}

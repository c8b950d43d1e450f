/*
 * Runs the shop's rewarded-video screen. Start begins loading "StartScene 1" in the background
 * with activation held back, and Back lets that scene switch in. ShowVideoRequest plays a loaded
 * ad or shows the notLoaded panel, which CloseNL hides. A granted reward swaps reclam for the
 * congratulations panel, and MoneyPlus, the claim step, adds the coins and swaps the panels back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using GoogleMobileAds.Api;

public class Magazine : MonoBehaviour
{
    AsyncOperation sceneLoadingOperation;

    //Text
    public Text moneyText;

    //Gameobject 
    public GameObject congratulations;
    public GameObject reclam;
    public GameObject notLoaded;

    private RewardBasedVideoAd rewardBasedVideo;

    private void Start()
    {
        sceneLoadingOperation = SceneManager.LoadSceneAsync("StartScene 1");
        // Keeps the preloaded scene from replacing the shop until Back sets this to true.
        sceneLoadingOperation.allowSceneActivation = false;

        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Handlers are added here and taken off in OnDestroy; a new ad is requested each time a video
        // closes so the next show has one ready.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;

        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        RequestRewardBasedVideo();
    }
    private void OnDestroy()
    {
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
    }
    // Video Request
    public void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
    }
    public void ShowVideoRequest()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
            notLoaded.SetActive(false);
        }
        else
            notLoaded.SetActive(true);
    }

    public void MoneyPlus()
    {
        // Adds 500 to the stored Money and shows it with a dollar sign, e.g. 1200 becomes "1700$";
        // GetInt returns 0 for a missing key, so the first claim gives 500.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 500);
        moneyText.text = PlayerPrefs.GetInt("Money").ToString() + "$";

        congratulations.SetActive(false);
        reclam.SetActive(true);
    }

    public void CloseNL()
    {
        notLoaded.SetActive(false);
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        congratulations.SetActive(true);
        reclam.SetActive(false);
    }
    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
            RequestRewardBasedVideo();
    }

    public void Back()
    {
        sceneLoadingOperation.allowSceneActivation = true;
    }
}

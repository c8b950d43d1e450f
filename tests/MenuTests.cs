/*
 * Exercises the start menu and the shop through Program commands and the screen text they return,
 * with PlayerPrefs holding what is saved between scenes and starts. SceneTests has already started
 * the menu once on cleared preferences; calling Program.Start again restarts the menu so that it
 * reads the saved values. The shop tests move the car row with Move_left and Move_right, buy and
 * select the car on the stand, and use the RewardBasedVideoAd singleton for paid videos. A car's
 * first child being active is read as that car being locked.
 */
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTests
{
    /// <summary>
    /// The tests find this child active for cars shown with a price and Buy, and inactive for
    /// opened ones.
    /// </summary>
    static bool Locked(string car) => GameObject.Find(car).transform.GetChild(0).gameObject.activeSelf;

    [Fact]
    public void MenuStartPlaysMusicOwnsCar1ShowsSavedValuesAndOneBanner()
    {
        // On a first launch the menu plays music and writes Car1 as opened and current. The log
        // must hold exactly one banner line, even though the menu has started twice by then.
        Assert.True(Get<AudioSource>().isPlaying);
        Assert.Equal("Open", PlayerPrefs.GetString("Car1"));
        Assert.Equal("Car1", PlayerPrefs.GetString("Now Car"));
        PlayerPrefs.SetInt("Score", 12);
        PlayerPrefs.SetInt("Money", 300);
        string screen = Program.Start();
        Assert.Equal("StartScene 1\nBest: Best score 12\nMoney: 300$\nMusicOn\nPlay\nShop\nExit\n", screen);
        Assert.Single(log.ToString().Split('\n'), line => line == "Banner shown at Bottom");
    }

    [Fact]
    public void MusicSwitchIsSavedForTheNextMenuStart()
    {
        // MusicOn 0 turns the music off and saves "Off". A fresh menu start keeps it silent, and
        // MusicOn 1 plays it again and saves "On".
        Assert.Contains("MusicOff", Program.Do("StartGame.MusicOn 0"));
        Assert.Equal("Off", PlayerPrefs.GetString("Music"));
        Assert.Contains("MusicOff", Program.Start());
        Assert.False(Get<AudioSource>().isPlaying);
        Assert.Contains("MusicOn", Program.Do("StartGame.MusicOn 1"));
        Assert.True(Get<AudioSource>().isPlaying);
        Assert.Equal("On", PlayerPrefs.GetString("Music"));
    }

    [Fact]
    public void ShopButtonOpensTheShop()
    {
        Assert.StartsWith("Magazine\n", Program.Do("StartGame.go_Magaz"));
    }

    [Fact]
    public void ExitQuits()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Program.Do("StartGame.Exit");
        Assert.True(quit);
    }

    [Fact]
    public void BrowsingShiftsTheRowAndStopsAtBothEnds()
    {
        // The row starts at Car1, where Move_right leaves no LeftArrow. Five Move_left calls reach
        // Car6, and a sixth one changes nothing. The row then stands at -52.5, which is 5 steps of
        // 10.5 from 0. One Move_right shows both arrows and puts the row at -42, 4 steps from 0.
        Program.Do("StartGame.go_Magaz");
        Transform row = GameObject.Find("Cars").transform;
        Assert.DoesNotContain("LeftArrow", Program.Do("MoveInShop.Move_right"));
        for (int i = 0; i < 5; i++)
            Program.Do("MoveInShop.Move_left");
        Assert.DoesNotContain("RightArrow", Program.Do("MoveInShop.Move_left"));
        Assert.Equal(-52.5f, row.position.x);
        Assert.Equal("Car6", Get<SelectCar>().nowCar);
        Assert.Contains("LeftArrow\nRightArrow\n", Program.Do("MoveInShop.Move_right"));
        Assert.Equal(-42f, row.position.x);
    }

    [Fact]
    public void TheCarAtTheStandOffersWhatFitsIt()
    {
        // Car3 is marked opened beforehand. The current Car1 offers nothing, the locked Car2 shows
        // a price of 10000 and Buy, and the owned Car3 shows Select with no lock.
        PlayerPrefs.SetString("Car3", "Open");
        string current = Program.Do("StartGame.go_Magaz");
        Assert.DoesNotContain(new[] { "Price", "Buy", "Select" }, current.Contains);
        string locked = Program.Do("MoveInShop.Move_left");
        Assert.Contains("Price: 10000$\nBuy\n", locked);
        Assert.DoesNotContain("Select", locked);
        Assert.True(Locked("Car2"));
        string owned = Program.Do("MoveInShop.Move_left");
        Assert.Contains("Select", owned);
        Assert.DoesNotContain("Buy", owned);
        Assert.False(Locked("Car3"));
    }

    [Fact]
    public void BuyTakes10000AndOpensTheCar()
    {
        // 12500 less the 10000 price leaves 2500. Once bought, the car offers Select instead of
        // Buy, and its lock is hidden.
        PlayerPrefs.SetInt("Money", 12500);
        Program.Do("StartGame.go_Magaz");
        Program.Do("MoveInShop.Move_left");
        Assert.StartsWith("Magazine\nMoney: 2500$\nSelect\n", Program.Do("SelectCar.Buy"));
        Assert.Equal("Open", PlayerPrefs.GetString("Car2"));
        Assert.False(Locked("Car2"));
    }

    [Fact]
    public void SelectMakesTheCarAtTheStandCurrent()
    {
        // Selecting Car3 hides the Select button and saves Car3 as "Now Car".
        PlayerPrefs.SetString("Car3", "Open");
        Program.Do("StartGame.go_Magaz");
        Program.Do("MoveInShop.Move_left");
        Program.Do("MoveInShop.Move_left");
        Assert.DoesNotContain("Select", Program.Do("SelectCar.Select"));
        Assert.Equal("Car3", PlayerPrefs.GetString("Now Car"));
    }

    [Fact]
    public void RewardedVideoGives500AndRequestsTheNext()
    {
        // The shop is entered, left and entered again before the handler list is read. The private
        // OnAdRewarded delegate must still hold a single handler, so entering the shop again did
        // not add a second one. Showing the video brings up Congratulations and a newly loaded
        // video, and collecting the reward adds 500, so 1200 becomes 1700.
        PlayerPrefs.SetInt("Money", 1200);
        Program.Do("StartGame.go_Magaz");
        Program.Do("Magazine.Back");
        Program.Do("StartGame.go_Magaz");
        var handlers = (System.Delegate)typeof(RewardBasedVideoAd).GetField("OnAdRewarded", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RewardBasedVideoAd.Instance);
        Assert.Single(handlers.GetInvocationList());
        string rewarded = Program.Do("Magazine.ShowVideoRequest");
        Assert.Contains("Congratulations", rewarded);
        Assert.DoesNotContain("WatchAd", rewarded);
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
        string paid = Program.Do("Magazine.MoneyPlus");
        Assert.Contains("Money: 1700$\n", paid);
        Assert.Contains("WatchAd", paid);
        Assert.DoesNotContain("Congratulations", paid);
    }

    [Fact]
    public void NoLoadedVideoShowsNotLoadedUntilClosed()
    {
        Program.Do("StartGame.go_Magaz");
        // With Magazine's closed handler detached, no new video is loaded after the first one is
        // shown, so the second request gets NotLoaded. CloseNL then hides that message.
        RewardBasedVideoAd.Instance.OnAdClosed -= Get<Magazine>().HandleRewardBasedVideoClosed;
        Program.Do("Magazine.ShowVideoRequest");
        Assert.Contains("NotLoaded", Program.Do("Magazine.ShowVideoRequest"));
        Assert.DoesNotContain("NotLoaded", Program.Do("Magazine.CloseNL"));
    }

    [Fact]
    public void BackReturnsToTheMenu()
    {
        Program.Do("StartGame.go_Magaz");
        Assert.StartsWith("StartScene 1\n", Program.Do("Magazine.Back"));
    }

    [Fact]
    public void WrongNumberAndTooLittleMoneyChangeNothing()
    {
        // MusicOn with 2, neither 0 nor 1, leaves the music playing and saves no Music setting.
        // 9999 is one short of the 10000 price, so Buy leaves the money, the car's saved state and
        // its lock as they were.
        Program.Do("StartGame.MusicOn 2");
        Assert.True(Get<AudioSource>().isPlaying);
        Assert.Equal("", PlayerPrefs.GetString("Music"));
        PlayerPrefs.SetInt("Money", 9999);
        Program.Do("StartGame.go_Magaz");
        Program.Do("MoveInShop.Move_left");
        Assert.Contains("Price: 10000$\nBuy\n", Program.Do("SelectCar.Buy"));
        Assert.Equal(9999, PlayerPrefs.GetInt("Money"));
        Assert.Equal("", PlayerPrefs.GetString("Car2"));
        Assert.True(Locked("Car2"));
    }
}

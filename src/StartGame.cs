/*
 * Sets up the main menu. It restores the saved music choice, makes Car1 the owned default on a
 * fresh save, shows best score and money, and starts loading the game and shop scenes in the
 * background. Both loads are held with allowSceneActivation false, so str_Game and go_Magaz only
 * release a load already under way and show the loading panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    private AudioSource music;
    //Text

    public Text bestScore;
    public Text money;

    public string sceneToLoad;
    //GameObject
    public GameObject musicOff;
    public GameObject musicOn;

    public RectTransform load;

    AsyncOperation sceneLoadingOperation;
    AsyncOperation shopLoadingOperation;

    private void Start()
    {
        music = GetComponent<AudioSource>();

        if (PlayerPrefs.GetString("Music") == "Off")
        {
            music.Stop();
            musicOn.SetActive(false);
            musicOff.SetActive(true);
        }
        else
        {
            music.Play();
            musicOn.SetActive(true);
            musicOff.SetActive(false);
        }
        if (PlayerPrefs.GetString("Car1") != "Open" && PlayerPrefs.GetString("Now Car") != "Car1")
        {
            PlayerPrefs.SetString("Car1", "Open");
            PlayerPrefs.SetString("Now Car", "Car1");

        }

        bestScore.text = "Best score " + PlayerPrefs.GetInt("Score").ToString("0");
        money.text = PlayerPrefs.GetInt("Money").ToString("0") + "$";

        load.gameObject.SetActive(false);
        sceneLoadingOperation = SceneManager.LoadSceneAsync(sceneToLoad);
        shopLoadingOperation = SceneManager.LoadSceneAsync("Magazine");

        sceneLoadingOperation.allowSceneActivation = false;
        shopLoadingOperation.allowSceneActivation = false;

        // adMobLoaded is a static flag, so it survives returning to this menu, and the banner
        // setup runs once while it stays true.
        if (!AdMobManager.adMobLoaded)
        {
            AdMobManager.StartMobileAdsSDK();
            AdMobManager.RequestBanner();
            AdMobManager.ShowBanner();
            AdMobManager.adMobLoaded = true;
        }
    }

    /// <summary>
    /// 0 turns music off and 1 turns it on; other values do nothing. The choice is stored as "Off"
    /// or "On" under Music, and Start treats anything but "Off", including a missing key, as on.
    /// </summary>
    public void MusicOn(int i)
    {
        if (i == 0)
        {
            musicOn.SetActive(false);
            musicOff.SetActive(true);
            music.Stop();
            PlayerPrefs.SetString("Music", "Off");
        }
        else if (i == 1)
        {
            music.Play();
            musicOn.SetActive(true);
            musicOff.SetActive(false);
            PlayerPrefs.SetString("Music", "On");
        }
    }

    public void str_Game()
    {
        load.gameObject.SetActive(true);

        sceneLoadingOperation.allowSceneActivation = true;

    }

    public void go_Magaz()
    {
        shopLoadingOperation.allowSceneActivation = true;
        load.gameObject.SetActive(true);

    }
    public void Exit()
    {
        Application.Quit();
    }

}

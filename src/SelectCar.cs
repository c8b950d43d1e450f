/*
 * Runs the car shop. As cars pass through this trigger, it records the entered one in nowCar and
 * sets the buttons by whether that car is owned; Buy and Select then act on that car. Ownership is
 * stored as the PlayerPrefs string "Open" under each car's name. The chosen car is stored under
 * "Now Car", which RightCar reads to pick the car in play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectCar : MonoBehaviour
{
    //Text
    public Text moneyText;
    //GameObject
    public GameObject shadowCar;
    public GameObject BuyButton;
    public GameObject SelectButton;
    public GameObject HowMuchButton;

    [HideInInspector]
    public string nowCar;



    public void Start()
    {
        // On a fresh save Car1 becomes owned and current, so the shop starts with a car chosen and
        // no Select button.
        if (PlayerPrefs.GetString("Car1") != "Open" && PlayerPrefs.GetString("Now Car") != "Car1")
        {
            PlayerPrefs.SetString("Car1", "Open");
            PlayerPrefs.SetString("Now Car", "Car1");
            SelectButton.SetActive(false);
        }
        moneyText.text = PlayerPrefs.GetInt("Money").ToString("0") + "$";
    }

    void OnTriggerEnter(Collider other)
    {
        nowCar = other.gameObject.name;

        // Three cases: owned but not current shows Select; owned and current shows no button; not
        // owned shows price and Buy along with the car's first child.
        if (PlayerPrefs.GetString(other.gameObject.name) == "Open" && PlayerPrefs.GetString("Now Car") != other.gameObject.name)
        {
            HowMuchButton.SetActive(false);
            BuyButton.SetActive(false);
            SelectButton.SetActive(true);
            other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
        else if(PlayerPrefs.GetString(other.gameObject.name) == "Open" && PlayerPrefs.GetString("Now Car") == other.gameObject.name)
        {
            HowMuchButton.SetActive(false);
            BuyButton.SetActive(false);
            SelectButton.SetActive(false);
            other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
        else
        {
            HowMuchButton.SetActive(true);
            BuyButton.SetActive(true);
            SelectButton.SetActive(false);
            other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    public void Select()
    {
        PlayerPrefs.SetString("Now Car", nowCar);
        SelectButton.SetActive(false);
        Debug.Log(PlayerPrefs.GetString("Now Car"));
    }

    public void Buy()
    {
        // Costs 10000, e.g. 12500 leaves 2500; with less money nothing changes.
        if (PlayerPrefs.GetInt("Money") >= 10000)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 10000);
            PlayerPrefs.SetString(nowCar,"Open");
            GameObject.Find(nowCar).transform.GetChild(0).gameObject.SetActive(false);
            HowMuchButton.SetActive(false);
            BuyButton.SetActive(false);
            SelectButton.SetActive(true);

            moneyText.text = PlayerPrefs.GetInt("Money").ToString() + "$";

        }
    }
}

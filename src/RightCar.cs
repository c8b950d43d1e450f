/*
 * Shows only the car object whose name equals the saved "Now Car" string and hides every other; if
 * none match, all stay hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RightCar : MonoBehaviour
{
    public GameObject[] car;

    private void Start()
    {
        for (int i = 0; i < car.Length; i++)
        {
            if (PlayerPrefs.GetString("Now Car") == car[i].name)
            {
                car[i].SetActive(true);
            }
            else
            {
                car[i].SetActive(false);
            }
        }
    }
}

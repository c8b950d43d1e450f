/*
 * Drives the in-game pause and navigation buttons and hides the help panel 4.5 seconds after the
 * scene starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Vehicles.Car;

public class RestartScript : MonoBehaviour
{

    public GameObject stop;
    public GameObject resume;
    public GameObject HelpPanel;



    // Use this for initialization
    void Start()
    {
        StartCoroutine(Help());
    }

    public IEnumerator Help()
    {
        // WaitForSeconds uses scaled time, so a pause during this wait also delays hiding the
        // panel.
        yield return new WaitForSeconds(4.5f);
        HelpPanel.SetActive(false);
    }

   
    public void go_to_Menu()
    {
        // Time.timeScale is global and outlives scene loads, so each scene change first sets it
        // back to 1 to undo a Pause.
        Time.timeScale = 1f;
        SceneManager.LoadScene("StartScene 1");
    }
    public void go_to_Shop()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Magazine");
    }

    public void Pause()
    {
        Time.timeScale = 0f;
        stop.SetActive(false);
        resume.SetActive(true);

    }

    public void Resume()
    {
        Time.timeScale = 1f;
        resume.SetActive(false);
        stop.SetActive(true);

    }

    public void res_Game()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("ScenOne 1");

    }

}

/*
 * Feeds the CarController each physics step: steering comes from Rotation, throttle from the
 * Vertical axis plus a constant push, and the handbrake from Jump. A coroutine adds one point each
 * second. playerLose moves the score into stored Money and raises the stored best Score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

namespace UnityStandardAssets.Vehicles.Car
{
    [RequireComponent(typeof (CarController))]
    public class CarUserControl : MonoBehaviour
    {
        
        public Text bestScore;
        public Text scoreText;
        public Text moneyText;

        private int score;
        private float h;
        private CarController m_Car;
        

        // Use this for initialization
        private void Awake()
        {
            // get the car controller
            m_Car = GetComponent<CarController>();
        }


        private void Start()
        {
            bestScore.text = "Best score " + PlayerPrefs.GetInt("Score").ToString("0");
            StartCoroutine(CountScore());
        }

        
        
        public IEnumerator CountScore()
        {
            // Each run waits a second, adds a point and starts a fresh copy of itself, so counting
            // goes on until Stop calls StopAllCoroutines.
            yield return new WaitForSeconds(1);
            score++;
            StartCoroutine(CountScore());
        }
        
        
        public void Stop()
        {
            StopAllCoroutines();
        }

        public void playerLose()
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so on the first loss Money equals
            // the score.
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + score);
            moneyText.text = PlayerPrefs.GetInt("Money").ToString("0") + "$";
            
            if (PlayerPrefs.GetInt("Score") < score)
            {
                PlayerPrefs.SetInt("Score", score);
                bestScore.text = "Best score " + PlayerPrefs.GetInt("Score").ToString("0");
            }
        }
        
        public void Rotation(int rot)
        {
            h = rot;
        }

        private void Update()
        {
            scoreText.text = score.ToString("0");
        }
        private void FixedUpdate()
        {
            // pass the input to the car!
            float v = Input.GetAxis("Vertical") + 5*Time.fixedDeltaTime;
            float handbrake = Input.GetAxis("Jump");
            m_Car.Move(h, v, v, handbrake);
        }
    }
}

/*
 * Counts whole seconds as the score and writes it to the lol text every frame; Stop freezes the
 * count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace UnityStandardAssets.Vehicles.Car
{
    public class Ochki : MonoBehaviour
    {
        public Text lol;
        private float score;
        // Use this for initialization
        void Start()
        {
            StartCoroutine(CountScore());
        }
        IEnumerator CountScore()
        {
            yield return new WaitForSeconds(1);
            score++;
            // The coroutine restarts itself after each 1-second wait, so the score rises by one
            // per second of scaled time until StopAllCoroutines ends the chain.
            StartCoroutine(CountScore());
        }
        public void Stop()
        {
            StopAllCoroutines();
        }

        // Update is called once per frame
        void Update()
        {
            lol.text = score.ToString("0");
        }
    }
}

// Stand-in for the CarController of Unity's sample vehicles: a small working car that moves its
// Rigidbody, without wheels or engine sound.
using System;
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        const float TopSpeed = 30, Acceleration = 100, TurnSpeed = 60;

        /// <summary>
        /// accel speeds the car up along its facing to the top speed, steering (-1 to 1) turns it,
        /// the handbrake slows it down.
        /// </summary>
        public void Move(float steering, float accel, float footbrake, float handbrake)
        {
            Rigidbody body = GetComponent<Rigidbody>();
            transform.rotation = Quaternion.Euler(0, steering * TurnSpeed * Time.deltaTime, 0) * transform.rotation;
            float speed = Math.Min(body.velocity.magnitude + accel * Acceleration * Time.deltaTime, TopSpeed);
            speed = Math.Max(speed - handbrake * Acceleration * Time.deltaTime, 0);
            body.velocity = transform.forward * speed;
        }
    }
}

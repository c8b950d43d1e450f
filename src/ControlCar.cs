/*
 * Stops the referenced CarWays when a collider tagged ind_Car, Trafic or Human enters this
 * trigger, and restores its speed when one leaves.
 */
using UnityEngine;

public class ControlCar : MonoBehaviour
{
    private GameObject Car;

    public CarWays lol;
    
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "ind_Car" || other.gameObject.tag == "Trafic" || other.tag == "Human")
        {
            lol.UpSpeed();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ind_Car" || other.gameObject.tag == "Trafic" || other.tag == "Human")
        {
            lol.DownSpeed();
        }
    }

}

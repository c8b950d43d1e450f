/*
 * Stops the lol walker when a car, human or traffic collider enters this trigger and restarts it
 * on exit, except that a Car-tagged exit does not restart it.
 */
using UnityEngine;

public class Human_Control : MonoBehaviour
{
    public HumanScript lol;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "ind_Car" || other.tag == "Human")
        {
            lol.Stop();
        }
        if ( other.gameObject.tag == "Trafic")
        {
            lol.Stop();
        }

        if(other.tag == "Car")
        {
            lol.Stop();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "ind_Car" || other.tag == "Human" || other.gameObject.tag == "Trafic")
        {
            lol.UpSpeed();
        }

    }
}

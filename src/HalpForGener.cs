/*
 * Raises the inspector-assigned SendTriggerEnterEvent whenever a Car-tagged collider enters this
 * trigger; other tags are ignored.
 */
using UnityEngine;
using UnityEngine.Events;

public class HalpForGener : MonoBehaviour
{

    public UnityEvent SendTriggerEnterEvent;

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Car")
        {
            if (SendTriggerEnterEvent != null)
            {
                SendTriggerEnterEvent.Invoke();
            }
        }
    }
}

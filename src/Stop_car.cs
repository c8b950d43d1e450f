using UnityEngine;

public class Stop_car : MonoBehaviour
{

    public CarWays lol;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Objects tagged ind_Car or Car entering this trigger stop the linked CarWays.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "ind_Car" || other.tag == "Car")
        {
            lol.Stop();
        }
    }
}

using UnityEngine;

public class Speedometr : MonoBehaviour
{

    Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Speed of the body in units per second, logged every frame.
        Debug.Log(rb.velocity.magnitude);
    }
}

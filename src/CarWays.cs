/*
 * Moves the object forward along its local z axis at Speed units per second in physics steps.
 * ControlCar pauses it through DownSpeed and resumes it with UpSpeed. Disabling puts back the
 * speed, position and rotation recorded when it was enabled.
 */
using UnityEngine;
using UnityEngine.Rendering;
using Random = UnityEngine.Random;


public class CarWays : MonoBehaviour
{
    public float Speed = 0.1f;

    private float j;
    private float startSpeed;

    private Rigidbody rb;

    Vector3 startPos;
    Quaternion startRot;
    // Use this for initialization
    void Start() {
        rb = GetComponent<Rigidbody>();
        // startSpeed keeps the starting speed so UpSpeed can restore it after DownSpeed or Stop set
        // Speed to 0.
        startSpeed = Speed;
        startPos = transform.position;
    }



    void FixedUpdate()
    {

        if (Speed != 0)
        {
            // Time.deltaTime inside FixedUpdate gives the fixed step, so Speed 0.1 moves the car
            // 0.1 units per second in the direction it faces.
            transform.Translate(0, 0, Speed * Time.deltaTime);
        }
    }

  
    

    private void OnEnable()
    {
        startSpeed = Speed;
        startPos = transform.position;
        startRot = transform.rotation;
    }

    private void OnDisable()
    {
        // OnEnable records the values again on re-enable, so it picks up this restored pose as the
        // new start.
        Speed = startSpeed;
        transform.position = startPos;
        transform.rotation = startRot;
        Debug.Log("LOl_Car");
    }

    public void UpSpeed()
    {
        Speed = startSpeed;
    }
    
    public void DownSpeed()
    {
        Speed = 0;
    }

    public void Stop()
    {
        Speed = 0;
    }
}

using UnityEngine;

public class HumanScript : MonoBehaviour
{
    public float Speed = 0.1f;
    /// <summary>
    /// startSpeed keeps the walking speed so Stop() can zero Speed and UpSpeed() restore it.
    /// </summary>
    private float startSpeed;

    // Start is called before the first frame update

    private Vector3 startPos;
    private Quaternion startRot;
    void Start()
    {
        startSpeed = Speed;
        startPos = transform.position;
        
    }

    void OnEnable()
    {
        startSpeed = Speed;
        startPos = transform.position;
        startRot = transform.rotation;
    }
    /// <summary>
    /// Puts back speed, position and rotation from enable time, so a re-enabled pedestrian starts
    /// its walk over.
    /// </summary>
    void OnDisable()
    {
        Speed = startSpeed;
        transform.position = startPos;
        transform.rotation = startRot;
        Debug.Log("LOl_Human");
    }

    void FixedUpdate()
    {

        if (Speed != 0)
        {
            // Moves along local z; at the default 0.1 that is 0.1 units per second.
            transform.Translate(0, 0, Speed * Time.deltaTime);
        }
    }
    public void UpSpeed()
    {
        Speed = startSpeed;
    }
    public void Stop()
    {
        Speed = 0;
    }
}

/*
 * Samples the object's position according to whether the whole number of elapsed seconds is even
 * or odd.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Test : MonoBehaviour
{
    float put = 0f;
    private GameObject car;
    private Vector3 startPoint;
    private Vector3 finishPoint;

    private Transform gg;

    float time = 0;

    public Text spidometr;
    Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        gg = GetComponent<Transform>();
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;

        // (int)time truncates, so at 2.7 seconds startPoint is updated and at 3.1 finishPoint is;
        // each ends up holding the last position from its latest even or odd second.
        if ((int)time % 2 == 0)
        {
            startPoint = transform.position;
        }

        if ((int)time % 2 != 0)
        {
            finishPoint = transform.position;
        }
    }
}

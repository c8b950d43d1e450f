/*
 * Alternates two traffic blockers every 5 seconds: one phase lifts block_1 to y 22 and sets
 * block_2 at y 0, and the other phase swaps them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RegulatorTrafic : MonoBehaviour
{
    public Transform block_1;
    public Transform block_2;

  

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(UpPhase());
    }

    IEnumerator UpPhase()
    {
        StopCoroutine(DownPhase());
        TraficUp();
        yield return new WaitForSeconds(5);
        // Each phase starts the other after its wait, so the two coroutines form one endless cycle
        // begun from Start.
        StartCoroutine(DownPhase());
    }

    IEnumerator DownPhase()
    {
        StopCoroutine(UpPhase());
        TraficDown();
        yield return new WaitForSeconds(5);
        StartCoroutine(UpPhase());
    }

    void TraficUp()
    {
        block_1.position = new Vector3(block_1.position.x, 22, block_1.position.z);
        block_2.position = new Vector3(block_2.position.x, 0, block_2.position.z);
    }

    void TraficDown()
    {
        block_1.position = new Vector3(block_1.position.x, 0, block_1.position.z);
        block_2.position = new Vector3(block_2.position.x, 22, block_2.position.z);
    }
}

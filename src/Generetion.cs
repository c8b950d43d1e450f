/*
 * Keeps a grid of 200-unit blocks around the car. Each of the four public methods tries to place a
 * random prefab from Block one cell away in its direction. A Car entering this trigger clears the
 * cells two steps away. Placing and clearing both probe a sphere of radius 1 at the target center,
 * so they act only on objects whose colliders reach that point. The use flag pairs entry with exit
 * so the clearing runs once per stay of the car in the trigger.
 */
using UnityEngine;

public class Generetion : MonoBehaviour
{
    public GameObject[] Block;
    private bool use;

    private int i;

    public void right()
    {
        Spawn(new Vector3(transform.position.x - 200, 0, transform.position.z), 1);
    }
    public void left()
    {
        Spawn(new Vector3(transform.position.x + 200, 0, transform.position.z), 1);
    }
    public void top()
    {
        Spawn(new Vector3(transform.position.x, 0, transform.position.z + 200), 1);
    }
    public void down()
    {
        Spawn(new Vector3(transform.position.x, 0, transform.position.z - 200), 1);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Car")
        {
            if (!use)
            {
                destroer(new Vector3(transform.position.x - 400, 0, transform.position.z), 1);
                destroer(new Vector3(transform.position.x + 400, 0, transform.position.z), 1);
                destroer(new Vector3(transform.position.x, 0, transform.position.z + 400), 1);
                destroer(new Vector3(transform.position.x, 0, transform.position.z - 400), 1);

                destroer(new Vector3(transform.position.x - 200, 0, transform.position.z + 200), 1);
                destroer(new Vector3(transform.position.x + 200, 0, transform.position.z + 200), 1);
                destroer(new Vector3(transform.position.x - 200, 0, transform.position.z - 200), 1);
                destroer(new Vector3(transform.position.x + 200, 0, transform.position.z - 200), 1);
            }
            use = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Car")
        {
            use = false;
        }
    }
    void destroer(Vector3 center, float radius)
    {
        Collider[] hitColliders = Physics.OverlapSphere(center, radius); //собираются колайдеры объектов внутри сферы
        if (hitColliders.Length > 0)
        {
            for (int i = 0; i < hitColliders.Length; i++)
            {
                Destroy(hitColliders[i].gameObject);
            }
        }
    }

    void Spawn(Vector3 center,float radius)
    {
        Collider[] hitColliders = Physics.OverlapSphere(center, radius); //собираются колайдеры объектов внутри сферы
        // The index is drawn even when nothing is spawned; the int overload of Random.Range
        // excludes its upper bound, so it lies in 0..Block.Length-1.
        i = Random.Range(0, Block.Length);
        if (hitColliders.Length == 0)
        {
            Instantiate(Block[i], center, Quaternion.identity);
        }
    }
}

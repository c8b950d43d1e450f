/*
 * Slides the MoveCube carousel 10.5 units along x per button press and hides an arrow when the
 * cube already sits at a limit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MoveInShop : MonoBehaviour
{
    public Transform MoveCube;
    public float rightBlock = -52.5f;
    public float leftBlock;

    public GameObject LeftArrow;
    public GameObject RightArrow;

    public void Move_left()
    {
        if (MoveCube.position.x != rightBlock)
        {
            // The negative max step makes MoveTowards move away from the target at x + 10.5, so x
            // drops by 10.5; the default rightBlock of -52.5 is five such steps below 0.
            MoveCube.position = Vector3.MoveTowards(MoveCube.position, new Vector3(MoveCube.position.x + 10.5f, MoveCube.position.y, MoveCube.position.z), -10.5f);
            LeftArrow.SetActive(true);
        }
        else if(MoveCube.position.x == rightBlock)
            {
                RightArrow.SetActive(false);
            }
    }

    public void Move_right()
    {
        if (MoveCube.position.x != leftBlock)
        {
            MoveCube.position = Vector3.MoveTowards(MoveCube.position, new Vector3(MoveCube.position.x + 10.5f, MoveCube.position.y, MoveCube.position.z), 10.5f);
            RightArrow.SetActive(true);
        }
        else if(MoveCube.position.x <= leftBlock)
            {
                LeftArrow.SetActive(false);
            }
    }
}

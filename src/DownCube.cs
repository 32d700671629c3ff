/*
 * When something tagged MainCamera enters this trigger, MazeSetManager destroys the floor.
 */
using UnityEngine;

//落とし穴。プレイヤーが乗ったら床を消す
public class DownCube : MonoBehaviour
{
    private void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "MainCamera")
        {
            GameObject.Find("MazeSetManager").GetComponent<MazeSetManager>().FloorDestroy();
        }
    }
}

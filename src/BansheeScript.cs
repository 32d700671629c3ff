/*
 * Hit hands this enemy to the Swipe on Main Camera and sets its EnemyLook flag.
 */
using UnityEngine;

//敵。プレイヤーがぶつかったらSwipeに知らせて遭遇させる
public class BansheeScript : MonoBehaviour
{
    public void Hit()
    {
        Swipe _Swipe = GameObject.Find("Main Camera").GetComponent<Swipe>();
        _Swipe.Enemy = gameObject;
        _Swipe.EnemyLook = true;
    }
}

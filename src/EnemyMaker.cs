/*
 * Places a minimap marker for the enemy. After EnemyMarking has found the spawned enemy, each
 * PositionNow call maps the enemy's world x and z to the marker's local x and y.
 */
using UnityEngine;

public class EnemyMaker : MonoBehaviour
{
    public Vector3 EnemyPosition;
    public GameObject Enemy;
    public bool Flg;

    public void EnemyMarking()
    {
        Enemy = GameObject.Find("Banshee(Clone)");
        Flg = true;
    }

    public void PositionNow()
    {
        if (MasterData.Enemy && Flg)
        {
            EnemyPosition = Enemy.transform.position;

            transform.localPosition = new Vector3(StageMapManager.MapGrid_D + EnemyPosition.x * 40, (StageMapManager.MapGrid_D) + EnemyPosition.z * 40, 0);
        }
    }
}

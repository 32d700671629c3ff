/*
 * Pulses this marker's scale in an endless loop and, on PositionNow, places it at the camera's map
 * cell.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerMaker : MonoBehaviour
{
    public Vector3 PlayerPosition;
    public Transform Camera;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPosition = new Vector3(1, 0, 1);
        transform.DOPunchScale(new Vector3(1f, 1f), 1f, 10, 1f).SetLoops(-1);
    }

    public void PositionNow()
    {
        PlayerPosition = Camera.transform.position;
        // Camera x and z become local x and y at 40 units each, so camera x 2, z 3 lands at
        // MapGrid_D+80, MapGrid_D+120.
        transform.localPosition = new Vector3(StageMapManager.MapGrid_D + PlayerPosition.x * 40, StageMapManager.MapGrid_D + PlayerPosition.z * 40, 0);
    }
}

/*
 * While MasterData.Start is set, turns this object around the world Y axis at one degree per
 * second.
 */
using UnityEngine;

public class FastCameraRotate : MonoBehaviour {
	void Start () {
		
	}
	
	void Update () {

        if (MasterData.Start)
        {
            transform.Rotate(new Vector3(0, 1f, 0) * Time.deltaTime, Space.World);
        }
    
    }
}

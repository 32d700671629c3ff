/*
 * Keeps this object aimed 0.7 units above Target every frame and destroys it ten seconds after
 * Start.
 */
using UnityEngine;

public class EnemyStartCameraLook : MonoBehaviour {

    public Transform Target;
    public Vector3 Hosei;
	void Start () {
        Hosei = new Vector3(0, 0.7f, 0);
        Invoke("Deth",10);
    }
	
	void Update () {
        transform.LookAt(Target.transform.position + Hosei);
    }

    void Deth()
    {
        Destroy(this.gameObject);
    }
}

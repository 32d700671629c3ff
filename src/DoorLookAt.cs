/*
 * Drives a temporary camera that aims just above a spawned door, shakes, then glides to the main
 * camera's position and rotation and deactivates itself 6.5 seconds after Start.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorLookAt : MonoBehaviour {

    public GameObject _Target;
    public GameObject MainCamera;
    public bool flg;
    public Vector3 Hosei;
    public Vector3 Hosei2;

    private void Start()
    {
        flg = true;
        StartCoroutine(CameraReturn());
        Hosei = new Vector3(0, 0.4f, 0);
        Hosei2 = new Vector3(-180, 0, 0);
    }

    void Update () {

        // Searches by name each frame until the door exists; aiming starts only after that and
        // only while flg is true.
        if (_Target == null)
        {
            _Target = GameObject.Find("door_02(Clone)");
        }
        else if (flg) transform.LookAt(_Target.transform.position + Hosei);
      
    }

    IEnumerator CameraReturn()
    {
        yield return new WaitForSeconds(2f);

        GetComponent<Camera>().DOShakePosition(0.4f, 0.2f, 20, 80f, true);

        yield return new WaitForSeconds(1f);

        // Clearing flg stops Update's LookAt so it no longer overrides the rotation tween.
        flg = false;

        transform.DOMove(MainCamera.transform.position, 2);
        transform.DORotateQuaternion(MainCamera.transform.rotation, 2);

        yield return new WaitForSeconds(4-0.5f);
        gameObject.SetActive(false);
    }



}

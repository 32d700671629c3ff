/*
 * After a random wait of three to four seconds, drops this object to y = 0 over two seconds with
 * an exponential ease-in and no sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class DoorUp2 : MonoBehaviour
{
    
    private void Start()
    {
        StartCoroutine(DoorUp());
    }


    IEnumerator DoorUp()
    {
        float UpTime = Random.Range(3f, 4f);
        yield return new WaitForSeconds(UpTime);
        this.transform.DOMove(new Vector3(transform.position.x, 0, transform.position.z), 2f).SetEase(Ease.InExpo);

    }
}

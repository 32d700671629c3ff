using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class StartScale : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(StartScaleCol());
    }
    /// <summary>
    /// Waits 5 seconds of scaled time, then pops the object to full scale with an overshooting
    /// ease.
    /// </summary>
    IEnumerator StartScaleCol()
    {
        yield return new WaitForSeconds(5f);
       transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase<Tweener>(Ease.OutBack);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

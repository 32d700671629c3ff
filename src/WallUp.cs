/*
 * Raises the wall to height 0.55 over 3 s with InExpo easing after a random 2 to 3 s delay, and
 * turns its renderer on 1 s into the rise; Matrix instead moves it to Grid over 8 s after j
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;

public class WallUp : MonoBehaviour
{
	public float UpTime;
	
	public Vector3 Grid;
	public float j;
	void Start()
	{
		StartCoroutine(UpStart());
	}

	IEnumerator UpStart()
	{

		UpTime = Random.Range(2f, 3f);
		yield return new WaitForSeconds(UpTime);

		transform.DOMove(new Vector3(transform.position.x, 0.55f, transform.position.z), 3).SetEase(Ease.InExpo);

		
		yield return new WaitForSeconds(1f);
		GetComponent<MeshRenderer>().enabled = true;

	}
	IEnumerator Matrix()
	{

		yield return new WaitForSeconds(j);

		transform.DOMove(Grid, 8, false).SetEase(Ease.InExpo);


	}


}

/*
 * Reveals a Text by enabling it and easing its rotation to zero and its scale to one over 0.3 s
 * with OutBack, then schedules MoveY a second later.
 */
using UnityEngine;
using DG;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TextRotateScale : MonoBehaviour {

	void Start () {
		
		

	}

	public void TextMoveStart()

	{
		GetComponent<Text>().enabled = true;

		transform.DOLocalRotate(new Vector3(0,0,0),0.3f).SetEase(Ease.OutBack);
		transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);

		Invoke("MoveY", 1);
	}
	void MoveY()
	{
		

	}
}

/*
 * Scales this button in only when MasterData.ClearLevel is exactly 30, and makes it clickable once
 * StarCount is at least SetStarPoint, equal counts included.
 */
using UnityEngine;
using DG;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UnLockScript2 : MonoBehaviour {

    public int SetStarPoint;

	void Start () {

        if (MasterData.ClearLevel == 30)
        {
            transform.DOScale(new Vector3(1, 1, 1), 0.5f);
            
        }
        if (SetStarPoint <= MasterData.StarCount)
		{
			GetComponent<Button>().interactable = true;
		}
	}
}

/*
 * Controls a stage-unlock button chained to the next one through NextUnLockButton. The button
 * whose StageLevel equals MasterData.StageLevel scales in on start, and it becomes clickable once
 * MasterData.StarCount reaches SetStarPoint. Clicking collapses it, pops in ten stage buttons one
 * after another, raises and saves MasterData.StageLevel, and finally scales in the next unlock
 * button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UnLockScript : MonoBehaviour {

	public int StageLevel;
	public int SetStarPoint;

	public GameObject Button1;
	public GameObject Button2;
	public GameObject Button3;
	public GameObject Button4;
	public GameObject Button5;
	public GameObject Button6;
	public GameObject Button7;
	public GameObject Button8;
	public GameObject Button9;
	public GameObject Button10;

	public GameObject NextUnLockButton;

	void Start () {

		// Example: with MasterData.StageLevel at 2, only the button set to 2 shows; after its
		// click the saved level is 3, so the next load shows the button set to 3.
		if (StageLevel == MasterData.StageLevel)
		{
			DOScaleButton();

			
		}
		if (SetStarPoint <= MasterData.StarCount)
		{
			GetComponent<Button>().interactable = true;
		}
		
	}

	public void UnLockButtonClick()
	{
		// Disabled first so a second click cannot start another unlock or raise the level twice.
		GetComponent<Button>().interactable = false;
		StartCoroutine(UnLock());
		MasterData.StageLevel++;
		PlayerPrefs.SetInt("MazeStageLevel", MasterData.StageLevel);
	}

	IEnumerator UnLock()
	{
		transform.DOScale(new Vector3(0, 1, 1), 0.3f).SetEase(Ease.InBack);

		yield return new WaitForSeconds(0.5f);

		Button1.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
		yield return new WaitForSeconds(0.1f);
		Button2.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
		yield return new WaitForSeconds(0.1f);
		Button3.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
		yield return new WaitForSeconds(0.1f);
		Button4.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
		yield return new WaitForSeconds(0.1f);
		Button5.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
		yield return new WaitForSeconds(0.1f);
		Button6.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
		yield return new WaitForSeconds(0.1f);
		Button7.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
		yield return new WaitForSeconds(0.1f);
		Button8.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
		yield return new WaitForSeconds(0.1f);
		Button9.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
		yield return new WaitForSeconds(0.1f);
		Button10.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);

		// Counting from the click, the next button starts to appear after 0.5 + 9 × 0.1 + 0.5 =
		// 1.9 s; NextUnLockButton needs an UnLockScript component.
		yield return new WaitForSeconds(0.5f);
		NextUnLockButton.GetComponent<UnLockScript>().DOScaleButton();

	}

	public void DOScaleButton()
	{
		transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
				
	}
}

/*
 * Shows a Unity Ads rewarded video from the rewardedVideo placement and, only when it plays to the
 * end, turns the hint on through the HintOn component on the same object. With no network or no ad
 * ready, it shows InternetErrorText in red for three seconds instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.SceneManagement;
using TMPro;
using DG;
using DG.Tweening;

public class UnityAdsExample : MonoBehaviour{

	public Text InternetErrorText;

	public void ShowRewardedAd()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			StartCoroutine(Exp());

		}
		else
		{
			if (Advertisement.IsReady("rewardedVideo"))
			{
				var options = new ShowOptions { resultCallback = HandleShowResult };
				Advertisement.Show("rewardedVideo", options);
			}
			else
			{
				StartCoroutine(Exp());
			}
		}
	}
	/// <summary>
	/// Skipped and failed views only log and give no reward.
	/// </summary>
	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log("The ad was successfully shown.");

				GetComponent<HintOn>().ArfaOn();
				GetComponent<HintOn>().HintBottonOff();
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				
				break;
		}
	}
	IEnumerator Exp()

	{

		Debug.Log("ERROR");
		InternetErrorText.color = new Color32(255, 000, 000, 255);
		yield return new WaitForSeconds(3);
		InternetErrorText.color = new Color32(255, 000, 000, 000);
	}

}

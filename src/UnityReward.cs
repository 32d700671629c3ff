/*
 * Offers a rewarded video from a button, but only outside stage select. It checks connectivity and
 * ad readiness, and shows InternetErrorText in red for three seconds if either check fails. A
 * fully watched ad starts the reward, calls NextSet on the button found as ReWardButton and closes
 * the reward panel; a skipped or failed ad gives nothing.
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

public class UnityReward : MonoBehaviour
{
	public GameObject RewardOn;

	SoundBgm _SoundBgm;
	GameObject RewardButton;
	GameObject RewardPanel;
	// Use this for initialization
	void Start()
	{
		GameObject SoundManager = GameObject.Find("SoundManager");

		_SoundBgm = SoundManager.GetComponent<SoundBgm>();

		// GameObject.Find matches names exactly, so the casing of ReWardButton must match the
		// scene object.
		RewardButton = GameObject.Find("ReWardButton");
		RewardPanel = GameObject.Find("RewardPanel");
	}
	public Text InternetErrorText;

	public void ShowRewardedAd()
	{
		// Nothing happens, not even the click sound, while stage select is active.
		if (MasterData.StageSelect == false)
		{
			_SoundBgm.ClickSound();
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

					// Hides any error text still showing from an earlier failed attempt.
					InternetErrorText.color = new Color32(255, 000, 000, 000);

				}
				else
				{
					StartCoroutine(Exp());

				}
			}
		}
	}
	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log("The ad was successfully shown.");
				RewardOn.GetComponent<RewardOn>().RewardStart();
				RewardButton.GetComponent<ResumeTime>().NextSet();
				RewardPanel.GetComponent<InformationIO>().BoardClose();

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

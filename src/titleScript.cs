/*
 * Runs the title screen's start button: it plays a click, checks the daily bonus, sets
 * MasterData.Start and collapses the title panel over 1 s. When that finishes, the button panel is
 * revealed after 0.2 s and the title panel is destroyed. The daily bonus compares the date saved
 * in PlayerPrefs with the local date and fires once per new calendar day.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class titleScript : MonoBehaviour
{
	GameObject TitlePanel;
	GameObject ButtonPanel;
	public Image ButtonImage;

	SoundBgm _SoundBgm;
	
	void Start()
	{
		TitlePanel = GameObject.Find("titlePanel");
		ButtonPanel = GameObject.Find("ButtonPanel");

		GameObject SoundManager = GameObject.Find("SoundManager");

		_SoundBgm = SoundManager.GetComponent<SoundBgm>();

	}

	public void StartClick()
	{

		_SoundBgm.ClickSound();

		DailyBonus();

		MasterData.Start = true;
		TitlePanel.transform.DOScale(new Vector3(0, 1, 1), 1f).SetEase(Ease.InBack).OnComplete(() =>
		{
			

			StartCoroutine(ButtonPanelOpen());

			
		}
		);
	}
	IEnumerator ButtonPanelOpen()
	{
		yield return new WaitForSeconds(0.2f);

		ButtonImage.color = new Color32(255, 255, 255, 255);
		ButtonPanel.transform.DOScale(new Vector3(1, 1, 1), 0.3f).OnComplete(() =>
		{
			
			Destroy(TitlePanel.gameObject);

		}
				);

	}
	
	int DailyYearPast;
	int DailyMonthPast;
	int DailyDayPast;

	public GameObject DailyBonusPanel;

	void DailyBonus()
	{
		// Only the year key is checked: on a first run today's date is saved and no bonus is
		// given.
		if (PlayerPrefs.HasKey("MazeDailyYear") == false)
		{


			SetDaily();
			Debug.Log("SET");
		}
		else
		{
			DailyYearPast = PlayerPrefs.GetInt("MazeDailyYear", System.DateTime.Now.Year);
			DailyMonthPast = PlayerPrefs.GetInt("MazeDailyMonth", System.DateTime.Now.Month);
			DailyDayPast = PlayerPrefs.GetInt("MazeDailyDay", System.DateTime.Now.Day);

			// Any difference counts, even a clock set back; for example, a saved day of 14 and
			// today's 15 in the same month triggers the bonus and saves today, so a second start
			// that day does not.
			if (DailyYearPast != System.DateTime.Now.Year || DailyMonthPast != System.DateTime.Now.Month || DailyDayPast != System.DateTime.Now.Day)
			{
				Debug.Log("YES");
				Debug.Log(DailyYearPast);
				Debug.Log(DailyMonthPast);
				Debug.Log(DailyDayPast);

				DailyBonusPanel.GetComponent<DailyBonus>().DailyBonusStart();

				SetDaily();
			}
			else
				Debug.Log("NOT");



		}
	}

	void SetDaily()
	{
		PlayerPrefs.SetInt("MazeDailyYear", System.DateTime.Now.Year);
		PlayerPrefs.SetInt("MazeDailyMonth", System.DateTime.Now.Month);
		PlayerPrefs.SetInt("MazeDailyDay", System.DateTime.Now.Day);
		
	}


}

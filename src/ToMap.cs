/*
 * Toggles the map panel from a button: opening scales it to 0.35 with an OutBack overshoot and
 * refreshes the player and enemy markers, while closing squeezes its width to zero with InBack.
 * Scene objects are looked up by name in Start.
 */
using UnityEngine;
using DG;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ToMap : MonoBehaviour
{

	GameObject MapPanel;
	public static bool ToMapOpenFlg;
	GameObject HintButton;
	GameObject MapCloseButton;

	SoundBgm _SoundBgm;

	GameObject PlayerMaker;
	GameObject EnemyMaker;

	void Start()
	{
		GameObject SoundManager = GameObject.Find("SoundManager");

		_SoundBgm = SoundManager.GetComponent<SoundBgm>();



		MapPanel = GameObject.Find("MapPanel");
		HintButton = GameObject.Find("hintButton");
		MapCloseButton = GameObject.Find("MapCloseButton");

		PlayerMaker = GameObject.Find("PlayerMaker");
		EnemyMaker = GameObject.Find("EnemyMaker");

		ToMapOpenFlg = false;

	}

	public void Onclick()

	{
		// Ignored while settings are open or movement is locked; MoveOn stays false through the
		// 0.5 s tween and returns on completion, which also blocks repeat clicks mid-animation.
		if (SettingButton.SettingOpenFlg == false && MasterData.MoveOn == true)
		{
			MasterData.MoveOn = false;
			_SoundBgm.PeparSound();

			if (ToMapOpenFlg == true)
			{
				MapPanel.transform.DOScale(new Vector3(0, 0.35f, 1), 0.5f).SetEase(Ease.InBack)
					.OnComplete(() => { MasterData.MoveOn = true; }
				);
				MapCloseButton.transform.DOScale(new Vector3(0, 0, 1), 0.2f);

				ToMapOpenFlg = false;
			}
			else
			{

				MapPanel.transform.DOScale(new Vector3(0.35f, 0.35f, 1), 0.5f).SetEase(Ease.OutBack)
					.OnComplete(() => { MasterData.MoveOn = true; }
				);
				MapCloseButton.transform.DOScale(new Vector3(1, 1, 1), 0.2f);

				PlayerMaker.GetComponent<PlayerMaker>().PositionNow();
				EnemyMaker.GetComponent<EnemyMaker>().PositionNow();
				ToMapOpenFlg = true;

			}
		}
	}
}

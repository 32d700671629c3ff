/*
 * Button handler that clears MasterData.MissionFlg, plays the click sound and loads the scene
 * named main.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG;
using DG.Tweening;

public class ToMenu : MonoBehaviour {

	SoundBgm _SoundBgm;

	void Start () {

		GameObject SoundManager = GameObject.Find("SoundManager");

		_SoundBgm = SoundManager.GetComponent<SoundBgm>();
	}

	public void OnClick()
	{
		MasterData.MissionFlg = false;

		_SoundBgm.ClickSound();

		SceneManager.LoadScene("main");
	}
        
}

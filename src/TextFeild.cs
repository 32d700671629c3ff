/*
 * Drives a message window: each ...Text method sets TextOn, slides the window to local Y -200 or
 * -240 over 0.5 s and writes its message, grey except for DethText's red, while WindowDown slides
 * it to -500. LetterGetText also pops in the letter button and, 0.5 s later, fills and opens the
 * letter panel for MasterData.Level. Closing a letter, by LetterClose or by the second step of a
 * LetterText method, hides the arrow, collapses the panel and sets MasterData.MoveOn back to true.
 * TextOn and LetterOpen are static and shared by every instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;
using UnityEngine.SceneManagement;
using TMPro;

public class TextFeild : MonoBehaviour
{
	public Text text;

	public static bool TextOn;

	public static bool LetterOpen = false;

	public float Timer = 0;

	public bool DangerFlg = false;

	public bool DethFlg = false;

	public Image NextArrow;

	public GameObject LetterButton;
	public GameObject LetterPanel;
	public int LetterClick = 1;
	public TextMeshProUGUI LetterText;

	/// <summary>
	/// Static flags keep their values across scene loads, so they are cleared here along with the
	/// danger flags.
	/// </summary>
	void Start()
	{
		TextOn = false;

		LetterOpen = false;

		DangerFlg = false;
		DethFlg = false;
	}

	public void DoorCloseText()
	{
		TextOn = true;

		gameObject.transform.DOLocalMoveY(-200, 0.5f);

		Timer = 0;

		text.color = new Color32(50, 50, 50,255);
		text.text = "カギがかかっている...";
	}
	public void DoorOpenText()
	{
		TextOn = true;

		gameObject.transform.DOLocalMoveY(-240, 0.5f);

		Timer = 0;

		text.color = new Color32(50, 50, 50, 255);
		text.text = "カギを開けた！";
	}
	public void KeyGetText()
	{
		TextOn = true;

		gameObject.transform.DOLocalMoveY(-200, 0.5f);

		Timer = 0;

		text.color = new Color32(50, 50, 50, 255);
		text.text = "カギだ！これで出られる！";
	}
	public void LetterGetText()
	{
		TextOn = true;
		gameObject.transform.DOLocalMoveY(-200, 0.5f);

		Timer = 0;
		text.color = new Color32(50, 50, 50, 255);
		text.text = "手紙だ";

		LetterButton.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
		LetterOpen = true;

		// Full alpha shows the next arrow; the close paths set alpha 0 to hide it.
		NextArrow.color = new Color32(50, 50, 50, 255);

		StartCoroutine(LetterOpenCol());
	}
	public void WallHitText()
	{
		TextOn = true;

		gameObject.transform.DOLocalMoveY(-200, 0.5f);

		Timer = 0;

		// Zero duration snaps the text back to normal scale in case the pop from Bikkuri is still
		// running.
		text.transform.DOScale(new Vector3(1, 1, 1),0);
		text.color = new Color32(50, 50, 50, 255);
		text.text = "壁よ";
	}
	public void OkanText()
	{
		TextOn = true;

		gameObject.transform.DOLocalMoveY(-240, 0.5f);

		Timer = 0;

		text.color = new Color32(50, 50, 50, 255);
		text.text = "寒気がする…";
	}
	public void DangerText()
	{
		TextOn = true;

		gameObject.transform.DOLocalMoveY(-200, 0.5f);

		Timer = 0;

		text.color = new Color32(50, 50, 50, 255);
		text.text = "気配を感じる…";
	}
	public void DethText()
	{
		TextOn = true;

		gameObject.transform.DOLocalMoveY(-200, 0.5f);

		text.color = new Color32(255, 0, 0, 255);
		text.text = "!!!";
	}
	/// <summary>
	/// Sets a red !!! and pops it: the scale jumps to 5 at once, then eases back to 1 over 0.3 s
	/// with OutBack, overshooting slightly before settling.
	/// </summary>
	void Bikkuri()
	{

		text.color = new Color32(255, 0, 0, 255);
		text.text = "!!!";
		text.transform.DOScale(new Vector3(5, 5, 5), 0);
		text.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
	}
	public void WindowDown()
	{
		gameObject.transform.DOLocalMoveY(-500, 0.5f);
	}

	/// <summary>
	/// Opens the panel over 0.3 s and advances the level's letter; levels other than 8, 10, 26 and
	/// 29 only open the panel.
	/// </summary>
	public void LetterOn()
	{

		LetterPanel.transform.DOScale(new Vector3(1, 1, 1), 0.3f);

		switch (MasterData.Level)
		{
			case 8:
				LetterText8();
				break;
			case 10:
				LetterText10();
				break;

			case 26:
				LetterText26();
				break;

			case 29:
				LetterText29();
				break;
				
		}


	}
	/// <summary>
	/// Two steps keyed by LetterClick: at 1 it writes the letter and moves to 2; at 2 it lowers the
	/// window, hides the arrow, flattens the panel to zero height, deactivates the button and lets
	/// the player move again.
	/// </summary>
	void LetterText8()
	{
		// Text 代入

		switch (LetterClick)
		{

			case 1:
				
				LetterText.text = "…×はおとしあな\n  おちればおしまぃ\nとおるべからず…";
				LetterClick++;

				break;

			case 2:
				WindowDown();
				NextArrow.color = new Color32(50, 50, 50, 0);

				LetterPanel.transform.DOScale(new Vector3(1, 0, 1), 0.3f);

				LetterButton.SetActive(false);

				LetterOpen = false;

				MasterData.MoveOn = true;
				break;

		}

	}
	/// <summary>
	/// Same two-step pattern as LetterText8, with this level's text.
	/// </summary>
	void LetterText10()
	{
		

		switch (LetterClick)
		{

			case 1:

				LetterText.text = "…でぐちはひとつだけ\n こたえはちずのなか…";
				LetterClick++;

				break;

			case 2:
				WindowDown();
				NextArrow.color = new Color32(50, 50, 50, 0);

				LetterPanel.transform.DOScale(new Vector3(1, 0, 1), 0.3f);

				LetterButton.SetActive(false);

				LetterOpen = false;

				MasterData.MoveOn = true;
				break;

		}

	}

	/// <summary>
	/// Same two-step pattern as LetterText8, with this level's text.
	/// </summary>
	void LetterText29()
	{
		// Text 代入

		switch (LetterClick)
		{

			case 1:

				LetterText.text = "…みえたままをしんじるな\n そのかべはほんものか？…";
				LetterClick++;

				break;

			case 2:
				WindowDown();
				NextArrow.color = new Color32(50, 50, 50, 0);

				LetterPanel.transform.DOScale(new Vector3(1, 0, 1), 0.3f);

				LetterButton.SetActive(false);

				LetterOpen = false;

				MasterData.MoveOn = true;
				break;

		}

	}
	/// <summary>
	/// Same two-step pattern as LetterText8, with this level's text.
	/// </summary>
	void LetterText26()
	{
		// Text 代入

		switch (LetterClick)
		{

			case 1:

				LetterText.text = "…ヤツはしにがみ\n つかまるとしぬぞ\nちかよるな…";
				LetterClick++;

				break;

			case 2:
				WindowDown();
				NextArrow.color = new Color32(50, 50, 50, 0);

				LetterPanel.transform.DOScale(new Vector3(1, 0, 1), 0.3f);

				LetterButton.SetActive(false);

				LetterOpen = false;

				MasterData.MoveOn = true;
				break;

		}

	}

	/// <summary>
	/// Waits 0.5 s, the length of the window slide started in LetterGetText, then sets the letter
	/// for the level and scales the panel in over 0.2 s.
	/// </summary>
	IEnumerator LetterOpenCol()
	{

		yield return new WaitForSeconds(0.5f);

		switch (MasterData.Level)
		{
			case 8:
				LetterText.text = "…×はおとしあな\nならくのそこにまっさかさま\nとおるべからず…";
				break;
			case 10:
				LetterText.text = "…でぐちはひとつ\n ニセモノにきをつけろ…";
				break;

			case 26:
				LetterText.text = "…ヤツはしにがみ\nつかまればいのちはない\nけっしてちかよるな…";
					break;

			case 29:
				LetterText.text = "…みたままをしんじるな\n そのかべはほんものか?…";
				break;
			// Levels 27 and 28, like any level not listed, keep whatever text the panel already
			// has.
			case 27:
				break;
			case 28:
				break;
		}


		LetterPanel.transform.DOScale(new Vector3(1, 1, 1), 0.2f);


	}
	public void LetterClose()
	{

		WindowDown();
		NextArrow.color = new Color32(50, 50, 50, 0);

		// MoveOn returns only once the panel has finished collapsing, so the player cannot move
		// while it is still visible.
		LetterPanel.transform.DOScale(new Vector3(1, 0, 1), 0.2f).OnComplete(() => 
		
		{
			MasterData.MoveOn = true;
			

		}
		);

		// The button is destroyed only after its 0.2 s shrink finishes.
		LetterButton.transform.DOScale(new Vector3(0, 0, 0), 0.2f).OnComplete(() =>
		{
			Destroy(LetterButton);
		}
		);
		
		// Cleared at once, before either tween completes.
		LetterOpen = false;
	}
	
}

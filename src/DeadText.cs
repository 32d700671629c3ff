/*
 * Opens the death panel by starting the attached fade. Three seconds later it turns the text
 * opaque red, and two seconds after that it grows the retry and menu buttons and shows the banner
 * ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class DeadText : MonoBehaviour
{
    public Text text;
    public GameObject RetryButton;
    public GameObject MenuButton;

    public void PanelOpen()
    {
        GetComponent<FadeScript>().StartCor();
        StartCoroutine(TextOn());
    }

    IEnumerator TextOn()
    {
        yield return new WaitForSeconds(3);
        text.color = new Color(1, 0, 0, 1);

        yield return new WaitForSeconds(2);

        RetryButton.GetComponent<ClearMap>().SizeUp();
        MenuButton.GetComponent<ClearMap>().SizeUp();

        AdmobScript.bannerView.Show();

    }
}

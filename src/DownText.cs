/*
 * Slides a UI text 50 units down and fades it in, raising alfa by two per unscaled second so the
 * fade still runs while timeScale is zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DownText : MonoBehaviour
{
    public float alfa;
    float red, green, blue;

    private void Start()
    {
        red = GetComponent<Text>().color.r;
        green = GetComponent<Text>().color.g;
        blue = GetComponent<Text>().color.b;
    }
    public void DownStart()
    {
        this.transform.DOLocalMoveY(-50, 0.5f).SetRelative();
        StartCoroutine(FadeIn());
    }
    IEnumerator FadeIn()
    {
        while (alfa < 1)
        {
            GetComponent<Text>().color = new Color(red, green, blue, alfa);
            alfa += 2f * Time.unscaledDeltaTime;
          
            yield return null;
        }
        // The loop's last frame drew an alpha below 1, so full opacity is set explicitly here.
        GetComponent<Text>().color = new Color(red, green, blue, 1);
    }
    
}

/*
 * Tweens this object's Image alpha to 1 (FadeOn) or 0 (FadeOff) over FadeTime seconds, keeping its
 * color channels.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//マスク画像の透明度で画面を暗転させる
public class FadeUI : MonoBehaviour
{
    public float FadeTime = 1f;

    public void FadeOn()
    {
        Fade(1f);
    }

    public void FadeOff()
    {
        Fade(0f);
    }

    void Fade(float alfa)
    {
        Image image = GetComponent<Image>();
        DOTween.ToAlpha(() => image.color, Color => image.color = Color, alfa, FadeTime);
    }
}

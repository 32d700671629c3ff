/*
 * On Start the Image alpha fades to 0 over 1.5 seconds and back without end, since -1 loops with
 * Yoyo never stop.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//画像の点滅。ClearManagerが有効にしたときに始まる
public class FlashingImage : MonoBehaviour
{
    void Start()
    {
        Image image = GetComponent<Image>();

        DOTween.ToAlpha(
            () => image.color,
            Color => image.color = Color,
            0f,
            1.5f
        )
        .SetLoops(-1, LoopType.Yoyo);
    }
}

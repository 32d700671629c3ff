/*
 * Fades a UI text's alpha from its current value to zero and back, taking 1.5 seconds each way and
 * looping without end.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FlashingText : MonoBehaviour
{

    void Start()
    {
        Text text = GetComponent<Text>();

        DOTween.ToAlpha(
            () => text.color,
            Color => text.color = Color,
            0f,  // 目標値
            1.5f       // 所要時間 second
        )
        .SetLoops(-1, LoopType.Yoyo);

    }

    void Update()
    {

    }
}

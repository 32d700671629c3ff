/*
 * Reveals a clear screen on a fixed timeline from Start. Six TextRotateScale texts begin moving
 * 0.1 s apart from 4 s, the map panel turns on at 5.5 s, and the ad object and the retry, next and
 * menu buttons turn on at 6.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClearText2 : MonoBehaviour
{
    public GameObject RetryButton;
    public GameObject NextButton;
    public GameObject MenuButton;
    public GameObject Admob;
    public GameObject MapPanel;
    public TextRotateScale Text1;
    public TextRotateScale Text2;
    public TextRotateScale Text3;
    public TextRotateScale Text4;
    public TextRotateScale Text5;
    public TextRotateScale Text6;

    void Start()
    {
        StartCoroutine(TextOn());
    }

    IEnumerator TextOn()
    {
        yield return new WaitForSeconds(4.0f);
        Text1.TextMoveStart();
        yield return new WaitForSeconds(0.1f);
        Text2.TextMoveStart();
        yield return new WaitForSeconds(0.1f);
        Text3.TextMoveStart();
        yield return new WaitForSeconds(0.1f);
        Text4.TextMoveStart();
        yield return new WaitForSeconds(0.1f);
        Text5.TextMoveStart();
        yield return new WaitForSeconds(0.1f);
        Text6.TextMoveStart();

        yield return new WaitForSeconds(1.0f);
        MapPanel.SetActive(true);

        yield return new WaitForSeconds(1.0f);
        // The ad object and all three buttons are activated in the same frame, after the texts and
        // map have shown.
        Admob.SetActive(true);
        RetryButton.SetActive(true);
        NextButton.SetActive(true);
        MenuButton.SetActive(true);
    }
}

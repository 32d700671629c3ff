/*
 * Plays a fixed-timing reveal on a results screen as soon as the object starts. Eighteen text
 * objects switch on, then the map panel, then the step, hint and clear-time rows slide into place.
 * Rank icons appear next, and finally the overall rank and a button. All timing lives in the
 * TextOn coroutine, which Start launches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ClearText : MonoBehaviour
{
    public GameObject MapPanel;
    public GameObject Text1;
    public GameObject Text2;
    public GameObject Text3;
    public GameObject Text4;
    public GameObject Text5;
    public GameObject Text6;
    public GameObject Text7;
    public GameObject Text8;
    public GameObject Text9;
    public GameObject Text10;
    public GameObject Text11;
    public GameObject Text12;
    public GameObject Text13;
    public GameObject Text14;
    public GameObject Text15;
    public GameObject Text16;
    public GameObject Text17;
    public GameObject Text18;
    public GameObject StepCntText;
    public GameObject StepCount;
    public GameObject HintCntText;
    public GameObject HintCount;
    public GameObject ClearTimeText;
    public GameObject ClearTime;

    public GameObject RankText;
    public GameObject Rank;
    public GameObject StepRank;
    public GameObject HintRank;
    public GameObject TimeRank;
    public GameObject Button;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(TextOn());
    }

    /// <summary>
    /// Timeline measured from Start: Text18 is on at 5.17 s (5 s plus seventeen 0.01 s gaps) and
    /// MapPanel at 7.17 s. The three stat rows slide at 9.17, 9.27 and 9.37 s, and the rank icons
    /// appear at 10.37, 10.47 and 10.57 s. RankText slides at 11.57 s, Rank shows at 13.57 s and
    /// Button at 15.57 s.
    /// </summary>
    IEnumerator TextOn()
    {
        yield return new WaitForSeconds(5.0f);
        Text1.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text2.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text3.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text4.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text5.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text6.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text7.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text8.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text9.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text10.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text11.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text12.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text13.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text14.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text15.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text16.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text17.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        Text18.SetActive(true);

        yield return new WaitForSeconds(2.0f);

        MapPanel.SetActive(true);

        yield return new WaitForSeconds(2.0f);
        // Each label moves to local x -200 with an overshoot while its value moves to x 50 without
        // one, both over 0.5 s; only x changes, so each row keeps its height.
        StepCntText.transform.DOLocalMoveX(-200, 0.5f).SetEase(Ease.OutBack);
        StepCount.transform.DOLocalMoveX(50, 0.5f);

        yield return new WaitForSeconds(0.1f);
        HintCntText.transform.DOLocalMoveX(-200, 0.5f).SetEase(Ease.OutBack);
        HintCount.transform.DOLocalMoveX(50, 0.5f);

        yield return new WaitForSeconds(0.1f);
        ClearTimeText.transform.DOLocalMoveX(-200, 0.5f).SetEase(Ease.OutBack);
        ClearTime.transform.DOLocalMoveX(50, 0.5f);

        yield return new WaitForSeconds(1.0f);

        StepRank.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        HintRank.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        TimeRank.SetActive(true);

        yield return new WaitForSeconds(1.0f);
        // RankText reaches local x -100 in 0.1 s, much faster than the 0.5 s stat rows.
        RankText.transform.DOLocalMoveX(-100, 0.1f).SetEase(Ease.OutBack);

        yield return new WaitForSeconds(2.0f);
        Rank.SetActive(true);

        yield return new WaitForSeconds(2.0f);
        Button.SetActive(true);

        
    }
}

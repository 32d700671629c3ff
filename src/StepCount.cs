/*
 * Shows the step count as an animated counter. CountUp tweens Number from its current value to
 * MasterData.FootCount over one second, and each tween step rewrites the text. Update tints the
 * text yellow once the shown count passes FootMax and red once it passes 1.5 × FootMax, but only
 * while the mission flag is set. It then plays a punch effect once the count reaches FootCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;

public class StepCount : MonoBehaviour
{

    public TextMeshProUGUI text;
    public int num;

    public bool StepYellow = false;
    public bool StepRed = false;
    public bool Flg = true;

    public void CountUp()
    {
        DOTween.To(() => Number, x => Number = x, MasterData.FootCount, 1.0f);

        // This compares num before the tween has advanced, so it holds only when the display
        // already shows FootCount.
        if (num == MasterData.FootCount)
        {
            Debug.Log("OK!");
        }
    }

    public int Number
    {
        get { return num; }
        set
        {
            num = value;
            text.text = num.ToString();
        }
    }
    IEnumerator EndEfect()
    {

        yield return new WaitForSeconds(0.5f);
        transform.DOPunchScale(new Vector3(1.5f, 1.5f), 0.2f, 10, 1);
    }

     void Update()
    {
        if (Flg == true)
        {
            //歩数制限黄色
            if (StepYellow == false && num >(MasterData.FootMax * 1.0F) && MasterData.MissionFlg == true)
            {
                // With FootMax 12, yellow starts at 13 and red at 19 (above 18); each flag makes
                // its colour apply only once.
                text.color = new Color(1, 1, 0, 1);
                Debug.Log("Yellow");
                StepYellow = true;
            }
            //歩数制限赤
            if (num >(MasterData.FootMax * 1.5F) && StepRed == false && MasterData.MissionFlg == true)
            {
                text.color = new Color(1, 0, 0, 1);
                StepRed = true;
                Debug.Log("red");


            }
        }
        if (Flg == true)
        {
            if (num > 0)
            {
                // Once the tween lands on a positive FootCount, the effect starts and Flg turns
                // false. That also stops the colour checks above until Flg is set true again.
                if (num == MasterData.FootCount)
                {
                    StartCoroutine(EndEfect());
                    Flg = false;
                }

            }
        }
    }

    }

/*
 * Grants one hint point and saves it under the MazeHintPoint key. After two seconds it pops this
 * panel open, runs the hint text's count-up, and then flattens the panel again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;
using UnityEngine.UI;

public class DailyBonus : MonoBehaviour
{
    public Text HintPointText;
    public void DailyBonusStart() 
    {
        MasterData.HintPoint++;
        PlayerPrefs.SetInt("MazeHintPoint", MasterData.HintPoint);
        StartCoroutine(DailyBonusCol());
    }

    IEnumerator DailyBonusCol()
    {
        yield return new WaitForSeconds(2);

        this.transform.DOScale(new Vector3(1,1,1),0.3f).SetEase(Ease.OutBack);

        yield return new WaitForSeconds(0.5f);

        HintPointText.GetComponent<CoinUpCount>().CountUp();

        yield return new WaitForSeconds(1.5f);

        // Scaling Y to 0 collapses the panel vertically but leaves the object active.
        this.transform.DOScale(new Vector3(1, 0, 1), 0.3f).SetEase(Ease.InBack);

    }
    
}

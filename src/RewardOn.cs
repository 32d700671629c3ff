/*
 * Adds three hint points, saves them to PlayerPrefs at once, then plays a timed panel sequence:
 * pop in, start the hint counter's count-up, and collapse vertically.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RewardOn : MonoBehaviour
{
    public Text HintPointText;

    public void RewardStart()
    {
        MasterData.HintPoint += 3;
        PlayerPrefs.SetInt("MazeHintPoint", MasterData.HintPoint);
        StartCoroutine(RewardStartCol());
    }

    private IEnumerator RewardStartCol()
    {
        yield return new WaitForSeconds(0.5f);
        transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.5f);
        HintPointText.GetComponent<CoinUpCount>().CountUp();
        yield return new WaitForSeconds(1.5f);
        // The waits add up: the panel opens at 0.5 s, counting starts at 1 s, and this collapse
        // starts at 2.5 s.
        transform.DOScale(new Vector3(1f, 0f, 1f), 0.3f).SetEase(Ease.InBack);
    }
}

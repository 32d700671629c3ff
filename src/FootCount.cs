/*
 * Refreshes the step counter whenever MasterData.FootCount changes, popping the counter in from
 * zero scale. During a mission the text turns yellow once steps pass FootMax and red once they
 * pass 1.5 times FootMax, and each colour change happens only once.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

public class FootCount : MonoBehaviour
{
    public TextMeshProUGUI Count;
    public GameObject CountObject;
    public TextMeshProUGUI Srash;
    public int pool;
    public MazeSetManager _MaseSetManager;

    public bool StepYellow;
    public bool StepRed;
    private void Update()
    {
        // pool holds the last count shown, so the pop runs only on change, and updates stop once
        // the game is cleared.
        if (pool != MasterData.FootCount && !MasterData.GameClear)
        {
            Count.text = MasterData.FootCount.ToString();
            CountObject.transform.DOScale(new Vector3(0, 0,0), 0f);
            CountObject.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack);

            if (!StepYellow && MasterData.FootCount > MasterData.FootMax * 1f && MasterData.MissionFlg)
            {
                Count.color = new Color(1, 1, 0, 1);

                Debug.Log("Yellow");

                StepYellow = true;
            }

            // With FootMax at 10, step 11 turns the text yellow and step 16 turns it red; a count
            // that jumps straight past 15 sets yellow and then red in the same frame.
            if (MasterData.FootCount > MasterData.FootMax * 1.5f && !StepRed && MasterData.MissionFlg)
            {
                Count.color = new Color(1, 0, 0, 1);
                StepRed = true;
                Debug.Log("red");
            }




            pool = MasterData.FootCount;

          

        }
    }
    private void TextColor()
    {
        if (MasterData.FootCount > MasterData.FootMax)
        {
            Count.color = new Color(0, 1, 1);
        }
        

    }
}

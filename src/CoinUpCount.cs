/*
 * Animates a Text counter from the hint-point total cached at Start up to the current
 * MasterData.HintPoint over 0.5 s, for example 5 to 8. Each tween step goes through Number, whose
 * setter rewrites the text.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CoinUpCount : MonoBehaviour
{
    public Text text;

    public int num;
    public void Start()
    {
        num = MasterData.HintPoint;
    }

    public void CountUp()
    {
        DOTween.To(() => Number, (x) => Number = x, MasterData.HintPoint, 0.5f);

        if (num == MasterData.HintPoint)
        {
            Debug.Log("OK!");
        }
    }

    public int Number
    {
        get
        {

            return num;
        }
        set
        {

            num = value;
            text.text = num.ToString();
        }
    }
    void SetNumber(int x)
    {
        Number = x;
    }
}

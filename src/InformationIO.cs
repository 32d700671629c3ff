/*
 * Opens or closes this object by tweening its vertical scale between 1 and 0 over 0.2 s.
 */
using UnityEngine;
using DG.Tweening;

public class InformationIO : MonoBehaviour
{
    //ポーズ文字の出し入れ
    public void BoardOpen()
    {
        this.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);

    }

    public void BoardClose()
    {
        this.transform.DOScale(new Vector3(1f, 0f, 1f), 0.2f);
    }
}

/*
 * Closes the how-to board: the close button snaps flat, the board shrinks vertically over 0.3 s,
 * and player movement is enabled through MasterData.MoveOn only when that tween completes.
 */
using UnityEngine;
using DG.Tweening;

//説明文を閉じるスクリプト。ほんで、プレイヤーの動く演出を入れておく。
public class HowToClose : MonoBehaviour
{
    //パネルと閉じるボタン
    private GameObject Panel;
    private GameObject HowToCloseButton;

    void Start()
    {
        Panel = this.gameObject;
        HowToCloseButton = GameObject.Find("HowToCloseButton");
    }


    public void OnClick()
    {
        HowToCloseButton.transform.DOScale(new Vector3(1f,0f,1f), 0.0f);
        Panel.transform.DOScale(new Vector3(1f, 0f, 1f), 0.3f).OnComplete(() =>
        {
            //プレイヤーの動きを可能にスル。
            MasterData.MoveOn = true;
        });
    }
}

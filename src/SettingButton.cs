/*
 * Toggles the settings panel open and closed with DOTween scale animations, and grows or shrinks a
 * separate close button along with it. Start looks up the panel, the SettingManager object, the
 * close button and SoundManager by name, so all of them must be in the scene by then. While
 * ToMap.ToMapOpenFlg is set, OnClick does nothing. OnClick clears MasterData.MoveOn while the
 * panel tween runs and sets it back when the tween completes.
 */
using UnityEngine;
using DG.Tweening;

public class SettingButton : MonoBehaviour {

    //情報を取りに行くスクリプトのオブジェクト
    GameObject SettingPanel;
    private GameObject _SettingManager;
    /// <summary>
    /// Static, so every instance shares this flag, and each Start resets it to false.
    /// </summary>
    public static bool SettingOpenFlg;
    private GameObject SettingCloseButton;


    private SoundBgm _SoundBgm;


    //起動時一度だけ読み込む関数
    void Start() {
        //初期化
        SettingOpenFlg = false;

        //パネルの取得
        SettingPanel = GameObject.Find("SettingPanel");
        _SettingManager = GameObject.Find("SettingManager");
        SettingCloseButton = GameObject.Find("SettingCloseButton");


        GameObject _Sound = GameObject.Find("SoundManager");
        _SoundBgm = _Sound.GetComponent<SoundBgm>();
    }


    //ボタンを押されたときの処理
    public void OnClick() {
        if (!ToMap.ToMapOpenFlg && MasterData.MoveOn) {//マップに戻る処理入ってないののみ反応
            MasterData.MoveOn = false;
            _SoundBgm.ClickSound();
            if (SettingOpenFlg) {
                // Closing sets only the y scale to 0 and keeps x at 0.35, so the panel flattens
                // vertically, easing with InBack.
                SettingPanel.transform.DOScale(new Vector3(0.35f, 0.0f, 1.0f), 0.5f).SetEase(Ease.InBack).OnComplete(() => {
                    MasterData.MoveOn = true;
                });

                SettingCloseButton.transform.DOScale(new Vector3(0.0f, 0.0f, 1.0f), 0.2f);
                SettingOpenFlg = false;
            }
            else {
                // Opening brings y back to 0.35. On open, SoundOnOffFast makes the sound buttons
                // show MasterData.Sound at once.
                SettingPanel.transform.DOScale(new Vector3(0.35f, 0.35f, 1.0f), 0.5f).SetEase(Ease.OutBack).OnComplete(() => {
                    MasterData.MoveOn = true;
                });
                //クリックするたびに形持たせるための処理
                _SettingManager.GetComponent<SettingManager>().SoundOnOffFast();

                SettingCloseButton.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f);
                SettingOpenFlg = true;
            }
        }
    }


    //閉じるボタンを押されたときの処理
    public void CloseClick() {
        // Collapses the panel fast and leaves the game as the close branch of OnClick does.
        SettingPanel.transform.DOScale(new Vector3(0.35f, 0.0f, 1.0f), 0.1f);
        SettingCloseButton.transform.DOScale(new Vector3(0.0f, 0.0f, 1.0f), 0.2f);
        SettingOpenFlg = false;
    }
}

/*
 * Shares a screenshot and a progress message built from MasterData.ClearLevel and
 * MasterData.StarCount. With no network, it instead shows a red error text for three seconds.
 * Clicks are ignored while MasterData.StageSelect is set. The click handler checks
 * Application.internetReachability and starts either the Exp or the Share coroutine. Share
 * captures image.png, waits one second, and sends it through SocialConnector on iPhone or Android
 * only.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SocialConnector;
using UnityEngine.UI;

public class Social2 : MonoBehaviour {

    public Text InternetErrorText;

    private SoundBgm _SoundBgm;

    //起動時一度だけ読み込む関数
    void Start() {
        GameObject _Sound = GameObject.Find("SoundManager");
        _SoundBgm = _Sound.GetComponent<SoundBgm>();

    }

    //ボタンを押すと呼ばれる関数
    public void OnShareClick() {
        if (!MasterData.StageSelect) {

            _SoundBgm.ClickSound();
            //もしインターネットに繋がっていなかったら
            if (Application.internetReachability == NetworkReachability.NotReachable) {
                StartCoroutine(Exp());
            }
            //もしインターネットに繋がっていたら
            else {
                // Alpha 0 hides the error text in case an earlier Exp run left it showing.
                InternetErrorText.color = new Color(1.0f, 0.0f, 0.0f, 0.0f);
                StartCoroutine(Share());
            }
        }
    }

    private IEnumerator Share() {
        ScreenCapture.CaptureScreenshot("image.png");
        //1秒待機して続きを実行する
        yield return new WaitForSeconds(1.0f);
        // Below 30 the message names the next stage, ClearLevel + 1, so 12 gives 13. At exactly 30
        // it names ClearLevel itself with different wording.
        if (MasterData.ClearLevel != 30) {
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                SocialConnector.SocialConnector.Share("ステージ" + (MasterData.ClearLevel + 1) + "に挑戦中！ 星：" + MasterData.StarCount + "  #絶対迷路 ", "https://maze-app.example/share", (Application.persistentDataPath + "/image.png"));
            }
            else if (Application.platform == RuntimePlatform.Android) {
                SocialConnector.SocialConnector.Share("ステージ" + (MasterData.ClearLevel + 1) + "に挑戦中！ 星：" + MasterData.StarCount + "  #絶対迷路 ", "https://maze-app.example/share", (Application.persistentDataPath + "/image.png"));
            }
        }
        else {
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                SocialConnector.SocialConnector.Share("ステージ" + MasterData.ClearLevel + "まで脱出完了！アプデ待ちです 星：" + MasterData.StarCount + "  #絶対迷路 ", "https://maze-app.example/share", (Application.persistentDataPath + "/image.png"));
            }
            else if (Application.platform == RuntimePlatform.Android) {
                SocialConnector.SocialConnector.Share("ステージ" + MasterData.ClearLevel + "まで脱出完了！アプデ待ちです 星：" + MasterData.StarCount + "  #絶対迷路 ", "https://maze-app.example/share", (Application.persistentDataPath + "/image.png"));
            }
        }
    }

    private IEnumerator Exp() {
        Debug.Log("ERROR");

        // The text stays red throughout, and only its alpha switches between 1 and 0 to show and
        // hide it.
        InternetErrorText.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        yield return new WaitForSeconds(3.0f);
        InternetErrorText.color = new Color(1.0f, 0.0f, 0.0f, 0.0f);
    }
}

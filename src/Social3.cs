/*
 * Shares a screenshot with a message naming MasterData.Level as the cleared stage. The click
 * starts Share directly, with no click sound and no network check. Share captures image.png, waits
 * one second, then sends the file through SocialConnector on iPhone or Android only.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SocialConnector;

public class Social3 : MonoBehaviour {

    //ボタンを押すと呼ばれる関数
    public void OnShareClick() {
        StartCoroutine(Share());
    }

    private IEnumerator Share() {
        ScreenCapture.CaptureScreenshot("image.png");
        //1秒待機して続きを実行する
        yield return new WaitForSeconds(1.0f);
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            SocialConnector.SocialConnector.Share("「絶対迷路」 ステージ" + MasterData.Level + "クリアしたよ！ #絶対迷路 ", "https://maze-app.example/share", (Application.persistentDataPath + "/image.png"));
        }
        else if (Application.platform == RuntimePlatform.Android) {
            SocialConnector.SocialConnector.Share("「絶対迷路」 ステージ" + MasterData.Level + "クリアしたよ！ #絶対迷路 ", "https://maze-app.example/share", (Application.persistentDataPath + "/image.png"));
        }
    }
}

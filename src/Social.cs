/*
 * Shares a screenshot and a fixed message through SocialConnector when its button is pressed,
 * after playing the click sound. The Share coroutine requests a capture to image.png, waits one
 * second, then passes that file from Application.persistentDataPath. On platforms other than
 * iPhone and Android nothing is shared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SocialConnector;

public class Social : MonoBehaviour {

    private SoundBgm _SoundBgm;


    //起動時一度だけ読み込む関数
    void Start() {
        GameObject _Sound = GameObject.Find("SoundManager");
        _SoundBgm = _Sound.GetComponent<SoundBgm>();
    }

    //ボタンを押すと呼ばれる関数
    public void OnShareClick() {
        _SoundBgm.ClickSound();
        StartCoroutine(Share());
    }

    private IEnumerator Share() {
        ScreenCapture.CaptureScreenshot("image.png");
        //1秒待機して続きを実行する
        yield return new WaitForSeconds(1.0f);

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            SocialConnector.SocialConnector.Share("地図を読み取り100の迷路から脱出せよ！ #絶対迷路 ", "https://maze-app.example/share", (Application.persistentDataPath + "/image.png"));
        }
        else if (Application.platform == RuntimePlatform.Android) {
            SocialConnector.SocialConnector.Share("地図を読み取り100の迷路から脱出せよ！ #絶対迷路 ", "https://maze-app.example/share", (Application.persistentDataPath + "/image.png"));
        }
    }
}

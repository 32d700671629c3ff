/*
 * Shows an interstitial ad on retry and reloads the main scene once the ad is reported closed.
 * Show mutes the audio when sound is on and sets MasterData.Retry, which the reloaded GameManagar
 * reads to start the stage at once.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

//リトライでインタースティシャル広告を表示するスクリプト。
public class InterstitialRetry : MonoBehaviour
{
    //最初のリトライボタン支持したらオンに
    private bool OnclickFlg;
    private SoundBgm _SoundBgm;
    // Start is called before the first frame update
    void Start()
    {
        GameObject SoundManager = GameObject.Find("SoundManager");
        _SoundBgm = SoundManager.GetComponent<SoundBgm>();
    }

    //シーンマネージャーを使ってリトライしたいかどうか。広告が閉じたらリトライしてほしい。
    public void Show()
    {
        //まず広告スクリプト
        AdmobScript.InterstitialShow();
        //音を消す
        if (MasterData.Sound)
        {
            _SoundBgm.AudioOff();
        }
        //リトライフラグオン。
        MasterData.Retry = true;
        OnclickFlg = true;
    }

    void Update()
    {
        // Polls every frame; OnclickFlg ties the reload to this button's press and is cleared so
        // the reload happens once.
        if(MasterData.InterstitialClose && OnclickFlg)
        {
            //音をオンにする
            if (MasterData.Sound)
            {
                _SoundBgm.AudioOn();
            }
            //シーン切り替え
            SceneManager.LoadScene("main");
            OnclickFlg = false;
        }
    }
}

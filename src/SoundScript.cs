/*
 * A single toggle button that flips MasterData.Sound and mutes or restores the three AudioSources
 * on the SoundManager object. It shows whichever of SoundOnImage and SoundOffImage matches by
 * setting their alpha. Start finds all these objects by name and applies a stored muted state;
 * when sound is on it leaves the images as they are. Its AudioOn sets source 1 to 0.3, where
 * SoundBgm.AudioOn uses 0.2.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundScript : MonoBehaviour {
    private Image SoundOnImage;
    private Image SoundOffImage;

    private SoundBgm _SoundBgm;
    private AudioSource[] _AudioSources;


    //起動時一度だけ読み込む関数
    void Start() {

        //  ゲームエンジンから情報を取りに行きたいゲームオブジェクトの取得をして、インスタンス取得
        GameObject _Sound = GameObject.Find("SoundManager");
        _AudioSources = _Sound.GetComponents<AudioSource>();

        //オブジェクトのデータを持ってくる処理
        GameObject soundOnObject = GameObject.Find("SoundOnImage");
        SoundOnImage = soundOnObject.GetComponent<Image>();

        GameObject soundOffObject = GameObject.Find("SoundOffImage");
        SoundOffImage = soundOffObject.GetComponent<Image>();



        _SoundBgm = _Sound.GetComponent<SoundBgm>();

        //設定で音を切ったままの状態にしている場合音を切る処理
        if (!MasterData.Sound) {

            AudioOff();
            // Only alpha changes: white at alpha 0 hides an image while leaving it in place, and
            // alpha 1 shows it.
            SoundOnImage.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            SoundOffImage.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        }
    }


    public void Onclick() {
        _SoundBgm.ClickSound();
        if (MasterData.Sound) {
            AudioOff();
            SoundOnImage.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            SoundOffImage.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            MasterData.Sound = false;
        }
        else {
            AudioOn();
            SoundOnImage.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            SoundOffImage.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            MasterData.Sound = true;
        }
    }

    private void AudioOn() {
        _AudioSources[0].volume = 0.5f;
        _AudioSources[1].volume = 0.3f;
        _AudioSources[2].volume = 0.3f;
    }

    private void AudioOff() {
        _AudioSources[0].volume = 0.0f;
        _AudioSources[1].volume = 0.0f;
        _AudioSources[2].volume = 0.0f;
    }
}

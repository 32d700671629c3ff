/*
 * Drives the sound on/off and forward/reverse buttons in the settings panel by writing
 * MasterData.Sound and MasterData.Turn and enlarging the button for the current choice. Each click
 * handler sets its flag first, then calls SoundOnOff or TurnFR, which read the flag back, so that
 * order matters. Start applies the stored flags once, so the buttons and volumes match them.
 * SoundOnOffFast does the same for sound with zero-length tweens and is called when the panel
 * opens.
 */
using UnityEngine;
using DG.Tweening;

public class SettingManager : MonoBehaviour {

    public GameObject SoundOn;
    public GameObject SoundOff;
    public GameObject Forward;
    public GameObject Reverse;
    public AudioSource[] _AudioSources;

    /// <summary>
    /// Public, but Start overwrites it with the SoundBgm found on the SoundManager object.
    /// </summary>
    public SoundBgm _SoundBgm;

    // Use this for initialization
    void Start() {
        GameObject _Sound = GameObject.Find("SoundManager");
        _SoundBgm = _Sound.GetComponent<SoundBgm>();

        //設定で音を切ったままの状態にしている場合音を切る処理
        if (!MasterData.Sound) {
            _SoundBgm.AudioOff();
        }

        //クリックしたときに拡大するための関数
        SoundOnOff();
        TurnFR();
    }

    //↓はボタンを押したときの処理
    public void SoundOnClick() {
        MasterData.Sound = true;

        //押したときの挙動
        SoundOnOff();
    }

    //音ボタンを押したときの処理
    public void SoundOffClick() {
        MasterData.Sound = false;

        //押したときの挙動
        SoundOnOff();

    }

    public void turnForwardClick() {
        MasterData.Turn = true;

        //クリックしたときに拡大するための関数
        TurnFR();
    }

    public void turnReverseClick() {
        MasterData.Turn = false;

        //クリックしたときに拡大するための関数
        TurnFR();
    }

    private void SoundOnOff() {
        if (MasterData.Sound) {
            SoundOn.transform.DOScale(new Vector3(2.0f, 2.0f, 1.0f), 0.2f);
            SoundOff.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f);

            _SoundBgm.AudioOn();
        }
        else {
            SoundOn.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f);
            SoundOff.transform.DOScale(new Vector3(2.0f, 2.0f, 1.0f), 0.2f);

            _SoundBgm.AudioOff();
        }
    }

    private void TurnFR() {
        if (MasterData.Turn) {
            // The chosen button scales to 1.5 by 2 and the other to 0.75 by 1, so both keep the
            // same 0.75 width-to-height ratio at either size.
            Forward.transform.DOScale(new Vector3(1.5f, 2.0f, 1.0f), 0.2f);
            Reverse.transform.DOScale(new Vector3(0.75f, 1.0f, 1.0f), 0.2f);
        }
        else {
            Forward.transform.DOScale(new Vector3(0.75f, 1.0f, 1.0f), 0.2f);
            Reverse.transform.DOScale(new Vector3(1.5f, 2.0f, 1.0f), 0.2f);
        }
    }

    public void SoundOnOffFast() {
        if (MasterData.Sound) {
            // A duration of 0 makes the scale jump straight to its target instead of animating
            // over 0.2 seconds as SoundOnOff does.
            SoundOn.transform.DOScale(new Vector3(2.0f, 2.0f, 1.0f), 0.0f);
            SoundOff.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.0f);

            _SoundBgm.AudioOn();
        }
        else {
            SoundOn.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.0f);
            SoundOff.transform.DOScale(new Vector3(2.0f, 2.0f, 1.0f), 0.0f);

            _SoundBgm.AudioOff();
        }
    }
}

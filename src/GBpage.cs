/*
 * On click, plays the click sound from the SoundManager object found in Start, then opens a fixed
 * store page URL.
 */
using UnityEngine;

public class GBpage : MonoBehaviour
{

    //サウンドマネージャー用オブエクト
    private SoundBgm _SoundBgm;

    void Start()
    {
        //サウンドマネージャーの取得
        GameObject SoundManager = GameObject.Find("SoundManager");
        _SoundBgm = SoundManager.GetComponent<SoundBgm>();
    }

    //押されたら
    public void Onclick()
    {
        //クリック音
        _SoundBgm.ClickSound();
        Application.OpenURL("http://play.google.com/store/apps/developer?id=CalviNex");
    }
}

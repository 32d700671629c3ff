/*
 * Reloads the main scene on click, showing an interstitial first when Interstitial is set, and
 * sets MasterData.Retry and plays a click sound beforehand.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Retry : MonoBehaviour
{
    public InterstitialScript _InterstitialScript;
    public bool Interstitial = false;

    private SoundBgm _SoundBgm;
    // Start is called before the first frame update
    void Start()
    {
        GameObject SoundManager;
        SoundManager = GameObject.Find("SoundManager");
        // OnClick relies on this reference, so Start must run before any click.
        _SoundBgm = SoundManager.GetComponent<SoundBgm>();
    }

    public void OnClick()
    {
        if (Interstitial)
        {
            _InterstitialScript.Show();
        }
        MasterData.Retry = true;
        _SoundBgm.ClickSound();
        SceneManager.LoadScene("main");
    }
}

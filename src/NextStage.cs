/*
 * OnClick sets the static MasterData.NextStage, plays a click through the SoundBgm found in Start,
 * and reloads the "main" scene, where the static flag is still set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextStage : MonoBehaviour
{
    SoundBgm _SoundBgm;
    // Start is called before the first frame update
    void Start()
    {
        GameObject SoundManager = GameObject.Find("SoundManager");
        _SoundBgm = SoundManager.GetComponent<SoundBgm>();

    }

    public void OnClick()
    {
        MasterData.NextStage = true;
        _SoundBgm.ClickSound();
        SceneManager.LoadScene("main");
    }
}

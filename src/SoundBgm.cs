/*
 * Plays music and effects through the AudioSource components on its own object, chosen by index.
 * Source 0 carries background music, and source 1 plays effects whose clip is swapped before each
 * Play. Source 2 plays whatever clip it holds, from both AudioFootPlay and GaanSound. The volume
 * field mirrors the music source's volume and is what Update lowers during a fade, so each method
 * that sets the music volume sets this field too. AudioOn and AudioOff set all three sources at
 * once.
 */
using UnityEngine;

public class SoundBgm : MonoBehaviour {

    public AudioSource[] audiosouce;
    public AudioClip AudioClip1;
    public AudioClip AudioClip2;
    public AudioClip AudioClip3;
    public AudioClip AudioClip4;
    public AudioClip AudioClip5;
    public AudioClip AudioClip6;
    public AudioClip AudioClip7;
    public AudioClip AudioClip8;
    public AudioClip AudioClip9;
    public AudioClip Audioclip10;

    public float volume;
    public bool FeadOut;
    // Use this for initialization
    void Awake() {
        // Indices follow the component order on this object, so at least three AudioSources must
        // be attached for the methods below.
        audiosouce = gameObject.GetComponents<AudioSource>();

        //リスタートかネクスト以外でならす
        if (MasterData.Retry || MasterData.NextStage) {

        }
        else {
            // Music starts here only when neither MasterData.Retry nor MasterData.NextStage is
            // set.
            audiosouce[0].Play();
        }
    }

    //Mainのオーディオソース
    public void MainBgmPlay() {
        if (MasterData.MissionFlg) {
            audiosouce[0].clip = AudioClip2;
        }
        else {
            audiosouce[0].clip = AudioClip1;
        }
        audiosouce[0].Play();
        // Makes the fade start from the music source's current volume.
        volume = audiosouce[0].volume;
    }


    //足音
    public void AudioFootPlay() {
        audiosouce[2].Play();
    }

    public void DeadSoundPlay() {
        Invoke("SoundPlay", 5f);
    }

    public void DoorDownExp() {
        audiosouce[1].clip = AudioClip9;
        audiosouce[1].Play();
    }

    public void ItemGet() {
        audiosouce[1].clip = AudioClip3;
        audiosouce[1].Play();
    }

    public void DoorOpen() {
        audiosouce[1].clip = AudioClip5;
        audiosouce[1].Play();
    }

    public void DoorClose() {
        audiosouce[1].clip = AudioClip4;
        audiosouce[1].Play();
    }

    public void BgmFead() {
        FeadOut = true;
    }

    void Update() {
        if (FeadOut && volume > 0.0f) {
            // Fades by 0.2 of full volume per second, so from 0.5 it reaches 0 in about 2.5
            // seconds. The value may end slightly below 0, which still stops the fade.
            volume -= 0.2f * Time.deltaTime;
            audiosouce[0].volume = volume;
        }
    }

    public void GaanSound() {
        audiosouce[2].Play();
    }

    public void EnemySound() {
        audiosouce[1].clip = AudioClip6;
        audiosouce[1].Play();
    }

    public void VolumeDown() {
        audiosouce[0].volume = 0.1f;
        volume = 0.1f;
    }

    public void VolumeUp() {
        audiosouce[0].volume = 0.5f;
        volume = 0.5f;
    }

    public void VolumeZero() {
        audiosouce[0].volume = 0;
        volume = 0.0f;
    }

    public void AudioOn() {
        audiosouce[0].volume = 0.5f;
        audiosouce[1].volume = 0.2f;
        audiosouce[2].volume = 0.3f;

        volume = 0.5f;
    }

    public void AudioOff() {
        audiosouce[0].volume = 0.0f;
        audiosouce[1].volume = 0.0f;
        audiosouce[2].volume = 0.0f;

        volume = 0.0f;
    }

    public void ClickSound() {
        audiosouce[1].clip = AudioClip7;
        audiosouce[1].Play();
    }

    public void PeparSound() {
        audiosouce[1].clip = AudioClip8;
        audiosouce[1].Play();
    }
}

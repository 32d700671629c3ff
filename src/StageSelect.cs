/*
 * Opens and closes the stage preview panel. SelectMap scales the panel in and has StageMapManager
 * build the level's map, which also sets MasterData.FootMax. It then derives the three star step
 * limits from that value and fills the labels. Cancel clears the map and scales the panel away.
 * StageMapSet has to run before the limits are computed, because they are read from FootMax.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StageSelect : MonoBehaviour
{
    public GameObject MazeSetManager;
    public GameObject MapSetManager;
    public GameObject StartFead;
    public GameObject ButtonPanel;

    public GameObject StageMap;
    public Text StageLevelText;
    public Text Star3Text;
    public Text Star2Text;
    public Text Star1Text;

    public GameObject MissionButton;

    SoundBgm _SoundBgm;

    public StageMapManager _StageMapManager;

   
    /// <summary>
    /// Looks up the SoundManager object by name once. Cancel relies on it, so that object must
    /// exist when this component starts.
    /// </summary>
    void Start()
    {
        GameObject SoundManager = GameObject.Find("SoundManager");
        _SoundBgm = SoundManager.GetComponent<SoundBgm>();
    }
    public void Cancel()
    {
        _SoundBgm.PeparSound();
        _StageMapManager.Destroy();
        SelectMapClose();
        MasterData.StageSelect = false;
    }

    void SelectMapOpen()
    {
        StageMap.transform.DOScale(new Vector3(0.5f, 0.5f, 1.0f), 0.2f);
       
    }

    /// <summary>
    /// Squashes only x to zero over 0.2 s, leaving y at 0.5 for the next open. The mission button
    /// is hidden at once with a zero-length tween.
    /// </summary>
    void SelectMapClose()
    {
        StageMap.transform.DOScale(new Vector3(0f, 0.5f, 1.0f), 0.2f);

        MissionButton.transform.DOScale(new Vector3(0f, 0f, 0f), 0f);
    }

    public void SelectMap(int StarLevel)
    {
        SelectMapOpen();
        _StageMapManager.StageMapSet();

        // The extra steps allowed over FootMax grow with each block of levels: level 7 (FootMax
        // 12) gives 14, 16 and 18. Above level 30 no branch matches, so the three limits keep
        // their previous values.
        if (MasterData.Level <= 5)
        {
            MasterData.FootLevel3 = MasterData.FootMax + 2;
            MasterData.FootLevel2 = MasterData.FootMax + 3;
            MasterData.FootLevel1 = MasterData.FootMax + 4;
        }
        else if (MasterData.Level <= 10)
        {
            MasterData.FootLevel3 = MasterData.FootMax + 2;
            MasterData.FootLevel2 = MasterData.FootMax + 4;
            MasterData.FootLevel1 = MasterData.FootMax + 6;
        }
        else if (MasterData.Level <= 15)
        {
            MasterData.FootLevel3 = MasterData.FootMax + 3;
            MasterData.FootLevel2 = MasterData.FootMax + 6;
            MasterData.FootLevel1 = MasterData.FootMax + 9;
        }
        else if (MasterData.Level <= 20)
        {
            MasterData.FootLevel3 = MasterData.FootMax + 4;
            MasterData.FootLevel2 = MasterData.FootMax + 8;
            MasterData.FootLevel1 = MasterData.FootMax + 12;
        }
        else if (MasterData.Level <= 25)
        {
            MasterData.FootLevel3 = MasterData.FootMax + 5;
            MasterData.FootLevel2 = MasterData.FootMax + 10;
            MasterData.FootLevel1 = MasterData.FootMax + 15;
        }
        else if (MasterData.Level <= 30)
        {
            MasterData.FootLevel3 = MasterData.FootMax + 6;
            MasterData.FootLevel2 = MasterData.FootMax + 12;
            MasterData.FootLevel1 = MasterData.FootMax + 18;
        }
        StageLevelText.text = MasterData.Level.ToString();

        // Each label reads "escape within N steps".
        Star3Text.text = MasterData.FootLevel3 + "歩以内に脱出";
        Star2Text.text = MasterData.FootLevel2 + "歩以内に脱出";
        Star1Text.text = MasterData.FootLevel1 + "歩以内に脱出";

        // The mission button appears only when StarLevel is 3 or more.
        if (StarLevel>=3)
        {
            MissionButton.transform.DOScale(new Vector3(1f, 1f, 1f), 0f);
        }
    }
}

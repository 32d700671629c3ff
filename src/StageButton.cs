/*
 * Records this button's Level as the chosen stage and opens that stage's map.
 */
using UnityEngine;

//ステージボタン。押されたステージのマップを開く
public class StageButton : MonoBehaviour
{
    public int Level;
    public StageSelect _StageSelect;

    public void OnClick()
    {
        MasterData.Level = Level;
        MasterData.StageSelect = true;
        // StarLevel is zero-based, so Level 1 reads index 0.
        _StageSelect.SelectMap(MasterData.StarLevel[Level - 1]);
    }
}

using UnityEngine;

/// <summary>
/// Game state shared by every script. Static fields outlive a scene load, so Reset clears what
/// belongs to one play and keeps what the reload must carry.
/// </summary>
public static class MasterData
{
    //選択中のステージと進行状況
    public static int Level = 1;
    public static int StageLevel;
    public static int ClearLevel;
    public static int[] StarLevel = new int[100];
    public static int StarCount;
    public static int HintPoint;
    public static int HintCount;
    //迷路の設定
    public static int MazeSize;
    public static int FootMax;
    public static int FootLevel1;
    public static int FootLevel2;
    public static int FootLevel3;
    //プレイ中の状態
    public static int FootCount;
    public static int MissionClearLevel;
    public static int HazardLevel;
    public static Vector3 PlayerMovePos;
    public static Vector3 EnemyMovePos;
    public static bool Enemy;
    public static bool Key;
    public static bool Letter;
    public static bool GameClear;
    public static bool MoveOn;
    //シーンをまたぐ指示
    public static bool MissionFlg;
    public static bool Start;
    public static bool Retry;
    public static bool NextStage;
    public static bool StageSelect;
    public static bool InterstitialClose;
    //設定
    public static bool Sound = true;
    public static bool Turn = true;

    /// <summary>
    /// Clears one play's state. Level, Start, Retry, NextStage, MissionFlg, Sound and Turn stay.
    /// </summary>
    public static void Reset()
    {
        FootCount = 0;
        HintCount = 0;
        StarCount = 0;
        MissionClearLevel = 0;
        HazardLevel = 0;
        PlayerMovePos = new Vector3(0, 0, 0);
        EnemyMovePos = new Vector3(0, 0, 0);
        Enemy = false;
        Key = false;
        Letter = false;
        GameClear = false;
        MoveOn = false;
        StageSelect = false;
        InterstitialClose = false;
    }
}

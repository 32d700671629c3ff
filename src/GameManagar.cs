/*
 * Runs the start of a maze stage. On scene load it restores saved progress into MasterData.
 * GameStart then builds the maze and map, sets the step targets for the star ratings and plays a
 * timed intro before handing control to the player. Awake reads the saved data and decides whether
 * the title panel is skipped; Start, which runs after it, consumes the Retry and NextStage flags
 * set before a scene reload so the stage starts without the menu. Go and MissionGo are the menu
 * entry points, and MissionGo turns on challenge mode, which changes the target text and colours.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using GoogleMobileAds.Api;
//脱出ゲーム　メインゲーム管理
public class GameManagar : MonoBehaviour
{
    //各項目のオブジェクト
    private GameObject GameCanvas;
    private GameObject MainCamera;
    private GameObject FastCamera;
    private GameObject TitlePanel;
    private GameObject HowToPanel;
    private GameObject HowToCloseButton;
    private GameObject MazeSetManager;
    private GameObject MapSetManager;
    private GameObject StartFead;
    private GameObject ButtonPanel;
    private GameObject StageMap;
    private GameObject StartCanvas;
    private GameObject MainHintPointFrame;
    private GameObject MainHintPointImage;
    private GameObject CompasseImage;
    private GameObject Compasse;
    private GameObject MapButton;
    private GameObject SettingButton;
    private GameObject MainFootCount;
    private GameObject MainStageText;
    private GameObject MainStageNumber;
    private GameObject EnemyMakerObject;
    //ゲーム画面文字,画像
    public TextMeshProUGUI StageLevelText;
    public TextMeshProUGUI TrueStageLevelText1;
    public TextMeshProUGUI TrueStageLevelText2;
    public TextMeshProUGUI FootMaxText;
    public TextMeshProUGUI ClearFootMaxText;
    public TextMeshProUGUI SrashText;
    public TextMeshProUGUI FootCountText;
    public GameObject FeadMask;
    public Image FeadPanel;
    public GameObject StageText_S;
    public GameObject StageText_T;
    public GameObject StageText_A;
    public GameObject StageText_G;
    public GameObject StageText_E;
    public GameObject StageNumberText;
    public GameObject ChallengeModeText;
    public Text MissionContentsText;
    public GameObject MissionImage;
    public Image CharaImage;
    public Image ButtonImage;
    //サウンドマネージャー
    public SoundBgm _SoundBgm;
    //ステージ番号
    public Text StageNumber;
    //チャレンジモード文字
    public TextMeshProUGUI ChallengeText;
    //ヒントポイント表示
    public Text MainHintPointText;
    public Text StartHintPointText;
    //星の評価表示
    public Text StartStarPointText;
    public Text ClearedText;
    public int SetFootMax;
    //スタート画面の歩数目標
    public Text FootMax3Text;
    public Text FootMax2Text;
    public Text FootMax1Text;
    //ヒントボタン
    public GameObject HintButton;
    //Awake時にデータをリセットする
    private void Awake()
    {
        // Reset runs first so the saved values read below replace its defaults rather than being
        // replaced by them.
        MasterData.Reset();
        //オブジェクトの取得
        FindObject();
        //星の評価取得
        MasterData.StarLevel = PlayerPrefsX.GetIntArray("MazeStarLevel", 0, 100);
        //クリア状況の取得
        MasterData.ClearLevel  = PlayerPrefs.GetInt("MazeClearLevel", 0);
        //ヒントポイント取得初期値３
        MasterData.HintPoint = PlayerPrefs.GetInt("MazeHintPoint", 3);
        //到達ステージの取得初期値１
        MasterData.StageLevel = PlayerPrefs.GetInt("MazeStageLevel", 1);
        //ヒントポイントをスタート画面に反映
        StartHintPointText.text = MasterData.HintPoint.ToString();
        //星の評価を足す
        for (int i = 0; i < MasterData.StarLevel.Length; i++)
        {
            // StarCount is added to, not assigned, so its starting value is whatever
            // MasterData.Reset left; for example saved ratings 3, 2 and 0 add 5 to it.
            MasterData.StarCount += MasterData.StarLevel[i];
        }
        //星の評価をスタート画面に反映
        StartStarPointText.text = MasterData.StarCount.ToString();

        //リトライとスタートのボタンを押したらタイトルパネルを削除
        if(MasterData.Start)
        {
            Destroy(TitlePanel.gameObject);
            if (!MasterData.Retry && !MasterData.NextStage)
            {
                StartCoroutine(ButtonPanelOpen());
            }
        }
    }
    //オブジェクトの検索
    private void FindObject()
    {
        // Lookups are by exact scene object name and GameObject.Find only returns active objects,
        // so a renamed or inactive object leaves its field null and the first GetComponent call on
        // it in GameStart throws.
        GameCanvas = GameObject.Find("GameCanvas");
        MainCamera = GameObject.Find("Main Camera");
        FastCamera = GameObject.Find("FastCamera");
        TitlePanel = GameObject.Find("titlePanel");
        HowToPanel = GameObject.Find("HowToBoard");
        MazeSetManager = GameObject.Find("MazeSetManager");
        MapSetManager = GameObject.Find("MapPanel");
        StartFead = GameObject.Find("StartFeadPanel");
        HowToCloseButton = GameObject.Find("HowToCloseButton");
        ButtonPanel = GameObject.Find("ButtonPanel");
        StageMap = GameObject.Find("SelectMap");
        StartCanvas = GameObject.Find("StartCanvas");
        CompasseImage = GameObject.Find("CompasseImage");
        Compasse = GameObject.Find("Compasse");
        MapButton = GameObject.Find("MapButton");
        MainHintPointFrame = GameObject.Find("MainHintPointFrame");
        MainHintPointImage = GameObject.Find("MainHintPointImage");
        SettingButton = GameObject.Find("SettingButton");
        MainFootCount = GameObject.Find("MainFootCount");
        MainStageText = GameObject.Find("MainStageText");
        MainStageNumber = GameObject.Find("MainStageNumber");
        EnemyMakerObject = GameObject.Find("EnemyMaker");
    }
    /// <summary>
    /// Start runs after every Awake, so Awake has already seen Retry and NextStage before they are
    /// cleared here; clearing each flag after use lets a later load return to the menu.
    /// </summary>
    private void Start()
    {
        //リトライボタンを押した時と次のステージボタンを押した時の処理
        if (MasterData.Retry)
        {
            //ゲームスタート
            StartCoroutine(GameStart());
            MasterData.Retry = false;
        }
        if (MasterData.NextStage)
        {
            //１ステージ増やす
            MasterData.Level++;
            //ゲームスタート
            StartCoroutine(GameStart());
            MasterData.NextStage = false;
        }
        //バナー広告非表示
        AdmobScript.bannerView.Hide();
    }

    /// <summary>
    /// Menu start button: plays the click sound, then starts the intro sequence; MissionGo below
    /// starts it without the sound and with challenge mode on.
    /// </summary>
    public void Go()
    {
        _SoundBgm.ClickSound();
        StartCoroutine(GameStart());
    }
    public void MissionGo()
    {
        // MissionFlg must be set before GameStart begins, since the coroutine reads it for the
        // intro text, the step target and the colours.
        MasterData.MissionFlg = true;
        StartCoroutine(GameStart());
    }
    //ゲームスタートメソッド
    IEnumerator GameStart()
    {
        //遷移開始暗転
        StartFead.GetComponent<StartPanelFead>().AlfaOn();
        //キャラクターイメージアクション
        CharaImage.transform.DOScale(new Vector3(0f,1f,1f), 0.0f);

        //ヒントポイント取得したポイントを反映
        MainHintPointText.text = MasterData.HintPoint.ToString();
        //ボタンを消す
        ButtonPanel.transform.DOScale(new Vector3(0f, 1f, 1f), 0.0f);

        //ステージを迷路またはマップを作成する
        TrueStageLevelText1.text = MasterData.Level.ToString();
        TrueStageLevelText2.text = MasterData.Level.ToString();
        StageNumber.text = MasterData.Level.ToString();
        Destroy(StageMap);
        MazeSetManager.GetComponent<MazeSetManager>().MazeBuild();
        FootMaxText.text = MasterData.FootMax.ToString();
        MapSetManager.GetComponent<StageMapManager>().StageMapSet();

        //遷移用カメラを行きたい位置へ移動させるスクリプトを起動
        FastCamera.GetComponent<DoorLookAt>().enabled = true;
        //遷移用カメラのカメラ回転スクリプトを停止
        FastCamera.GetComponent<FastCameraRotate>().enabled = false;

        //ポイント設定
        if(MasterData.Level <= 5)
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
        //スタート画面の文字を変える　下の項目
        FootMax3Text.text = MasterData.FootLevel3 + "歩以内に脱出";
        FootMax2Text.text = MasterData.FootLevel2 + "歩以内に脱出";
        FootMax1Text.text = MasterData.FootLevel1 + "歩以内に脱出";


        //ヒントボタンに色を塗る
        HintButton.GetComponent<HintOn>().PointCheck();

        //0.2秒待つ
        yield return new WaitForSeconds(0.2f);

        //BGM再生
        _SoundBgm.MainBgmPlay();

        //遷移開始暗転を消す
        StartFead.GetComponent<StartPanelFead>().FadeOut();

        //0.5秒待つ
        yield return new WaitForSeconds(0.5f);

        //文字浮き出しアクション
        StageText_S.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        StageText_T.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        StageText_A.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        StageText_G.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        StageText_E.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        StageNumberText.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        if(MasterData.MissionFlg)
        ChallengeModeText.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);

        //1.5秒待つ
        yield return new WaitForSeconds(1.5f);

        //文字しまい込みアクション
        StageText_S.transform.DOScale(new Vector3(0f, 1f, 1f), 0.2f);
        StageText_T.transform.DOScale(new Vector3(0f, 1f, 1f), 0.2f);
        StageText_A.transform.DOScale(new Vector3(0f, 1f, 1f), 0.2f);
        StageText_G.transform.DOScale(new Vector3(0f, 1f, 1f), 0.2f);
        StageText_E.transform.DOScale(new Vector3(0f, 1f, 1f), 0.2f);
        StageNumberText.transform.DOScale(new Vector3(0f, 1f, 1f), 0.2f);
        if (MasterData.MissionFlg)
            ChallengeModeText.transform.DOScale(new Vector3(1f, 0f, 1f), 0.2f);

        //1秒待つ
        yield return new WaitForSeconds(1f);

        //ミッションチェレンジ用の文章を作る
        if (MasterData.MissionFlg)
        {
            // The stage's saved star rating picks the challenge. One star asks for at most 1.5 ×
            // FootMax steps: a FootMax of 14 becomes 21, and a FootMax of 15 becomes 22.5, which
            // is shown as a decimal. Two or three stars ask for exactly FootMax steps, and three
            // stars also turn the cleared label red. Any other rating matches no case, so the
            // mission text and targets stay as they were.
            switch (MasterData.StarLevel[MasterData.Level - 1])
            {
                case 1:
                    MissionContentsText.text = "<color=red>" + MasterData.FootMax * 1.5f + "歩以内</color>に脱出しろ!";
                    FootMaxText.text = (MasterData.FootMax * 1.5f).ToString();
                    ClearFootMaxText.text = (MasterData.FootMax * 1.5f).ToString();
                    break;
                case 2:
                    MissionContentsText.text = "<color=red>" + MasterData.FootMax * 1f + "歩</color>で脱出しろ!";
                    FootMaxText.text = (MasterData.FootMax * 1f).ToString();
                    ClearFootMaxText.text = (MasterData.FootMax * 1f).ToString();
                    break;
                case 3:
                    MissionContentsText.text = "<color=red>" + MasterData.FootMax * 1f + "歩</color>で脱出しろ!";
                    ClearedText.color = new Color(1f, 0.19607843f, 0.19607843f, 1f);
                    FootMaxText.text = (MasterData.FootMax * 1f).ToString();
                    ClearFootMaxText.text = (MasterData.FootMax * 1f).ToString();
                    break;
            }
            //ミッション内容浮き出しアクション
            MissionImage.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        }

        //2秒待つ
        yield return new WaitForSeconds(2f);

        //ミッション内容しまい込みアクション
        if (MasterData.MissionFlg)
        {
            // The mission card is destroyed only when its 0.2 s shrink tween completes, so it
            // stays visible until the animation ends.
            MissionImage.transform.DOScale(new Vector3(0f, 0f, 0f), 0.2f).OnComplete(() =>
            {
                Destroy(MissionImage);
            });
        }
        //敵がいるか判定
        if (MasterData.Enemy)
        {
            //敵をマーキング
            EnemyMakerObject.GetComponent<EnemyMaker>().EnemyMarking();
            //1秒待つ
            yield return new WaitForSeconds(1f);
            //暗転用パネル用意
            FeadPanel.color = new Color(0f, 0f, 0f, 1f);
            //フェードオン
            FeadMask.GetComponent<FadeUI>().FadeOn();
            //3秒待つ
            yield return new WaitForSeconds(3f);
            //画面回転
            FeadMask.transform.DORotate(new Vector3(0, 0, 180), 0.0f);
            //暗転フェードをオフに
            FeadMask.GetComponent<FadeUI>().FadeOff();
            //1.5秒待つ
            yield return new WaitForSeconds(1.5f);
            //暗転消す
            Destroy(FeadMask);
        }
        else
        {
            //１秒待つ
            yield return new WaitForSeconds(1f);
        }
        //ミッションモードの色
        GameCanvas.GetComponent<Canvas>().enabled = true;
        if (MasterData.MissionFlg)
        {
            ChallengeText.color = new Color(1f, 0.19607843f, 0.19607843f, 1f);
            FootMaxText.color = new Color(0.88235295f, 0.88235295f, 0.88235295f, 1f);
            SrashText.color = new Color(0.88235295f, 0.88235295f, 0.88235295f, 1f);
            FootCountText.color = new Color(0.88235295f, 0.88235295f, 0.88235295f, 1f);
        }
        //ステージレveルが１ならハウトゥを開く
        if (MasterData.Level == 1 && !MasterData.MissionFlg)
        {
            HowToPanel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
            HowToCloseButton.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        }
        else
        {
            //そうでないならプレイヤーの動きをできるようにする
            MasterData.MoveOn = true;
        }
        ////////UIを浮き上がらせる/////////////
        CompasseImage.GetComponent<StartUiFade>().StartFade();
        Compasse.GetComponent<StartUiFade>().StartFade();
        MapButton.GetComponent<StartUiFade>().StartFade();
        MainHintPointFrame.GetComponent<StartUiFade>().StartFade();
        MainHintPointImage.GetComponent<StartUiFade>().StartFade();
        SettingButton.GetComponent<StartUiFade>().StartFade();
        MainFootCount.GetComponent<StartUiFade>().StartFade();
        FootCountText.GetComponent<StartFadeText>().StartFade();
        MainStageText.GetComponent<StartFadeText>().StartFade();
        MainStageNumber.GetComponent<StartFadeText>().StartFade();

        // The start canvas is destroyed and then this manager; destroying this object stops its
        // coroutines, so this must stay the last step, and GameStart cannot run a second time in
        // the same scene.
        Destroy(StartCanvas);

        Destroy(this.gameObject);
    }

    /// <summary>
    /// After a 0.2 s delay the button image is made opaque white and the menu button panel grows to
    /// full size over 0.3 s; GameStart flattens the same panel when a stage begins.
    /// </summary>
    IEnumerator ButtonPanelOpen()
    {
        yield return new WaitForSeconds(0.2f);
        ButtonImage.color = new Color(1f, 1f, 1f, 1f);
        ButtonPanel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
    }
}

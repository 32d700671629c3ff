/*
 * Drives the in-game hint button. A paid hint shows the player and key markers, plus the enemy
 * marker when the stage has one, for about 34 seconds, spending and saving one hint point. With no
 * points left the button switches to reward-video mode, and pressing it starts a rewarded ad
 * instead. HintOnClick starts a hint, Update counts it down and hides the markers again, and
 * PointCheck restyles the button from the current balance; GameManagar calls PointCheck when a
 * stage starts. Mission mode removes the button.
 */
using UnityEngine;
using UnityEngine.UI;


public class HintOn : MonoBehaviour
{

    //ヒントに反応するものを用意
    public GameObject PlayerMaker;
    public GameObject EnemyMaker;
    public GameObject KeyMaker;
    public Image PlayerImage;
    public Image EnemyImage;
    public Image KeyImage;
    public Image HintImage;

    //ヒント文
    public Text HintText;
    public Text TimerText;
    public Text PointDownText1;
    public Image CoinImage;
    public Text PointDownText2;
    public Image ReWordImage;

    //ポイント
    public Text HintPointText;

    //ヒントテキストの背景
    public GameObject PlayerTextMaker;
    public GameObject EnemyTextMaker;
    public GameObject KeyTextMaker;

    //ヒントテキスト
    public Text PlayerText;
    public Text EnemyText;
    public Text KeyText;
    public Image PlayerTextMakerImage;
    public Image EnemyTextMakerImage;
    public Image KeyTextMakerImage;

    //タイマー用変数
    public float Timer;
    //ヒントを出す用の判定
    public bool HintOnFlg;
    public bool ReWordFlg;

    //サウンドマネージャー
    private SoundBgm _SoundBgm;


    void Start()
    {
        //ミッションならヒントボタンを削除
        if (MasterData.MissionFlg)
        {
            Destroy(this.gameObject);
        }
        //hintに映るというモノを代入
        PlayerImage = this.PlayerMaker.GetComponent<Image>();
        EnemyImage = this.EnemyMaker.GetComponent<Image>();
        KeyImage = KeyMaker.GetComponent<Image>();

        HintImage = this.GetComponent<Image>();

        PlayerTextMakerImage = PlayerTextMaker.GetComponent<Image>();
        EnemyTextMakerImage = EnemyTextMaker.GetComponent<Image>();
        KeyTextMakerImage = KeyTextMaker.GetComponent<Image>();
        GameObject SoundManager = GameObject.Find("SoundManager");
        _SoundBgm = SoundManager.GetComponent<SoundBgm>();
    }

    /// <summary>
    /// A press is ignored while a hint is active. Otherwise it plays the click sound and then
    /// either starts a rewarded ad, when ReWordFlg is set, or runs a paid hint. A paid hint shows
    /// the markers, hides the button face, starts a 34 s timer, adds one to the total hint count
    /// and takes one point off the balance. It then saves the new balance under the key
    /// GameManagar's Awake reads.
    /// </summary>
    public void HintOnClick()
    {
        //ヒントが押されてないなら
        if(!HintOnFlg)
        {
            //クリック音
            _SoundBgm.ClickSound();
            //ポイントが無いくビデオへ
            if (ReWordFlg)
            {
                // The rewarded ad is shown through the UnityAdsExample component on this same
                // object; this path spends no point.
                GetComponent<UnityAdsExample>().ShowRewardedAd();//動画広告
                Debug.Log("OK");
            }
            else
            {
                //迷路に映るモノをオンにする
                ArfaOn();
                //ボタンのテキストなどを消す
                HintBottonOff();
                //ヒントを押したフラグあげる
                HintOnFlg = true;
                //ヒントが表示される時間
                Timer = 34f;
                //ヒントを使った総合回数アップ
                MasterData.HintCount++;
                //ポイントを減らす
                MasterData.HintPoint--;
                //ポイントが減ったのをテキストに反映
                HintPointText.text = MasterData.HintPoint.ToString();
                //ポイントをセーブ
                PlayerPrefs.SetInt("MazeHintPoint", MasterData.HintPoint);

            }
        }
    }

    void Update()
    {
        //ヒントを開いたら
        if (HintOnFlg)
        {
            // The text is set before the decrement and truncated, so a start of 34 shows 34 on the
            // first frame, then 33 once any time has passed, and 0 during the last second.
            TimerText.text = ((int)Timer).ToString();
            Timer -= Time.deltaTime;
            // When the time runs out the markers and timer text go fully transparent, PointCheck
            // restyles the button from the new balance, and presses are accepted again.
            if(Timer <= 0)
            {
                ArfaOff();
                TimerText.color = new Color(0f, 0f, 0f, 0f);
                PointCheck();
                HintOnFlg = false;
            }
        }
    }
    /// <summary>
    /// Makes the markers visible by setting alpha to 1: the player marker and its label background
    /// in red and the key label background in white. The enemy marker is shown only when the stage
    /// has an enemy, and the key marker only while MasterData.Key is false.
    /// </summary>
    public void ArfaOn()
    {
        PlayerImage.color = new Color(1f,0f,0f,1f);
        PlayerTextMakerImage.color = new Color(1f, 0f, 0f, 1f);
        PlayerText.color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f);

        KeyTextMakerImage.color = new Color(1f, 1f, 1f, 1f);
        KeyText.color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f);
        if (MasterData.Enemy)
        {
            EnemyImage.color = new Color(1f, 0f, 0f, 1f);
            EnemyTextMakerImage.color = new Color(1f, 0f, 0f, 1f);
            EnemyText.color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f);
        }
        if (!MasterData.Key)
        {
            KeyImage.color = new Color(1f, 1f, 1f, 1f);
        }
    }
    /// <summary>
    /// Mirrors ArfaOn with alpha 0 under the same enemy and key conditions, hiding what it showed.
    /// </summary>
    void ArfaOff()
    {
        PlayerImage.color = new Color(1f, 0f, 0f, 0f);
        PlayerTextMakerImage.color = new Color(1f, 0f, 0f, 0f);
        PlayerText.color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f);

        KeyTextMakerImage.color = new Color(1f, 1f, 1f, 0f);
        KeyText.color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f);
        if (MasterData.Enemy)
        {
            EnemyImage.color = new Color(1f, 1f, 1f, 0f);
            EnemyTextMakerImage.color = new Color(1f, 1f, 1f, 0f);
            EnemyText.color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f);
        }
        if (!MasterData.Key)
        {
            KeyImage.color = new Color(1f, 1f, 1f, 0f);
        }
    }

    //ポイントがあるかのチェック　なかったらビデオ再生テキスト
    public void PointCheck()
    {
        // With at least one point the cost text and coin are shown and the reward icon hidden. At
        // zero or below it is the reverse, and ReWordFlg is set so the next press opens a rewarded
        // ad.
        if(MasterData.HintPoint > 0)
        {
            HintText.color = new Color(0.78431374f, 0.19607843f, 0.19607843f, 1);
            HintImage .color = new Color(1f, 1f, 1f, 1);
            PointDownText1.color = new Color(0.78431374f, 0.19607843f, 0.19607843f, 1);
            CoinImage.color = new Color(1f, 1f, 1f, 1);
            PointDownText2.color = new Color(0.78431374f, 0.19607843f, 0.19607843f, 1);
            ReWordImage.color = new Color(0.78431374f, 0.19607843f, 0.19607843f,0);
        }
        else
        {
            ReWordFlg = true;
            HintText.color = new Color(0.78431374f, 0.19607843f, 0.19607843f, 1);
            HintImage.color = new Color(1f, 1f, 1f, 1);
            PointDownText1.color = new Color(0.78431374f, 0.19607843f, 0.19607843f, 0);
            CoinImage.color = new Color(1f, 1f, 1f, 0);
            PointDownText2.color = new Color(0.78431374f, 0.19607843f, 0.19607843f, 0);
            ReWordImage.color = new Color(0.78431374f, 0.19607843f, 0.19607843f, 1);
        }
        
    }
    //ボタン非表示
    public void HintBottonOff()
    {
        // Hides every part of the button face and shows the countdown text in its place.
        HintText.color = new Color(0.78431374f, 0.19607843f, 0.19607843f, 0);
        HintImage.color = new Color(1f, 1f, 1f, 0);
        PointDownText1.color = new Color(0.78431374f, 0.19607843f, 0.19607843f, 0);
        CoinImage.color = new Color(1f, 1f, 1f, 0);
        PointDownText2.color = new Color(0.78431374f, 0.19607843f, 0.19607843f, 0);
        ReWordImage.color = new Color(0.78431374f, 0.19607843f, 0.19607843f, 0);
        TimerText.color = new Color(0.78431374f, 0.19607843f, 0.19607843f, 1);
    }
}

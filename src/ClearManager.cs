/*
 * Runs the stage-clear screen. PanelOpen grades the finished run by its foot count and saves any
 * better star rating and the highest cleared stage to PlayerPrefs. It then starts one of two timed
 * coroutines: Star() for a normal clear or MissionClear() for a mission clear. Each fades the
 * parent, removes the compass and key objects, then scales UI in step by step. Both read
 * PoolStarLevel, the rating saved before this run, so LoadStarLevel must run first. Small stars
 * show that old rating and big stars only the newly earned ones. A mission clear that lifts a one-
 * or two-star rating to three adds hint points through BonusPanelOn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

public class ClearManager : MonoBehaviour
{
    public TextRotateScale Text1;
    public TextRotateScale Text2;
    public TextRotateScale Text3;
    public TextRotateScale Text4;
    public TextRotateScale Text5;
    public GameObject MainPanel;
    public GameObject PointImage;

    public TextMeshProUGUI HintPointText;
    public GameObject StageText;
    public GameObject StageNumber;
    public TextMeshProUGUI StageNumberText;
    public TextMeshProUGUI MissionText;

    public GameObject BonusText;
    public GameObject RetryButton;
    public GameObject NextButton;
    public Image Arrow;
    public GameObject MenuButton;
    public GameObject SocialButton;

    public GameObject MapPanel;
    public GameObject Compasse;
    public GameObject CompasseImage;
    public GameObject KeyImage;
    public Image BigStarImage1;
    public Image BigStarImage2;
    public Image BigStarImage3;
    public Image NoStar1;
    public Image NoStar2;
    public Image NoStar3;
    public Image Star1;
    public Image Star2;
    public Image Star3;
    /// <summary>
    /// Star rating this stage had before the current run, copied by LoadStarLevel before the saved
    /// value is raised; the coroutines compare it with MissionClearLevel to tell old stars from new
    /// ones.
    /// </summary>
    public int PoolStarLevel;

    public TextMeshProUGUI StepCount;
    public TextMeshProUGUI Srash;
    public TextMeshProUGUI FootMax;

    public GameObject Map;

    public Image Step;

    public int StarLevel;
    public GameObject _parent;
    public GameObject TitleCamera;

    /// <summary>
    /// When true at the end of MissionClear, BonusPanelOn is started; the three-star upgrade
    /// branches in both coroutines set it.
    /// </summary>
    public bool BonusOn = false;
    public TextMeshProUGUI ClearHintPointText;

    public void PanelOpen()
    {
        // Both texts are written before grading, so the hint text shows the count from before any
        // bonus is added.
        StageNumberText.text = MasterData.Level.ToString();
        ClearHintPointText.text = MasterData.HintPoint.ToString();

        // Grades the run from 1 to 4, and the first threshold that FootCount exceeds decides. With
        // FootLevel1 = 30, FootLevel2 = 20, FootLevel3 = 10 and FootCount = 15, the first two
        // tests fail and the third passes, giving 2. The tests are strict, so FootCount = 20 also
        // gives 2 with those numbers.
        if(MasterData.FootCount > MasterData.FootLevel1)
        {
            MasterData.MissionClearLevel = 4;
        }
        else if(MasterData.FootCount > MasterData.FootLevel2)
        {
            MasterData.MissionClearLevel = 3;
        }
        else if(MasterData.FootCount > MasterData.FootLevel3)
        {
            MasterData.MissionClearLevel = 2;
        }
        else
        {
            MasterData.MissionClearLevel = 1;
        }

        // Must run before either coroutine starts, because it fills PoolStarLevel, which they
        // read.
        LoadStarLevel();

        if (!MasterData.MissionFlg)
        {
            StartCoroutine(Star());
        }
        else
        {
            StartCoroutine(MissionClear());
        }
        
    }

    /// <summary>
    /// Keeps a best-so-far rating per stage: grade 1 stores three stars, grade 2 two, grade 3 one
    /// and grade 4 none. An entry is only ever raised, never lowered. StarLevel is indexed by Level
    /// - 1, so Level is 1-based and must fall within the array. The whole array is written under
    /// "MazeStarLevel" only when an entry changes.
    /// </summary>
    void LoadStarLevel()
    {
        // Taken before the switch so the old rating survives the update; for example, a stage
        // saved at 1 star and cleared with grade 1 leaves PoolStarLevel at 1 and the entry at 3.
        PoolStarLevel = MasterData.StarLevel[MasterData.Level - 1];

        switch (MasterData.MissionClearLevel)
        {
            case 1:
                {
                    if (MasterData.StarLevel[MasterData.Level - 1] < 3)
                    {
                        MasterData.StarLevel[MasterData.Level - 1] = 3;
                        PlayerPrefsX.SetIntArray("MazeStarLevel", MasterData.StarLevel);
                    }
                    break;
                }
            case 2:
                {
                    if (MasterData.StarLevel[MasterData.Level - 1] < 2)
                    {
                        MasterData.StarLevel[MasterData.Level - 1] = 2;
                        PlayerPrefsX.SetIntArray("MazeStarLevel", MasterData.StarLevel);
                    }
                    break;
                }
            case 3:
                {
                    if (MasterData.StarLevel[MasterData.Level - 1] < 1)
                    {
                        MasterData.StarLevel[MasterData.Level - 1] = 1;
                        PlayerPrefsX.SetIntArray("MazeStarLevel", MasterData.StarLevel);
                    }
                    break;
                }
            // Grade 4 earns no stars, so nothing is stored.
            case 4:
                {
                    break;
                }
        }

        // ClearLevel holds the highest stage cleared; replaying an earlier stage leaves it and its
        // saved value unchanged.
        if (MasterData.ClearLevel < MasterData.Level)
        {
            MasterData.ClearLevel = MasterData.Level;
            PlayerPrefs.SetInt("MazeClearLevel", MasterData.ClearLevel);
        }
    }

    /// <summary>
    /// Normal clear sequence driven by fixed waits; the buttons grow in roughly 6.4 to 6.6 seconds
    /// after it starts, depending on how many big stars play.
    /// </summary>
    IEnumerator Star()
    {
        yield return new WaitForSeconds(0.5f);
        // The parent is looked up here, so this object must sit under a parent that carries a
        // FadeScript.
        _parent = gameObject.transform.parent.gameObject;
        _parent.GetComponent<FadeScript>().StartCor();

        yield return new WaitForSeconds(2.0f);
        // A zero duration snaps the main panel to zero scale at once.
        MainPanel.transform.DOScale(new Vector3(0, 0, 0), 0.0f);
        // Destroyed rather than hidden, so these objects do not return on this screen.
        Destroy(Compasse);
        Destroy(CompasseImage);
        Destroy(KeyImage);

        yield return new WaitForSeconds(1);
        TitleCamera.SetActive(true);
        _parent.GetComponent<FadeScript>().AlfaZero();

        StageText.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        StageNumber.transform.DOScale(new Vector3(1, 1, 1), 0.2f);

        yield return new WaitForSeconds(1);
        // The five TextRotateScale texts start their motion 0.1 s apart.
        Text1.TextMoveStart();
        yield return new WaitForSeconds(0.1f);
        Text2.TextMoveStart();
        yield return new WaitForSeconds(0.1f);
        Text3.TextMoveStart();
        yield return new WaitForSeconds(0.1f);
        Text4.TextMoveStart();
        yield return new WaitForSeconds(0.1f);
        Text5.TextMoveStart();
        yield return new WaitForSeconds(0.5f);

        // The small star row shows the rating saved before this run: PoolStarLevel filled stars
        // and empty ones for the rest. A value outside 0 to 3 shows nothing.
        switch (PoolStarLevel)
        { 
            case 0:
                NoStar1.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                NoStar2.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                NoStar3.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                break;
            case 1:
                Star1.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                NoStar2.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                NoStar3.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                break;
            case 2:
                Star1.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                Star2.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                NoStar3.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                break;
            case 3:
                Star1.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                Star2.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                Star3.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(0.5f);

        // Big star k appears only when newly earned, that is when the old rating is below k and k
        // is at most the new star count (grade 1 gives 3, grade 2 gives 2, grade 3 gives 1). For
        // grade 2 over a 0-star save, big stars 1 and 2 play 0.1 s apart. Grade 4, or a grade no
        // better than the old rating, shows none. Each star is made fully opaque before it scales
        // in with an overshoot.
        if(MasterData.MissionClearLevel == 1 && PoolStarLevel == 0)
        {
            BigStarImage1.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage1.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);

            yield return new WaitForSeconds(0.1f);
            BigStarImage2.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage2.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);

            yield return new WaitForSeconds(0.1f);
            BigStarImage3.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage3.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
        }
        // Lifting a one-star rating to three also sets BonusOn.
        if (MasterData.MissionClearLevel == 1 && PoolStarLevel == 1 )
        {
            BigStarImage2.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage2.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);

            yield return new WaitForSeconds(0.1f);
            BigStarImage3.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage3.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
            BonusOn = true;
        }
        if (MasterData.MissionClearLevel == 1 && PoolStarLevel == 2)
        {
            BigStarImage3.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage3.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
        }



        if (MasterData.MissionClearLevel == 2 && PoolStarLevel == 0)
        {
            BigStarImage1.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage1.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);

            yield return new WaitForSeconds(0.1f);
            BigStarImage2.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage2.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
        }
        if (MasterData.MissionClearLevel == 2 && PoolStarLevel == 1)
        {
            BigStarImage2.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage2.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
        }

        if (MasterData.MissionClearLevel == 3 && PoolStarLevel == 0)
        {
            BigStarImage1.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage1.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
        }

        yield return new WaitForSeconds(0.5f);
        AdmobScript.bannerView.Show();

        // On stage 30 the Next button is disabled and its arrow is left at alpha 100/255; on every
        // other stage the arrow's FlashingImage is enabled.
        if (MasterData.Level == 30)
        {
            Arrow.color = new Color(1f, 1f, 1f, 100.0f / 255.0f);
            NextButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            Arrow.GetComponent<FlashingImage>().enabled = true;
        }
        // ClearMap squashes each button to zero height at Start; SizeUp grows it back to full size
        // over 0.1 s with an overshoot.
        RetryButton.GetComponent<ClearMap>().SizeUp();
        NextButton.GetComponent<ClearMap>().SizeUp();
        MenuButton.GetComponent<ClearMap>().SizeUp();
    }

    /// <summary>
    /// Mission variant of the sequence. It uses the same fade and panel swap, then shows the
    /// mission text, hint point image and step counter, and runs the step count-up before any
    /// stars. It has no banner step, and only Retry and Menu are grown back, so Next does not
    /// appear.
    /// </summary>
    IEnumerator MissionClear()
    {
        yield return new WaitForSeconds(0.5f);
        _parent = this.gameObject.transform.parent.gameObject;
        _parent.GetComponent<FadeScript>().StartCor();

        yield return new WaitForSeconds(2.0f);
        MainPanel.transform.DOScale(new Vector3(0, 0, 0), 0.0f);
        Destroy(Compasse);
        Destroy(CompasseImage);
        Destroy(KeyImage);

        yield return new WaitForSeconds(1);
        TitleCamera.SetActive(true);
        _parent.GetComponent<FadeScript>().AlfaZero();

        StageText.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        StageNumber.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        MissionText.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        PointImage.transform.DOScale(new Vector3(1, 1, 1), 0.2f);

        yield return new WaitForSeconds(1);
        StepCount.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        Srash.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        FootMax.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        yield return new WaitForSeconds(0.5f);

        // Starts the StepCount component on the StepCount text; 1.5 s is left for it before the
        // stars.
        StepCount.GetComponent<StepCount>().CountUp();

        yield return new WaitForSeconds(1.5f);
        // Grade 3 skips the small star row, and with no case 0, a stage with no saved stars shows
        // no small stars either.
        if (MasterData.MissionClearLevel != 3)
        {
            switch (PoolStarLevel)
            {
                case 1:
                    Star1.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                    NoStar2.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                    NoStar3.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                    break;
                case 2:
                    Star1.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                    Star2.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                    NoStar3.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                    break;
                case 3:
                    Star1.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                    Star2.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                    Star3.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
                    break;
                default:
                    break;
            }
        }
        yield return new WaitForSeconds(0.5f);
        
        // Only upgrades from a 1- or 2-star rating animate big stars here. Lifting one or two
        // stars to three sets BonusOn, while grade 2 over one star only adds big star 2.
        if(MasterData.MissionClearLevel == 1 && PoolStarLevel == 1)
        {
            BigStarImage2.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage2.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);

            yield return new WaitForSeconds(0.1f);
            BigStarImage3.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage3.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);

            BonusOn = true;
        }
        if (MasterData.MissionClearLevel == 2 && PoolStarLevel == 1)
        {
            BigStarImage2.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage2.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
        }
        if (MasterData.MissionClearLevel == 1 && PoolStarLevel == 2)
        {
            BigStarImage3.color = new Color(1f, 1f, 1f, 1f);
            BigStarImage3.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);

            BonusOn = true;
        }

        // Grade 3 waits nine 0.1 s steps, 0.9 s in all, before the buttons grow.
        if (MasterData.MissionClearLevel == 3)
        {
            yield return new WaitForSeconds(0.1f);
            yield return new WaitForSeconds(0.1f);
            yield return new WaitForSeconds(0.1f);
            yield return new WaitForSeconds(0.1f);
            yield return new WaitForSeconds(0.1f);
            yield return new WaitForSeconds(0.1f);
            yield return new WaitForSeconds(0.1f);
            yield return new WaitForSeconds(0.1f);
            yield return new WaitForSeconds(0.1f);
        }

        // BonusPanelOn runs as a separate coroutine, so the buttons below grow without waiting for
        // the bonus animation.
        if (BonusOn)
        {
            StartCoroutine(BonusPanelOn());
        }

        RetryButton.GetComponent<ClearMap>().SizeUp();
        MenuButton.GetComponent<ClearMap>().SizeUp();
    }

    /// <summary>
    /// Adds 3 hint points and saves them under "MazeHintPoint" before any animation plays. After
    /// 0.5 s, the CoinUpCount on HintPointText's object counts from its cached value to the new
    /// total, for example 5 to 8. After 1.5 s more, the bonus text is flattened to zero height.
    /// </summary>
    IEnumerator BonusPanelOn()
    {
        MasterData.HintPoint += 3; 
        PlayerPrefs.SetInt("MazeHintPoint", MasterData.HintPoint);
        BonusText.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);

        yield return new WaitForSeconds(0.5f);
        HintPointText.GetComponent<CoinUpCount>().CountUp();

        yield return new WaitForSeconds(1.5f);
        BonusText.transform.DOScale(new Vector3(1, 0, 1), 0.3f);
    }
}

/*
 * Keeps a reward button on a one-hour cooldown, storing the last claim in PlayerPrefs under
 * MazeLastTime as a DateTime binary string. Start reads that time and disables the button when
 * under an hour has passed. NextSet saves the current time and disables the button at once.
 * TimeNow only logs LastTime and its round trip through the stored string form.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ResumeTime : MonoBehaviour
{
    public DateTime LastTime;
    public DateTime NowTime;
    public double Diff;
    private Button _Button;
    // Start is called before the first frame update
    void Start()
    {
        GameObject ReWardButton;
        ReWardButton = GameObject.Find("ReWardButton");
        _Button = ReWardButton.GetComponent<Button>();

        // First run stores a time an hour back, so the button stays enabled until a claim.
        if (!PlayerPrefs.HasKey("MazeLastTime"))
        {
            PlayerPrefs.SetString("MazeLastTime", System.DateTime.Now.AddHours(-1).ToBinary().ToString());
        }
        else
        {
            NowTime = System.DateTime.Now;
            string LastTimeString = PlayerPrefs.GetString("MazeLastTime", NowTime.ToBinary().ToString());
            LastTime = System.DateTime.FromBinary(System.Convert.ToInt64(LastTimeString));
            // TotalHours is fractional, so a claim 45 minutes ago gives 0.75 and keeps the button
            // off.
            Diff = (NowTime - LastTime).TotalHours;
            if(Diff < 1)//何時間か
            {
                _Button.interactable = false;
            }
        }
    }

    public void NextSet()
    {
        SetTime();
        _Button.interactable = false;
    }

    public void TimeNow()
    {
        Debug.Log(LastTime);

        //DateTimeを文字列に変換
        string LastTimeString = LastTime.ToBinary().ToString();
        Debug.Log(LastTimeString);
        DateTime RestoredTime = System.DateTime.FromBinary(System.Convert.ToInt64(LastTimeString));
        Debug.Log(RestoredTime);
    }

    private void SetTime()
    {
        NowTime = System.DateTime.Now;
        // Overwriting the stored time restarts the hour that the next Start measures.
        PlayerPrefs.SetString("MazeLastTime", NowTime.ToBinary().ToString());
    }
}

using UnityEngine;
using UnityEngine.UI;
using static GameSceneUpdateConstData;
using static OtherGameConstDataManager;

public class GameSceneTimer : MonoBehaviour
{
    public Text timerTxt;

    private int minute;
    private int seconds;
    private string minuteInfo;
    private string secondsInfo;
    private void OnEnable()
    {
        UpdateTimerTxt();
    }

    // Update is called once per frame
    void Update()
    {
        // startTimer keeps the repeating tick from being scheduled more than once while enabled.
        if (GameData.startGameIs && GameData.startTimer == false)
        {
            GameData.startTimer = true;
            // A zero delay means the first decrement happens immediately, not after one second.
            InvokeRepeating("UpdateTime", 0f, 1f);
        }
    }


    #region 游戏倒计时
    private void UpdateTime()
    {
        if (GameData.everyGameTime > 0 && GameData.overGameIs == false)
        {
            GameData.everyGameTime--;

            UpdateTimerTxt();
        }
    }
    #endregion

    #region 更新倒计时内容
    private void UpdateTimerTxt()
    {
        // For example, 125 seconds gives minute 2 and seconds 5, shown as "02:05". Minutes over 99
        // show three digits.
        minute = GameData.everyGameTime / 60;
        seconds = GameData.everyGameTime - minute * 60;

      
        if (minute > 9)
        {
            minuteInfo = minute + "";
        }
        else
        {
            minuteInfo = "0" + minute;
        }
        
        if (seconds > 9)
        {
            secondsInfo = seconds + "";
        }
        else
        {
            secondsInfo = "0" + seconds;
        }

        timerTxt.text = minuteInfo + ":" + secondsInfo;
        GameData.overTime = timerTxt.text;
        //游戏时间结束，游戏结束 
        if (GameData.everyGameTime <= 0)
        {
            GameData.GetResults();
        }
    }
    #endregion


    private void OnDisable()
    {
        CancelInvoke("UpdateTime");
        // Cleared with the tick, so Update schedules it again when the panel is shown again.
        GameData.startTimer = false;
    }
}

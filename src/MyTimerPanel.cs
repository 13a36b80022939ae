/*
 * Drives the in-game title text. It registers SettingTitleTxtState with DelegateMgr so other code
 * can show, schedule or hide tips, and uses Unity's Invoke to redisplay or hide the title after a
 * delay. GameData.curGameTipInfoIndex selects the tip and is advanced here as steps run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyTimerPanel : MonoBehaviour
{
    public Text titleTxt;           //标题文本
    public Button backChessBtn;     //回退按钮
    private void OnEnable()
    {
        //注册事件
        OnRegisteredEvents();

        // With index 0, tip 0 shows now and the index becomes 1, so the refresh scheduled for 3 s
        // later shows tip 1.
        if (GameData.curGameTipInfoIndex==0)
        {
            SettingTitleTxtState(3);
            GameData.curGameTipInfoIndex =1;
        }
        AccountData.closePanels.Add(this.gameObject);
    }
    private void Start()
    {
        //添加按钮点击事件
        this.AddOnClickListenerEvents();
    }
    //添加按钮点击事件
    private void AddOnClickListenerEvents()
    {
        this.backChessBtn.onClick.AddListener(() =>
        {
            GameData.BackLastGameResult();//回退棋盘
        });
    }
    //注册事件
    private void OnRegisteredEvents()
    {
        // Subscribes only when no handler is set, so a second panel does not add its own while one
        // is registered.
        if (Singleton<DelegateMgr>.Instance.settingTitleTxtInfo == null)
        {
            Singleton<DelegateMgr>.Instance.settingTitleTxtInfo += SettingTitleTxtState;
        }
    }


    //显示标题文本
    private void SettingTitleTxtInfo()
    {
        //显示当前模式
        if (GameData.curGameTipInfoIndex==8)//重力模式就显示重力个数
        {
            titleTxt.text = GameData.GetCurGameTipInfo(GameData.curGameTipInfoIndex) + GameData.GetGameSceneItemsNums();
            GameData.overGameTitle= GameData.GetCurGameTipInfo(GameData.curGameTipInfoIndex) + GameData.GetGameSceneItemsNums();
        }
        else
        {
            titleTxt.text = GameData.GetCurGameTipInfo(GameData.curGameTipInfoIndex);
            GameData.overGameTitle = GameData.GetCurGameTipInfo(GameData.curGameTipInfoIndex);
        }
    }

    //设置文本显示状态
    private void SettingTitleTxtState(float timeInvoke = 0, bool closeIs = false)
    {
        SettingTitleTxtInfo();
        // Both pending calls are cancelled first so only the latest schedule runs. Invoke finds
        // methods by name string, so renaming them breaks the scheduling.
        this.CancelInvoke("HideGameTipInfo");
        this.CancelInvoke("SettingTitleTxtInfo");
        if (closeIs)
        {
            // Index 2 moves to 3 and shows after a fixed 3 s, ignoring timeInvoke; any other index
            // is hidden after timeInvoke.
            if (GameData.curGameTipInfoIndex == 2)    //为第一次达到三个一样时 就是重力模式启动时
            {
                GameData.curGameTipInfoIndex = 3;
                Invoke("SettingTitleTxtInfo", 3);        //显示   重力   模式标题
            }
            else
            {
                Invoke("HideGameTipInfo", timeInvoke);
            }
        }
        else
        {
            if (timeInvoke != 0)
                Invoke("SettingTitleTxtInfo", timeInvoke);
            else
                return;
        }
    }

    //隐藏游戏提示信息
    private void HideGameTipInfo()
    {
        // When firstSuccessHide is 1, index 6 is shown through the registered handler with (3,
        // true), which hides it 3 s later. firstSuccessHide then becomes 2, so this happens once.
        GameData.curGameTipInfoIndex = -1;
        SettingTitleTxtInfo();
        if (GameData.firstSuccessHide == 1)
        {
            GameData.firstSuccessHide = 2;
            GameData.curGameTipInfoIndex = 6;
            if (Singleton<DelegateMgr>.Instance.settingTitleTxtInfo != null)
                Singleton<DelegateMgr>.Instance.settingTitleTxtInfo(3, true);
        }
    }
    private void OnDisable()
    {
        AccountData.closePanels.Remove(this.gameObject);
    }
    private void OnDestroy()
    {
        // Released at destroy, so a panel made later can register its own handler.
        Singleton<DelegateMgr>.Instance.settingTitleTxtInfo -= SettingTitleTxtState;
    }
}

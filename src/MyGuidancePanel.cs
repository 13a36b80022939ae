/*
 * Pages through four tutorial entries, indices 0 to guidanceMaxIndex, showing one video object and
 * its matching progress icon at a time. OnEnable registers the panel in AccountData.closePanels,
 * sends true to the top tip delegate and resets to page 0; OnDisable sends false and unregisters.
 * The left and right buttons step the index within range and redraw through SettingGuidanceState.
 * The close and start buttons leave for the hall panel or the game.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyGuidancePanel : MonoBehaviour
{
    public Button closeBtn;     // 关闭界面的按钮
    public Button leftBtn;      // 左选择按钮
    public Button rightBtn;     // 右选择切换按钮
    public Button startBtn;     // 开始游戏按钮

    /// <summary>
    /// Both arrays are indexed up to this value, so each needs at least four entries, and the show
    /// steps do not skip null slots.
    /// </summary>
    private int guidanceMaxIndex = 3;    // 引导的最大索引数量
    public GameObject[] allGuidances;   // 引导教程的具体介绍视频

    private int curGuidanceIndex = 0;   // 当前展示的引导教程的视频索引

    public GameObject[] allProgressIcons;   // 每个视频对应的进度图标

    private void OnEnable()
    {
        // 把这个放到管理类中
        AccountData.closePanels.Add(this.gameObject);

        // 关闭顶部的气泡提示
        Singleton<DelegateMgr>.Instance.settingMenuTopYinDaoTipState?.Invoke(true);

        // 显示引导教程
        curGuidanceIndex = 0;   // 默认显示第0个引导教程
        SettingGuidanceState(curGuidanceIndex);
    }

    private void Start()
    {
        // 添加事件
        AddOnClickListeners();
    }

    // 添加事件
    private void AddOnClickListeners()
    {
        // 关闭按钮的事件绑定
        closeBtn.onClick.AddListener(() =>
        {
            // 当前界面关闭之后，显示默认界面
            AccountData.OpenHallPanel();

            // 关闭当前界面
            Singleton<UIPanelMgr>.Instance.CloseUI(this.gameObject);

            // 播放特殊音效
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });

        // 上一个视频切换按钮
        leftBtn.onClick.AddListener(() =>
        {
            // A click at page 0 does nothing, not even the sound; the right button likewise stops
            // at guidanceMaxIndex.
            if (curGuidanceIndex - 1 >= 0)
            {
                curGuidanceIndex -= 1;
                SettingGuidanceState(curGuidanceIndex);

                // 播放特殊音效
                Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
            }
        });

        //下一个视频切换按钮
        rightBtn.onClick.AddListener(() =>
        {
            if (curGuidanceIndex + 1 <= guidanceMaxIndex)
            {
                curGuidanceIndex += 1;
                SettingGuidanceState(curGuidanceIndex);

                // 播放特殊音效
                Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
            }
        });

        // 开始游戏按钮
        startBtn.onClick.AddListener(() =>
        {
            // 关闭该界面
            Singleton<UIPanelMgr>.Instance.CloseUI(this.gameObject);
            // 进入游戏
            AccountData.StartGame();

            // 播放特殊音效
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });
    }


    /// <summary>
    /// 设置具体的引导
    /// </summary>
    /// <param name="showIndex"></param>
    private void SettingGuidanceState(int showIndex = -1)
    {
        // 第一步：关闭所有的教程视频
        for (int i = 0; i < allGuidances.Length; i++)
        {
            if (allGuidances[i] != null)
            {
                allGuidances[i].SetActive(false);
            }
        }

        // 第二步：显示对应索引的教程视频

        if (showIndex >= 0 && showIndex <= guidanceMaxIndex)
        {
            allGuidances[showIndex].SetActive(true);
        }

        // Called with the same index so the video, progress icon and buttons stay in step; with
        // the default -1 everything is hidden and the buttons keep their last state.
        UpdateProgress(showIndex);
    }

    /// <summary>
    /// 设置进度图标的状态，并且设置按钮状态
    /// </summary>
    /// <param name="showIndex"></param>
    private void UpdateProgress(int showIndex = -1)
    {
        // 第一步：关闭所有的进度图标
        for (int i = 0; i < allProgressIcons.Length; i++)
        {
            if (allProgressIcons[i] != null)
            {
                allProgressIcons[i].SetActive(false);
            }
        }

        // 第二步：显示对应的进度图标 
        if (showIndex >= 0 && showIndex <= guidanceMaxIndex)
        {
            // Button states follow the page: at 3 the start button shows and the right one hides,
            // at 0 the left one hides, and e.g. page 1 shows left and right only.
            allProgressIcons[showIndex].SetActive(true);
            // 同步切换按钮状态
            startBtn.gameObject.SetActive(showIndex == guidanceMaxIndex);
            rightBtn.gameObject.SetActive(!(showIndex == guidanceMaxIndex));
            leftBtn.gameObject.SetActive(!(showIndex == 0));
        }
    }

    private void OnDisable()
    {
        // 还原默认状态
        if (startBtn != null)
        {
            // Leaves the start button hidden for the next opening, which resets to page 0.
            startBtn.gameObject.SetActive(false);
        }

        // 打开顶部的气泡提示
        Singleton<DelegateMgr>.Instance.settingMenuTopYinDaoTipState?.Invoke(false);

        // 把这个放到管理类中
        AccountData.closePanels.Remove(this.gameObject);
    }
}

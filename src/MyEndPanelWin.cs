/*
 * Shows the win panel. On each enable it dims the menu through DelegateMgr, copies the title and
 * time from GameData, closes the timer panel and stops background music, then plays the win sound.
 * It then scores and saves the three map achievements before moving the saved map index and life
 * value. ShowCurrentMapInfo compares the current map's limits from MyTable_MapInfo with the run's
 * results in GameData. The back button undoes the dimming and loads the hall scene, and OnDisable
 * turns music back on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MyEndPanelWin : MonoBehaviour
{
    public Button backBtn;          // 返回按钮
    public Text overGameTitleTxt;   // 结束界面的标题
    public Text timerTxt;           // 游戏时间

    /// <summary>
    /// Needs three entries, one per achievement, each with a "starIcon/star" child and a "TipTxt"
    /// child holding a Text; a missing child makes Find return null and the lookups below throw.
    /// </summary>
    public GameObject[] allAchieveInfoParnet;   // 所有的成就信息

    private Color achieveTxtColor_0 = new Color(179.0f / 255.0f, 179.0f / 255.0f, 179.0f / 255.0f); // 成就完成状态下的文本颜色
    private Color achieveTxtColor_1 = new Color(242.0f / 255.0f, 210.0f / 255.0f, 84.0f / 255.0f); // 成就未完成状态下的文本颜色

    /// <summary>
    /// ShowCurrentMapInfo must run before ChangeCurMapIndex below, since it reads GetCurMapIndex
    /// for both the table row and the PlayerPrefs keys; swapping them would score and save against
    /// the new index.
    /// </summary>
    private void OnEnable()
    {
        // 打开管理类埋单
        Singleton<DelegateMgr>.Instance.settingMenuShadowState?.Invoke(true);

        // 更新对应的数据
        overGameTitleTxt.text = GameData.overGameTitle;
        timerTxt.text = GameData.overTime;

        // 关闭计时器
        Singleton<UIPanelMgr>.Instance.CloseUI("TimerPanel");

        // 关闭背景音乐
        BgMuSicManager.OpenBgMusic(false);

        // 播放相关的音效
        Singleton<SoundMgr>.Instance.PlaySoundEffect("OverWin");

        // 显示相关的信息
        ShowCurrentMapInfo();

        // 切换回第1关
        GameSaveData.ChangeCurMapIndex(1, false);

        // 更新生命值
        GameSaveData.UpdateCurLifeValue(1);
    }

    /// <summary>
    /// Start runs once per object, so the click listener is not added again each time OnEnable
    /// shows the panel.
    /// </summary>
    private void Start()
    {
        // 添加事件
        AddOnClickListeners();
    }

    // 添加事件
    private void AddOnClickListeners()
    {
        backBtn.onClick.AddListener(() =>
        {
            // 打开管理类埋单
            Singleton<DelegateMgr>.Instance.settingMenuShadowState?.Invoke(false);

            // 关闭该界面
            Singleton<UIPanelMgr>.Instance.CloseUI(this.gameObject);

            // 返回主场景
            Singleton<SceneMgr>.Instance.ChangeScene(AllGameSceneNameManager.hallScene);
        });
    }

    /// <summary>
    /// 显示成就相关的信息
    /// </summary>
    private void ShowCurrentMapInfo()
    {
        // 第一步：获取各个成就信息
        int curMapIndex = GameSaveData.GetCurMapIndex;
        MyTable_MapInfo.Data curMapInfo = MyTable_MapInfo.mapInfo[curMapIndex];

        float surplusTime = curMapInfo.surplusTime;
        int doubleHitTimes = curMapInfo.doubleHitTimes;

        // 0 selects the Chinese texts; any other value falls back to the English ones.
        int curLanguageIndex = GameSaveData.GetCurLanguageIndex;

        // 第二步：根据信息更新相关的状态信息
        // 1. 探险成功，但没有损耗
        GameObject darkStarIcon_0 = allAchieveInfoParnet[0].transform.Find("starIcon").Find("star").gameObject;
        Text achieveTipTxt_0 = allAchieveInfoParnet[0].transform.Find("TipTxt").GetComponent<Text>();
        // 赋值成就文本
        if (curLanguageIndex == 0)
        {
            // 中文
            achieveTipTxt_0.text = MyTable_MapInfo.mapAchieveInfo_Ch[0];
        }
        else
        {
            // 英文
            achieveTipTxt_0.text = MyTable_MapInfo.mapAchieveInfo_En[0];
        }

        // 激活翻牌数量，完成该成就
        darkStarIcon_0.SetActive(GameData.backChessIs);
        // The star object is active exactly when GameData.backChessIs is true, which is also when
        // the flag below is not saved, so the tip turns gold only when that flag is saved.
        if (darkStarIcon_0.activeSelf == false)
        {
            achieveTipTxt_0.color = achieveTxtColor_1;
        }
        else
        {
            achieveTipTxt_0.color = achieveTxtColor_0;
        }

        // 2. 只需要翻X次牌即可成功
        GameObject darkStarIcon_1 = allAchieveInfoParnet[1].transform.Find("starIcon").Find("star").gameObject;
        Text achieveTipTxt_1 = allAchieveInfoParnet[1].transform.Find("TipTxt").GetComponent<Text>();
        // 赋值成就文本
        if (curLanguageIndex == 0)
        {
            // The first '_' in the table text is replaced by the threshold, e.g. "A_B" with
            // doubleHitTimes 12 becomes "A12B"; the text needs a '_', since IndexOf returns -1
            // otherwise and Remove throws.
            string achieveInfo = MyTable_MapInfo.mapAchieveInfo_Ch[1];

            int blankIndex = achieveInfo.IndexOf('_');
            achieveTipTxt_1.text = achieveInfo.Remove(blankIndex, 1).Insert(blankIndex, doubleHitTimes.ToString());
        }
        else
        {
            string achieveInfo = MyTable_MapInfo.mapAchieveInfo_En[1];

            int blankIndex = achieveInfo.IndexOf('_');
            achieveTipTxt_1.text = achieveInfo.Remove(blankIndex, 1).Insert(blankIndex, doubleHitTimes.ToString());
        }


        // 激活翻牌数量，完成该成就
        darkStarIcon_1.SetActive(GameData.curDoubleHitTimes < doubleHitTimes);
        // Shown while curDoubleHitTimes is below the threshold, the reverse of the save test
        // below.
        if (darkStarIcon_1.activeSelf == false)
        {
            achieveTipTxt_1.color = achieveTxtColor_1;
        }
        else
        {
            achieveTipTxt_1.color = achieveTxtColor_0;
        }

        // 3. 过规定时间内完成游戏
        GameObject darkStarIcon_2 = allAchieveInfoParnet[2].transform.Find("starIcon").Find("star").gameObject;
        Text achieveTipTxt_2 = allAchieveInfoParnet[2].transform.Find("TipTxt").GetComponent<Text>();
        // 赋值成就文本
        if (curLanguageIndex == 0)
        {
            string achieveInfo = MyTable_MapInfo.mapAchieveInfo_Ch[2];

            int blankIndex = achieveInfo.IndexOf('_');
            // The cast binds before the division, so this is whole-number division by 60: a
            // surplusTime of 150.7 becomes 150 and then 2, dropping the remainder.
            achieveTipTxt_2.text = achieveInfo.Remove(blankIndex, 1).Insert(blankIndex, ((int)surplusTime / 60).ToString());
        }
        else
        {
            string achieveInfo = MyTable_MapInfo.mapAchieveInfo_En[2];

            int blankIndex = achieveInfo.IndexOf('_');
            achieveTipTxt_2.text = achieveInfo.Remove(blankIndex, 1).Insert(blankIndex, ((int)surplusTime / 60).ToString());
        }

        // 激活翻牌数量，完成该成就
        darkStarIcon_2.SetActive(!(GameData.everyGameTime >= surplusTime));
        if (darkStarIcon_2.activeSelf == false)
        {
            achieveTipTxt_2.color = achieveTxtColor_1;
        }
        else
        {
            achieveTipTxt_2.color = achieveTxtColor_0;
        }

        // 第三步：保存进度
        if (!GameData.backChessIs) PlayerPrefs.SetInt(DataSaveKeyValues.mapAchieve_0 + GameSaveData.GetCurMapIndex, 1);   // 保存探险成功，但没有损耗的进度

        // Each flag is keyed by its achievement key and the current map index and is only set to 1
        // here, so a later run that misses the condition leaves an earlier flag in place.
        if (GameData.curDoubleHitTimes >= doubleHitTimes) PlayerPrefs.SetInt(DataSaveKeyValues.mapAchieve_1 + GameSaveData.GetCurMapIndex, 1);    // 保存关卡规定次数下完成游戏的进度

        if (GameData.everyGameTime >= surplusTime) PlayerPrefs.SetInt(DataSaveKeyValues.mapAchieve_2 + GameSaveData.GetCurMapIndex, 1);           // 保存规定游戏时间下完成游戏的进度
    }

    private void OnDisable()
    {
        BgMuSicManager.OpenBgMusic(true);
    }
}

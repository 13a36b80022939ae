/*
 * Shows the level select panel: a progress marker for one map, that map's three achievement stars
 * and texts from saved PlayerPrefs flags, a star count, and a blocking shadow over every map still
 * locked. OnEnable dims the menu, registers in AccountData.closePanels and draws the saved current
 * map. The updateProgressShow delegate lets other code redraw for another index while the panel
 * exists. UpdateProgressShow stores the index in mapIndex, which the replay button then starts,
 * and picking an unlocked map saves it as current and returns to the hall panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyMapSelectPanel : MonoBehaviour
{
    public GameObject[] progressIcons;  // 第几关的进度图标
    public GameObject[] allMapIcons;    // 关卡按钮图标

    public GameObject starParent;   // 星星父物体

    public GameObject ReplayBtnShadow;  // 再次挑战按钮的阴影
    public GameObject[] allAchieveInfoParnet;   // 成就相关信息

    /// <summary>
    /// Here the slate colour marks a hidden star and the gold one a shown star, which in
    /// ShowCurrentMapInfo means a saved achievement flag.
    /// </summary>
    private Color achieveTxtColor_0 = new Color(88.0f / 255.0f, 100.0f / 255.0f, 111.0f / 255.0f); // 成就完成状态下的文本颜色
    private Color achieveTxtColor_1 = new Color(242.0f / 255.0f, 210.0f / 255.0f, 84.0f / 255.0f); // 成就未完成状态下的文本颜色

    public Button backBtn;  // 返回按钮
    public Button replayBtn;    // 再次挑战按钮

    /// <summary>
    /// Set only by UpdateProgressShow, so replay starts whichever map was last drawn, which need
    /// not be the saved current map.
    /// </summary>
    private int mapIndex = 0;   // 当前游戏关卡索引

    private void OnEnable()
    {
        // 打开换肤管理类蒙罩
        Singleton<DelegateMgr>.Instance.settingMenuShadowState?.Invoke(true);

        // 把这个放到管理类中
        AccountData.closePanels.Add(this.gameObject);

        // 更新关卡切换进度状态
        UpdateProgressShow(GameSaveData.GetCurMapIndex);

        // 组合
        SettingAllMapState();
    }

    private void Start()
    {
        AddOnClickListenerEvent();  // 添加事件
        // Subscribed in Start and removed in OnDestroy, so the handler stays registered while the
        // panel is hidden.
        OnRegisteredEvents();
    }

    // 注册事件
    private void OnRegisteredEvents()
    {
        // 更新关卡切换进度状态
        Singleton<DelegateMgr>.Instance.updateProgressShow += UpdateProgressShow;
    }

    // 注销事件
    private void OnDestroy()
    {
        Singleton<DelegateMgr>.Instance.updateProgressShow -= UpdateProgressShow;
    }

    // 添加事件
    private void AddOnClickListenerEvent()
    {
        // 返回按钮
        backBtn.onClick.AddListener(() =>
        {
            BackHallPanel();

            // 播放特殊音效
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });

        // 第0关关卡切换按钮
        allMapIcons[0].transform.GetComponent<Button>().onClick.AddListener(() =>
        {
            // Saves the chosen map as current, passing true, and returns to the hall; maps 0 to 2
            // are bound one by one, so allMapIcons needs at least three entries with a Button.
            GameSaveData.ChangeCurMapIndex(0, true);  // 切换关卡为结界1
            BackHallPanel();
        });

        // 第1关关卡切换按钮
        allMapIcons[1].transform.GetComponent<Button>().onClick.AddListener(() =>
        {
            GameSaveData.ChangeCurMapIndex(1, true);  // 切换关卡为结界2
            BackHallPanel();
        });

        // 第2关关卡切换按钮
        allMapIcons[2].transform.GetComponent<Button>().onClick.AddListener(() =>
        {
            GameSaveData.ChangeCurMapIndex(2, true);  // 切换关卡为结界3
            BackHallPanel();
        });

        // 添加挡板事件
        for (int i = 0; i < allMapIcons.Length; i++)
        {
            // Every map's "Shadow" child gets a Button that shows the unlock tip;
            // SettingAllMapState activates the shadow only for locked maps.
            allMapIcons[i].transform.Find("Shadow").GetComponent<Button>().onClick.AddListener(MapUnlockTip);
        }

        // 再次挑战
        replayBtn.onClick.AddListener(() =>
        {
            Singleton<UIPanelMgr>.Instance.CloseUI(this.gameObject);    // 关闭该界面

            // Uses mapIndex from the last UpdateProgressShow call, after this panel has been
            // closed.
            AccountData.StartGame(mapIndex);    // 挑战该关卡
        });
    }

    // 根据相关的参数，更新进度图标的展示效果
    private void UpdateProgressShow(int curProgressIndex = 0)
    {
        // 第一步：关闭所有的进度图标
        for (int i = 0; i < progressIcons.Length; i++)
        {
            // No null check here: every progressIcons entry must be set, and curProgressIndex must
            // lie within the array.
            progressIcons[i].SetActive(false);
        }

        // 第二步：打开对应的进度图标
        progressIcons[curProgressIndex].SetActive(true);

        // 显示相应的信息
        ShowCurrentMapInfo(curProgressIndex);

        // Stored after the redraw and read later by the replay button.
        mapIndex = curProgressIndex;
    }

    /// <summary>
    /// 设置每一个关卡的展示状态
    /// </summary>
    private void SettingAllMapState()
    {
        // A map counts as unlocked when its saved mapState value equals AllMapStateEnum.Open; a
        // missing key reads 0, and map 0 is treated as unlocked regardless.
        for (int i = 0; i < allMapIcons.Length; i++)
        {
            // 是否激活
            bool stateIs = PlayerPrefs.GetInt(DataSaveKeyValues.mapState + i, 0) == (int)AllMapStateEnum.Open;

            // 第一关则必定解锁
            if (i == 0) stateIs = true;

            // 激活之后，移除挡板，否则挡板激活
            allMapIcons[i].transform.Find("Shadow").gameObject.SetActive(!stateIs);
        }
    }

    /// <summary>
    /// 关卡解锁提示
    /// </summary>
    private void MapUnlockTip()
    {
        Singleton<TipsMgr>.Instance.OpenTips(31);
    }

    /// <summary>
    /// 展示当前关卡的信息
    /// </summary>
    /// <param name="curMapIndex"></param>
    private void ShowCurrentMapInfo(int curMapIndex = 0)
    {
        // Counts shown stars, 0 to 3, and drives the star row in the third step.
        int achieveCount = 0;   // 成就数量

        // 第一步：获取各个成就信息
        int curLanguageIndex = GameSaveData.GetCurLanguageIndex;
        MyTable_MapInfo.Data curMapInfo = MyTable_MapInfo.mapInfo[curMapIndex];

        float surplusTime = curMapInfo.surplusTime;
        int doubleHitTimes = curMapInfo.doubleHitTimes;

        // 第二步：根据信息更新相关的状态信息
        // 1. 探险成功，但没有损耗

        GameObject darkStarIcon_0 = allAchieveInfoParnet[0].transform.Find("starIcon").Find("star").gameObject;
        Text achieveTipTxt_0 = allAchieveInfoParnet[0].transform.Find("TipTxt").GetComponent<Text>();
        // The star shows when this achievement's saved flag for the map is non-zero; a missing key
        // defaults to 0, so an unplayed map shows no stars.
        darkStarIcon_0.SetActive(PlayerPrefs.GetInt(DataSaveKeyValues.mapAchieve_0 + curMapIndex, 0) != 0);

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

        achieveTipTxt_0.color = darkStarIcon_0.activeSelf == false ? achieveTxtColor_0 : achieveTxtColor_1;

        // 激活翻牌数量，完成该成就
        if (darkStarIcon_0.activeSelf) achieveCount++;

        // 2. 只需要翻X次牌即可成功
        GameObject darkStarIcon_1 = allAchieveInfoParnet[1].transform.Find("starIcon").Find("star").gameObject;
        Text achieveTipTxt_1 = allAchieveInfoParnet[1].transform.Find("TipTxt").GetComponent<Text>();
        darkStarIcon_1.SetActive(PlayerPrefs.GetInt(DataSaveKeyValues.mapAchieve_1 + curMapIndex, 0) != 0);

        // 赋值成就文本
        if (curLanguageIndex == 0)
        {
            string achieveInfo = MyTable_MapInfo.mapAchieveInfo_Ch[1];

            int blankIndex = achieveInfo.IndexOf('_');
            // Replaces the first '_' with the threshold; the text must contain one, since IndexOf
            // returns -1 otherwise and Remove throws.
            achieveTipTxt_1.text = achieveInfo.Remove(blankIndex, 1).Insert(blankIndex, doubleHitTimes.ToString());
        }
        else
        {
            string achieveInfo = MyTable_MapInfo.mapAchieveInfo_En[1];

            int blankIndex = achieveInfo.IndexOf('_');
            achieveTipTxt_1.text = achieveInfo.Remove(blankIndex, 1).Insert(blankIndex, doubleHitTimes.ToString());
        }

        achieveTipTxt_1.color = darkStarIcon_1.activeSelf == false ? achieveTxtColor_0 : achieveTxtColor_1;

        // 激活翻牌数量，完成该成就
        if (darkStarIcon_1.activeSelf) achieveCount++;

        // 3. 过规定时间内完成游戏
        GameObject darkStarIcon_2 = allAchieveInfoParnet[2].transform.Find("starIcon").Find("star").gameObject;
        Text achieveTipTxt_2 = allAchieveInfoParnet[2].transform.Find("TipTxt").GetComponent<Text>();
        darkStarIcon_2.SetActive(PlayerPrefs.GetInt(DataSaveKeyValues.mapAchieve_2 + curMapIndex, 0) != 0);

        // 赋值成就文本
        if (curLanguageIndex == 0)
        {
            string achieveInfo = MyTable_MapInfo.mapAchieveInfo_Ch[2];

            int blankIndex = achieveInfo.IndexOf('_');
            // Cast first, then integer division by 60: e.g. 150.7 becomes 150, then 2.
            achieveTipTxt_2.text = achieveInfo.Remove(blankIndex, 1).Insert(blankIndex, ((int)surplusTime / 60).ToString());
        }
        else
        {
            string achieveInfo = MyTable_MapInfo.mapAchieveInfo_En[2];

            int blankIndex = achieveInfo.IndexOf('_');
            achieveTipTxt_2.text = achieveInfo.Remove(blankIndex, 1).Insert(blankIndex, ((int)surplusTime / 60).ToString());
        }

        achieveTipTxt_2.color = darkStarIcon_2.activeSelf == false ? achieveTxtColor_0 : achieveTxtColor_1;

        // 激活翻牌数量，完成该成就
        if (darkStarIcon_2.activeSelf) achieveCount++;

        // 第三步：展示相应数量的星星
        List<GameObject> allStarIcon = new List<GameObject>();

        // Expects children Star_0 to Star_2 under starParent, each with a "star" child; all three
        // are hidden before the count is applied.
        for (int i = 0; i < 3; i++)
        {
            GameObject tempStarImg = starParent.transform.Find("Star_" + i).Find("star").gameObject;
            tempStarImg.SetActive(false);
            allStarIcon.Add(tempStarImg);
        }

        Text starNumTxt = starParent.transform.Find("Text").GetComponent<Text>();   // 星星数量属性文本

        // 显示对应数目的星星图标
        for (int i = 0; i < achieveCount; i++)
        {
            // Stars light by count, not by which achievement was earned: flags for achievements 0
            // and 2 give a count of 2, lighting Star_0 and Star_1. The count never exceeds 3, so
            // the index stays in range.
            allStarIcon[i].SetActive(true);
        }
        starNumTxt.text = achieveCount.ToString();  // 显示星星的数目

        // 第四步：设置再次挑战的按钮挡板状态
        // 如果这关已经解锁，则不显示挡板了
        bool stateIs = PlayerPrefs.GetInt(DataSaveKeyValues.mapState + curMapIndex, 0) == (int)AllMapStateEnum.Open;
        // 第一关默认解锁
        if (curMapIndex == 0) stateIs = true;

        // Covers the replay button while the shown map is locked, using the same unlock rule as
        // SettingAllMapState.
        ReplayBtnShadow.SetActive(!stateIs);
    }

    /// <summary>
    /// 返回主界面
    /// </summary>
    private void BackHallPanel()
    {
        // 当前界面关闭之后，显示默认界面
        AccountData.OpenHallPanel();

        // 关闭当前界面
        Singleton<UIPanelMgr>.Instance.CloseUI(this.gameObject);
    }

    /// <summary>
    /// Reverses OnEnable, whichever button closed the panel.
    /// </summary>
    private void OnDisable()
    {
        // 把这个放到管理类中
        AccountData.closePanels.Remove(this.gameObject);

        // 关闭换肤管理类蒙罩
        Singleton<DelegateMgr>.Instance.settingMenuShadowState?.Invoke(false);
    }
}

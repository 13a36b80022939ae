/*
 * Drives the hall's top menu. It subscribes to five DelegateMgr delegates, so other panels can
 * toggle the guidance tip and the screen shadow, and values for lives and stones can be pushed in
 * or a floating stone text spawned. Start subscribes, binds the buttons and then asks GameSaveData
 * to refresh life and stones. OnDestroy unsubscribes, so the handlers stay live while the menu is
 * hidden. The setting, start and map select buttons forward to AccountData.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MyMenuPanel : MonoBehaviour
{
    public GameObject topYinDaoTip; // 顶部的引导气泡
    public GameObject shadow;       // 屏幕挡板

    public Button settingBtn;       // 设置按钮
    public Button selectedMapBtn;   // 选择关卡按钮
    public Button getLifeBtn;       // 获取生命值按钮
    public Button stoneBtn;         // 宝石按钮
    public Button startBtn;         // 开始游戏按钮

    public GameObject[] allLifeValue;   // 所有的生命值图标

    public Text stoneTxt;       // 宝石数量
    public Text stoneTxtNum_2;   // 宝石数量_2

    public Transform stoneTxtAnimPoint; // 宝石文本动画

    private void Start()
    {
        // Subscribing before MyInit means any delegate calls raised by its refresh already reach
        // this panel's handlers.
        OnRegisteredEvents();
        AddOnClickListeners();

        MyInit();   // 其他初始化
    }

    /// <summary>
    /// 其他初始化
    /// </summary>
    private void MyInit()
    {
        // 更新生命值
        GameSaveData.UpdateCurLifeValue();

        // 更新宝石数目
        GameSaveData.UpdateCurStoneNum();
    }

    // 注册事件
    private void OnRegisteredEvents()
    {
        Singleton<DelegateMgr>.Instance.settingMenuTopYinDaoTipState += SettingMenuTopYinDaoTipState;
        Singleton<DelegateMgr>.Instance.settingMenuShadowState += SettingMenuShadowState;
        Singleton<DelegateMgr>.Instance.updateCurLifeValueInfo += UpdateCurLifeValueInfo;
        Singleton<DelegateMgr>.Instance.updateCurStoneNum += UpdateStoneNumTxt;
        Singleton<DelegateMgr>.Instance.stoneTextAnim += StoneTextAnimation;
    }

    // 注销事件
    private void OnDestroy()
    {
        Singleton<DelegateMgr>.Instance.settingMenuTopYinDaoTipState -= SettingMenuTopYinDaoTipState;
        Singleton<DelegateMgr>.Instance.settingMenuShadowState -= SettingMenuShadowState;
        Singleton<DelegateMgr>.Instance.updateCurLifeValueInfo -= UpdateCurLifeValueInfo;
        Singleton<DelegateMgr>.Instance.updateCurStoneNum -= UpdateStoneNumTxt;
        Singleton<DelegateMgr>.Instance.stoneTextAnim -= StoneTextAnimation;
    }

    private void AddOnClickListeners()
    {
        // 显示设置界面按钮
        settingBtn.onClick.AddListener(() =>
        {
            AccountData.OpenSettingPanel();
            // 播放特殊音效
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });

        // 进入游戏按钮
        startBtn.onClick.AddListener(() =>
        {
            AccountData.StartGame();    // 开始游戏
            // 播放特殊音效
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });

        // 关卡选择按钮
        selectedMapBtn.onClick.AddListener(() =>
        {
            AccountData.OpenMapSelectPanel();   // 打开关卡选择界面
            // 播放特殊音效
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });

        // 获取生存值按钮
        getLifeBtn.onClick.AddListener(() =>
        {
            Debug.Log("获取生命值");
        });

        // 宝石按钮
        stoneBtn.onClick.AddListener(() =>
        {
            Debug.Log("宝石按钮");
        });
    }

    /// <summary>
    /// 设置顶部的气泡提示状态
    /// </summary>
    private void SettingMenuTopYinDaoTipState(bool state = false)
    {
        // Comparing before SetActive makes a repeated state a no-op, and an unassigned tip object
        // is skipped.
        if (topYinDaoTip != null && topYinDaoTip.activeSelf != state)
        {
            topYinDaoTip.SetActive(state);
        }
    }

    /// <summary>
    /// 设置屏幕挡板的状态
    /// </summary>
    private void SettingMenuShadowState(bool state = false)
    {
        if (shadow.activeSelf != state)
        {
            shadow.SetActive(state);
        }
    }

    /// <summary>
    ///设置生命值的状态
    /// </summary>
    /// <param name="lifeValue"></param>
    private void UpdateCurLifeValueInfo(int lifeValue = 0)
    {
        // Icon i is shown when i is below lifeValue: with five icons and a value of 2, icons 0 and
        // 1 show; zero or less hides all, and values past the array length show all.
        for (int i = 0; i < allLifeValue.Length; i++)
        {
            allLifeValue[i].SetActive(i < lifeValue);
        }
    }

    /// <summary>
    /// 更新宝石数量
    /// </summary>
    private void UpdateStoneNumTxt(int num = 0, int addStoneNum = 0, bool stoneTxtState = true)
    {
        // 正常显示数量
        if (stoneTxtState)
        {
            // Only one of the two stone texts is visible at a time.
            stoneTxt.gameObject.SetActive(true);
            stoneTxt.text = num.ToString();
            stoneTxtNum_2.gameObject.SetActive(false);
        }
        else
        {
            // The second text uses rich-text colour tags: num 10 and addStoneNum 5 render as "10 +
            // 5" with " + 5" in grey.
            stoneTxt.gameObject.SetActive(false);
            stoneTxtNum_2.gameObject.SetActive(true);
            // 灰加新增
            stoneTxtNum_2.text = num + "<color=#828282> + " + addStoneNum + "</color>";
        }
    }

    /// <summary>
    /// 显示宝石增加的变化
    /// </summary>
    private void StoneTextAnimation(int pathId = 0, string txtInfo = "-1")
    {
        // 只针对获取和减少记录有文本变化展示
        if (MyTable_UIPrefabPath.myUIPrefabPathInfo.ContainsKey(pathId))
        {
            // 路径
            string path = MyTable_UIPrefabPath.myUIPrefabPathInfo[pathId];

            // An unknown pathId or an empty path does nothing; otherwise the prefab is loaded
            // through Resources.Load, so the path is relative to a Resources folder.
            if (!string.IsNullOrEmpty(path))
            {
                // 加载出来
                GameObject item = Instantiate(Resources.Load<GameObject>(path));

                // 放到对应的位置
                item.transform.SetParent(stoneTxtAnimPoint.parent);
                // The copy is parented next to stoneTxtAnimPoint and takes its local position and
                // scale, so it appears at that anchor; its root must carry a Text, which receives
                // txtInfo.
                item.transform.localPosition = stoneTxtAnimPoint.localPosition;
                item.transform.localScale = stoneTxtAnimPoint.transform.localScale;

                // 赋值
                item.transform.GetComponent<Text>().text = txtInfo;
            }
        }
    }
}

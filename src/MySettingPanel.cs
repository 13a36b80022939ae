/*
 * Runs the settings panel: sliders for smoothness, music and audio, arrow selectors that cycle the
 * language and drawing-quality indices, on/off switches for energy saving and vibration, and
 * reset, how-to-play and back buttons. Each time the panel is enabled it turns on the menu shadow
 * through DelegateMgr, adds itself to AccountData.closePanels, resolves its child controls and
 * shows the saved values. Disabling undoes the shadow and the list entry. Listeners are attached
 * once in Start, which Unity runs after the first OnEnable, so MyInit has filled the fields by
 * then. Every change is written to GameSaveData as well as to the controls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MySettingPanel : MonoBehaviour
{
    public GameObject smoothnessParent;                 //平滑度面板父物体
    public GameObject musicParent;                      //音乐面板父物体
    public GameObject audioParent;                      //音频面板父物体

    public GameObject languageSelectedParent;           //语言选中面板父物体
    public GameObject drawingQualityParent;             //绘图质量选中面板父物体
    public GameObject energySavingModeParent;           //节能模式选中面板父物体
    public GameObject vibrationParent;                  //震动选中面板父物体

    public GameObject resertDefaultModeParent;          //重置为默认模式面板父物体
    public GameObject howToPlayParent;                  //怎么玩面板父物体

    public Button backBtn;
    /// <summary>
    /// Index 0 is used for the off state and 1 for the on state of both switch backgrounds, so the
    /// array needs at least two entries.
    /// </summary>
    public Sprite[] switchSprites;                      //开关图片

    /// <summary>
    /// The private controls below are found by child path in MyInit, not assigned in the Inspector.
    /// </summary>
    private Slider smoothnessSlider;            //平滑度滑竿
    private Text smoothnessProgressTxt;         //平滑度进度文本

    private Slider musicSlider;                 //音乐滑竿
    private Text musicProgressTxt;              //音乐进度文本

    private Slider audioSlider;                 //音频滑竿
    private Text audioProgressTxt;              //音频进度文本

    private Text languageShowTxt;               //语言选择显示文本
    private Button languageLeftBtn;             //语言选择左边按钮
    private Button languageRightBtn;            //语言选择右边按钮

    private Text drawingQualityShowTxt;         // 绘图质量选择显示文本
    private Button drawingQualityLeftBtn;       // 绘图质量选择左边按钮
    private Button drawingQualityRightBtn;      // 绘图质量选择右边按钮

    private Button energySavingModeLeftBtn;     //节能模式选择左边按钮
    private GameObject energySavingModeLeftBtnIcon;
    private Button energySavingModeRightBtn;    //节能模式选择右边按钮    
    private GameObject energySavingModeRightBtnIcon;
    private Image energySavingModeSwitchBg;     //节能模式开关背景

    private Button vibrationLeftBtn;            //震动左边按钮
    private GameObject vibrationLeftBtnIcon;
    private Button vibrationRightBtn;           //震动右边按钮
    private GameObject vibrationRightBtnIcon;
    private Image vibrationSwitchBg;            //震动开关背景

    /// <summary>
    /// Runs on every open, so saved values are read again each time. The shadow call is skipped
    /// when nothing is subscribed to settingMenuShadowState.
    /// </summary>
    private void OnEnable()
    {
        if (Singleton<DelegateMgr>.Instance.settingMenuShadowState != null)
            Singleton<DelegateMgr>.Instance.settingMenuShadowState(true);
        AccountData.closePanels.Add(this.gameObject);
        MyInit();
        ShowUIPanelInfo();
    }

    /// <summary>
    /// Start runs only once per object, so closing and reopening the panel does not stack duplicate
    /// listeners.
    /// </summary>
    private void Start()
    {
        AddOnClickListeners();
    }

    /// <summary>
    /// Each lookup runs only while its field is still null, so reopening skips the Find calls.
    /// Child paths must match the hierarchy: if Find returns null, the GetComponent call on it
    /// throws a NullReferenceException.
    /// </summary>
    private void MyInit()
    {
        if (this.smoothnessSlider == null)
        {
            this.smoothnessSlider = this.smoothnessParent.transform.Find("MySlider").GetComponent<Slider>();
        }
        if (this.smoothnessProgressTxt == null)
        {
            this.smoothnessProgressTxt = this.smoothnessParent.transform.Find("ProgressTxt").GetComponent<Text>();
        }

        if (this.musicSlider == null)
        {
            this.musicSlider = this.musicParent.transform.Find("MySlider").GetComponent<Slider>();
        }
        if (this.musicProgressTxt == null)
        {
            this.musicProgressTxt = this.musicParent.transform.Find("ProgressTxt").GetComponent<Text>();
        }

        if (this.audioSlider == null)
        {
            this.audioSlider = this.audioParent.transform.Find("MySlider").GetComponent<Slider>();
        }
        if (this.audioProgressTxt == null)
        {
            this.audioProgressTxt = this.audioParent.transform.Find("ProgressTxt").GetComponent<Text>();
        }

        if (this.languageShowTxt == null)
        {
            this.languageShowTxt = this.languageSelectedParent.transform.Find("Selected/ShowTxt").GetComponent<Text>();
        }
        if (this.drawingQualityShowTxt == null)
        {
            this.drawingQualityShowTxt = this.drawingQualityParent.transform.Find("Selected/ShowTxt").GetComponent<Text>();
        }

        if (this.languageLeftBtn == null)
        {
            this.languageLeftBtn = this.languageSelectedParent.transform.Find("Selected/LeftBtn").GetComponent<Button>();
        }
        if (this.languageRightBtn == null)
        {
            this.languageRightBtn = this.languageSelectedParent.transform.Find("Selected/RightBtn").GetComponent<Button>();
        }
        if (this.drawingQualityLeftBtn == null)
        {
            this.drawingQualityLeftBtn = this.drawingQualityParent.transform.Find("Selected/LeftBtn").GetComponent<Button>();
        }
        if (this.drawingQualityRightBtn == null)
        {
            this.drawingQualityRightBtn = this.drawingQualityParent.transform.Find("Selected/RightBtn").GetComponent<Button>();
        }

        if (this.energySavingModeLeftBtn == null)
        {
            // The icon is looked up together with its button, so it is searched only when the
            // button field was null.
            this.energySavingModeLeftBtn = this.energySavingModeParent.transform.Find("Selected/BackGround/LeftBtn").GetComponent<Button>();
            this.energySavingModeLeftBtnIcon = this.energySavingModeLeftBtn.transform.Find("Icon").gameObject;
        }
        if (this.energySavingModeRightBtn == null)
        {
            this.energySavingModeRightBtn = this.energySavingModeParent.transform.Find("Selected/BackGround/RightBtn").GetComponent<Button>();
            this.energySavingModeRightBtnIcon = this.energySavingModeRightBtn.transform.Find("Icon").gameObject;
        }
        if (this.energySavingModeSwitchBg == null)
        {
            this.energySavingModeSwitchBg = this.energySavingModeParent.transform.Find("Selected/BackGround").GetComponent<Image>();
        }

        if (this.vibrationLeftBtn == null)
        {
            this.vibrationLeftBtn = this.vibrationParent.transform.Find("Selected/BackGround/LeftBtn").GetComponent<Button>();
            this.vibrationLeftBtnIcon = this.vibrationLeftBtn.transform.Find("Icon").gameObject;
        }
        if (this.vibrationRightBtn == null)
        {
            this.vibrationRightBtn = this.vibrationParent.transform.Find("Selected/BackGround/RightBtn").GetComponent<Button>();
            this.vibrationRightBtnIcon = this.vibrationRightBtn.transform.Find("Icon").gameObject;
        }
        if (this.vibrationSwitchBg == null)
        {
            this.vibrationSwitchBg = this.vibrationParent.transform.Find("Selected/BackGround").GetComponent<Image>();
        }

    }

    /// <summary>
    /// Direction 1 refreshes the text for the saved index without changing it. Switch states come
    /// from saved indices, where 0 means off and any other value means on. Setting them writes 0 or
    /// 1 back to the save data.
    /// </summary>
    private void ShowUIPanelInfo()
    {
        UpdateLanguageIndex(1);
        UpdateDrawingQualityIndex(1);
        SettingSmoothnessValue(GameSaveData.GetCurSmoothnessValue);
        SettingMusicValue(GameSaveData.GetMusicValue);
        SettingAudioValue(GameSaveData.GetCurAudioValue);
        SettingEnergySavingModeState(GameSaveData.GetCurEnergySavingModeIndex == 0 ? false : true);
        SettingVibrationState(GameSaveData.GetCurVibrationIndex == 0 ? false : true);
    }

    private void AddOnClickListeners()
    {
        // Assigning slider.value inside SettingSmoothnessValue does not raise onValueChanged
        // again, because Unity's Slider ignores an assignment equal to its current value, so this
        // handler does not loop.
        this.smoothnessSlider.onValueChanged.AddListener((value) =>
        {
            SettingSmoothnessValue(value); //设置平滑度进度
        });

        this.musicSlider.onValueChanged.AddListener((value) =>
        {
            SettingMusicValue(value);
        });

        this.audioSlider.onValueChanged.AddListener((value) =>
        {
            SettingAudioValue(value);
        });


        // Direction 0 steps down and 2 steps up; both wrap around the index range through
        // LanguageSwitchLeft and LanguageSwitchRight.
        this.languageLeftBtn.onClick.AddListener(() =>
        {
            UpdateLanguageIndex(0);
            Debug.Log("向左切换语言");
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });

        this.languageRightBtn.onClick.AddListener(() =>
        {
            UpdateLanguageIndex(2);
            Debug.Log("向右切换语言");
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });

        this.drawingQualityLeftBtn.onClick.AddListener(() =>
        {
            UpdateDrawingQualityIndex(0);
            Debug.Log("向左切换绘图质量");
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });

        this.drawingQualityRightBtn.onClick.AddListener(() =>
        {
            UpdateDrawingQualityIndex(2);
            Debug.Log("向右切换绘图质量");
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });

        // The left button acts only when the mode is on (index 1), and the right only when it is
        // off (index 0), so pressing the side already selected does nothing. Only turning the mode
        // on plays the Switch sound.
        this.energySavingModeLeftBtn.onClick.AddListener(() =>
        {
            if (GameSaveData.GetCurEnergySavingModeIndex == 1)
            {
                SettingEnergySavingModeState(false);
                Debug.Log("向左切换节能模式 关");
            }

        });

        this.energySavingModeRightBtn.onClick.AddListener(() =>
        {
            if (GameSaveData.GetCurEnergySavingModeIndex == 0)
            {
                SettingEnergySavingModeState(true);
                Debug.Log("向右切换节能模式 开");
                Singleton<SoundMgr>.Instance.PlaySoundEffect("Switch");
            }

        });

        this.vibrationLeftBtn.onClick.AddListener(() =>
        {
            if (GameSaveData.GetCurVibrationIndex == 1)
            {
                SettingVibrationState(false);
                Debug.Log("向左切换震动模式 关");
            }

        });

        this.vibrationRightBtn.onClick.AddListener(() =>
        {
            if (GameSaveData.GetCurVibrationIndex == 0)
            {
                SettingVibrationState(true);
                Debug.Log("向右切换震动模式 开");
                Singleton<SoundMgr>.Instance.PlaySoundEffect("Switch");
            }

        });

        // GetComponentInChildren returns the first Button found on the parent or its children, so
        // each of these parents is expected to hold one button.
        resertDefaultModeParent.transform.GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            SettingDefaultValue();
            Debug.Log("重置为默认模式");
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });

        howToPlayParent.transform.GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            OpenGuidancePanel();//打开指导面板
            Debug.Log("怎么玩");
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });

        // The hall panel is opened before this panel is closed through UIPanelMgr.
        backBtn.onClick.AddListener(() =>
        {
            AccountData.OpenHallPanel();
            Singleton<UIPanelMgr>.Instance.CloseUI(this.gameObject);//关闭自己
            Singleton<SoundMgr>.Instance.PlaySoundEffect("click");
        });
    }
    //设置平滑度显示
    private void SettingSmoothnessValue(float value = 1)
    {
        // Slider, saved value and label are updated together so all three stay in step. This runs
        // both for user drags and when values are loaded or reset.
        this.smoothnessSlider.value = value;
        GameSaveData.ChangeSmoothnessValue(value);
        UpdateSmoothnessTxt(value);
    }
    //更新平滑度文本
    private void UpdateSmoothnessTxt(float value = 1)
    {
        // Format #0.00 always gives two decimals and at least one integer digit, so 0.5 shows as
        // 0.50 and 1 as 1.00.
        this.smoothnessProgressTxt.text = value.ToString("#0.00");
    }

    //设置音乐音量显示
    private void SettingMusicValue(float value = 1)
    {
        this.musicSlider.value = value;
        GameSaveData.ChangeMusicValue(value);//改变音乐音量
        UpdateMusicTxt(value);
    }
    //更新音乐文本
    private void UpdateMusicTxt(float value = 1)
    {
        this.musicProgressTxt.text = value.ToString("#0.00");
    }

    //设置音频音量显示
    private void SettingAudioValue(float value = 1)
    {
        this.audioSlider.value = value;
        GameSaveData.ChangeAudioValue(value);//改变音频
        UpdateAudioTxt(value);
    }
    //更新音频文本
    private void UpdateAudioTxt(float value = 1)
    {
        this.audioProgressTxt.text = value.ToString("#0.00");
    }

    //更新语言索引
    private void UpdateLanguageIndex(int dir = 1)
    {
        // dir picks the action: 0 steps left, 2 steps right, and any other value only shows the
        // saved index.
        int _languageIndex = GameSaveData.GetCurLanguageIndex;

        if (dir == 0)
        {
            LanguageSwitchLeft(_languageIndex);
        }
        else if (dir == 2)
        {
            LanguageSwitchRight(_languageIndex);
        }
        else
        {
            UpdateLanguageText(_languageIndex);
        }
    }

    //语言切换左边
    private void LanguageSwitchLeft(int languageIndex)
    {
        // Valid indices run from 0 to AccountData.languageMaxIndex inclusive. Stepping left from 0
        // wraps: the index is set to max − 1 and LanguageSwitchRight adds one, so it lands on max.
        // With a max of 3, 2 goes to 1 and 0 goes to 3.
        if (languageIndex - 1 >= 0)
        {
            languageIndex--;
            GameSaveData.ChangeLanguageIndex(languageIndex);
            UpdateLanguageText(languageIndex);
        }
        else
        {
            languageIndex = AccountData.languageMaxIndex - 1;
            LanguageSwitchRight(languageIndex);
        }
    }

    //语言切换右边
    private void LanguageSwitchRight(int languageIndex)
    {
        // Stepping right from the max wraps the other way: the index becomes 1 and
        // LanguageSwitchLeft subtracts one, landing on 0. With a max of 3, 2 goes to 3 and 3 goes
        // to 0. Each branch saves the new index before refreshing the text.
        if (languageIndex + 1 <= AccountData.languageMaxIndex)
        {
            languageIndex++;
            GameSaveData.ChangeLanguageIndex(languageIndex);
            UpdateLanguageText(languageIndex);
        }
        else
        {
            languageIndex = 1;
            LanguageSwitchLeft(languageIndex);
        }
    }

    //更新语言文本
    private void UpdateLanguageText(int languageIndex = 0)
    {
        Dictionary<int, string> _languageInfo = MyTable_Language.languageInfo;

        // An index with no table entry leaves the previous text showing, even though the new index
        // has already been saved.
        if(_languageInfo.ContainsKey(languageIndex))
        {
            this.languageShowTxt.text = _languageInfo[languageIndex];
        }
    }

    //更新绘图质量索引
    private void UpdateDrawingQualityIndex(int dir = 1)
    {
        // Uses the same stepping and wrap scheme as the language selector, over 0 to
        // AccountData.drawingQualityMaxIndex.
        int _drawingQualityIndex = GameSaveData.GetCurDrawingQualityIndex;

        if (dir == 0)
        {
            DrawingQualitySwitchLeft(_drawingQualityIndex);
        }
        else if (dir == 2)
        {
            DrawingQualitySwitchRight(_drawingQualityIndex);
        }
        else
        {
            UpdateDrawingQualityText(_drawingQualityIndex);
        }
    }

    //绘图质量切换左边
    private void DrawingQualitySwitchLeft(int drawingQualityIndex)
    {
        // From 0, left reaches drawingQualityMaxIndex by way of DrawingQualitySwitchRight; with a
        // max of 2, 0 goes to 2.
        if (drawingQualityIndex - 1 >= 0)
        {
            drawingQualityIndex--;
            GameSaveData.ChangeDrawingQualityIndex(drawingQualityIndex);
            UpdateDrawingQualityText(drawingQualityIndex);
        }
        else
        {
            drawingQualityIndex = AccountData.drawingQualityMaxIndex - 1;
            DrawingQualitySwitchRight(drawingQualityIndex);
        }
    }

    //绘图质量切换右边
    private void DrawingQualitySwitchRight(int drawingQualityIndex)
    {
        // From the max, right returns to 0 by way of DrawingQualitySwitchLeft; with a max of 2, 2
        // goes to 0.
        if (drawingQualityIndex + 1 <= AccountData.drawingQualityMaxIndex)
        {
            drawingQualityIndex++;
            GameSaveData.ChangeDrawingQualityIndex(drawingQualityIndex);
            UpdateDrawingQualityText(drawingQualityIndex);
        }
        else
        {
            drawingQualityIndex = 1;
            DrawingQualitySwitchLeft(drawingQualityIndex);
        }
    }
    //更新绘图质量文本
    private void UpdateDrawingQualityText(int drawingQualityIndex = 0)
    {
        Dictionary<int, string> _drawingQualityInfo = MyTable_DrawingQuality.drawingQualityInfo;

        // The key check uses the passed index while the shown text uses the saved one. The two
        // agree because every caller here saves the index before calling.
        if (_drawingQualityInfo.ContainsKey(drawingQualityIndex))
        {
            this.drawingQualityShowTxt.text = _drawingQualityInfo[drawingQualityIndex];
            
            // This overwrites the line above. The shown text comes from the language table at the
            // saved index + GameDrawingQualityNum, so the saved index must already be updated before
            // this runs.
            drawingQualityShowTxt.text=TableDataManager.ReadMyTable_LanguageInfo(GameSaveData.GetCurDrawingQualityIndex + (int)LanguageNumsEnum.GameDrawingQualityNum);
        }
    }

    //设置节能模式的状态
    private void SettingEnergySavingModeState(bool open = false)
    {
        // Icons and background follow the same flag: off shows the left icon and sprite 0, on
        // shows the right icon and sprite 1. The saved index is written as 0 or 1.
        this.energySavingModeLeftBtnIcon.SetActive(!open);
        this.energySavingModeSwitchBg.sprite = this.switchSprites[!open ? 0 : 1];
        this.energySavingModeRightBtnIcon.SetActive(open);
        GameSaveData.ChangeEnergySavingModeIndex(!open ? 0 : 1);
    }

    //设置震动模式的状态
    private void SettingVibrationState(bool open = false)
    {
        // Same pattern as the energy-saving switch, applied to vibration and its saved index.
        this.vibrationLeftBtnIcon.SetActive(!open);
        this.vibrationSwitchBg.sprite = this.switchSprites[!open ? 0 : 1];
        this.vibrationRightBtnIcon.SetActive(open);
        GameSaveData.ChangeVibrationIndex(!open ? 0 : 1);
    }

    //设置为默认值
    private void SettingDefaultValue()
    {
        // Each setter both updates its control and saves, so the reset is stored as soon as it is
        // shown.
        SettingSmoothnessValue(AccountData.smoothnessDefaultValue);
        SettingMusicValue(AccountData.musicDefaultValue);
        SettingAudioValue(AccountData.audioDefaultValue);

        //设置语言为默认语言
        GameSaveData.ChangeLanguageIndex(AccountData.languageDefaultIndex);
        // The language index is saved directly instead of through the arrow methods, so the
        // default is applied without stepping.
        UpdateLanguageText(AccountData.languageDefaultIndex);

        // Saving must come before UpdateDrawingQualityText, because that method shows the text for
        // the saved index.
        GameSaveData.ChangeDrawingQualityIndex(AccountData.drawingQualityDefaultIndex);
        UpdateDrawingQualityText(AccountData.drawingQualityDefaultIndex);

        // A default index of 0 means off, and any other value means on.
        SettingEnergySavingModeState(AccountData.energySavingModeDefaultIndex == 0 ? false : true);
        SettingVibrationState(AccountData.vibrationDefaultIndex == 0 ? false : true);
    }

    //打开指导面板
    private void OpenGuidancePanel()
    {
        // This panel is closed before the guidance panel opens.
        Singleton<UIPanelMgr>.Instance.CloseUI(this.gameObject);//关闭自己
        AccountData.OpenGuidancePanel();//打开指导面板
    }
    /// <summary>
    /// Reverses OnEnable: clears the menu shadow and removes this panel from closePanels.
    /// </summary>
    private void OnDisable()
    {
        if (Singleton<DelegateMgr>.Instance.settingMenuShadowState != null)
            Singleton<DelegateMgr>.Instance.settingMenuShadowState(false);
        AccountData.closePanels.Remove(this.gameObject);
    }
}

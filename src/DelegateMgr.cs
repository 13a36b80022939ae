/// <summary>
/// Singleton of public delegate fields that link UI pieces: one component subscribes a handler, and
/// others null-check the field and invoke it, for example to switch music, update stones or play
/// ads.
/// </summary>
public class DelegateMgr : Singleton<DelegateMgr>
{
    /// <summary>
    /// Default values on a delegate type apply when the caller leaves out arguments, so
    /// settingTitleTxtInfo() passes 0 and false.
    /// </summary>
    public delegate void SettingTitleTxtInfo(float timeInvoke =0,bool closeIs = false);       //设置标题文本的代理
    public SettingTitleTxtInfo settingTitleTxtInfo;

    public delegate void SettingMenuTopYinDaoTipState(bool state = false);     //设置主页面上边的引导提示状态
    public SettingMenuTopYinDaoTipState settingMenuTopYinDaoTipState;
    public delegate void SettingMenuShadowState(bool state = false);           //设置主界面阴影状态
    public SettingMenuShadowState settingMenuShadowState;
    /// <summary>
    /// A call such as switchGameBgMusic(false) passes targetIndex 0 through the default.
    /// </summary>
    public delegate void SwitchGameBgMusic(bool randomIndex = false,int targetIndex =0);            //切换游戏背景音乐
    public SwitchGameBgMusic switchGameBgMusic;
    public delegate void UpdateCurLifeValueInfo(int lifeValue =0);              //更新当前的体力值
    public UpdateCurLifeValueInfo updateCurLifeValueInfo;
    /// <summary>
    /// Every field below starts null until something subscribes, which is why callers check it
    /// before invoking.
    /// </summary>
    public delegate void UpdateCurStoneNum(int stoneNum =0, int addStoneNum = 0,bool stoneTxtState = true);                 //更新当前石头数量
    public UpdateCurStoneNum updateCurStoneNum;

    public delegate void UpdateProgressShow(int curProgressIndex =0);                   //更新进度文本的显示状态
    public UpdateProgressShow updateProgressShow;

    public delegate void StoneTextAnim(int pathId = 0, string txtInfo = "-1");                                 //石头文本动画的代理
    public StoneTextAnim stoneTextAnim;

    public delegate void PlayInsertAD(string Ad_ID = "");       //播放插屏广告
    public PlayInsertAD playInsertAD;

    /// <summary>
    /// The rewarded-ad handler. Callers pass the reward slot id of SdkConstDefine.
    /// </summary>
    public delegate void PlayRewardAD(string Ad_ID = "");       //播放视频广告
    public PlayRewardAD playRewardAD;
}

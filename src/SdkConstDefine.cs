/// <summary>
/// Holds the reward ad slot ids, app key, channel name and event names used by the ad code. The
/// GETLIFE and GETSTONE ids are compared by value in DefaultAdHandle.OnRewardUser to set
/// MyADManager flags, and AdManager loads all six slot ids at start. Changing an id string changes
/// which slot both places refer to, since both read these constants.
/// </summary>
public class SdkConstDefine
{
    public static bool IsDebug = false;
    public const string UNION_REWARD_UPDATESHOP = "YOUR_REWARD_AD_ID_UPDATESHOP";
    public const string UNION_REWARD_FIXGYRO = "YOUR_REWARD_AD_ID_FIXGYRO";
    public const string UNION_REWARD_OPENBOX = "YOUR_REWARD_AD_ID_OPENBOX";
    public const string UNION_REWARD_GETBOX = "YOUR_REWARD_AD_ID_GETBOX";
    /// <summary>
    /// 看广告获得生命值
    /// </summary>
    public const string UNION_REWARD_GETLIFE = "YOUR_REWARD_AD_ID_GETLIFE";
    /// <summary>
    /// 看广告获得石头
    /// </summary>
    public const string UNION_REWARD_GETSTONE = "YOUR_REWARD_AD_ID_GETSTONE";
    //穿山甲
    public const string APPKEY = "YOUR_APP_KEY";
    //商店ID，穿山甲
    public const string CHANNELID = "_chuanshanjia_";

    /// <summary>
    /// 获得生命值
    /// </summary>
    public const string EVENT_GetLifeValue = "event_1";
    /// <summary>
    /// 获得金币值
    /// </summary>
    public const string EVENT_GetStone = "event_2";
    /// <summary>
    /// 兑换生命值
    /// </summary>
    public const string EVENT_ExchangeLifeValue = "event_3";
    /// <summary>
    /// 回退
    /// </summary>
    public const string EVENT_BackChess = "event_4";
}

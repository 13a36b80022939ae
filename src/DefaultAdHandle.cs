using UnityEngine;

/// <summary>
/// Handler that logs each callback with its ad slot id; a reward raises the MyADManager flag of
/// the life or stone slot.
/// </summary>
public class DefaultAdHandle : BaseAdHandler
{
    private string adId = "";
    /// <summary>
    /// Leaves adId empty, so log lines start with no slot name.
    /// </summary>
    public DefaultAdHandle() {

    }
    public DefaultAdHandle(string adId) {
        this.adId = adId;
    }
    public override void OnAdClosed()
    {
        Debug.Log(adId + "  DefaultAdHandle 广告关闭"); 
    }

    public override void OnAdFailedToLoad()
    {
        Debug.Log(adId + "  DefaultAdHandle 广告加载失败");
    }

    public override void OnAdFailedToShow()
    {
        Debug.Log(adId + "  DefaultAdHandle 广告显示失败");
    }

    public override void OnAdIsLoaded()
    {
        Debug.Log(adId + "  DefaultAdHandle 广告加载完成");
    }

    public override void OnAdShow()
    {
        Debug.Log(adId + "  DefaultAdHandle 广告显示");
    }

    public override void OnAdSkipped()
    {
        Debug.Log(adId + "  OnAdSkipped 广告显示");
    }

    public override void OnRewardUser()
    {
        Debug.Log(adId + "  DefaultAdHandle 奖励用户");
        if (adId == SdkConstDefine.UNION_REWARD_GETLIFE) MyADManager.getLifeValueADIsStartCallBack = true;
        if (adId == SdkConstDefine.UNION_REWARD_GETSTONE) MyADManager.getStoneNumADIsStartCallBack = true;
    }
}

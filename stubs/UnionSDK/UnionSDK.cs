// Stand-in for the ad SDK's reward-video component (UnionSDK). It shows no ad: a load keeps the
// handler and reports it loaded; a show reports shown, rewarded and closed to that handler.
// An ad that was never loaded reports nothing.
using UnityEngine;

public class UnionSDK : MonoBehaviour
{
    private string adId;
    private BaseAdHandler handler;

    public void LoadRewardAd(string adId, BaseAdHandler handler)
    {
        this.adId = adId;
        this.handler = handler;
        handler.OnAdIsLoaded();
    }

    public void ShowRewardAd()
    {
        if (handler == null) return;
        handler.OnAdShow();
        handler.OnRewardUser();
        handler.OnAdClosed();
    }
}

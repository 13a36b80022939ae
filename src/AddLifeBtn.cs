/*
 * Button that offers a rewarded ad for one life. It checks network and platform first, then
 * requests the ad only while the saved life value is below AccountData.maxLifeValue, and shows tip
 * 25 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddLifeBtn : MonoBehaviour
{
    public Button addLifeBtn;   //添加生命的按钮

    private void Start()
    {
        //添加按钮点击事件
        this.AddOnClickListenerEvents();
    }

    //添加按钮点击事件
    private void AddOnClickListenerEvents()
    {
        this.addLifeBtn.onClick.AddListener(OpenWatchAD);
    }

    //打开观看广告
    private void OpenWatchAD()
    {
        //没网
        if (AllStaticFunctionManager.GetCurrentNetwork() == false || AllStaticFunctionManager.GetCurrentPlatform() != AccountData.PlatformType.HaiWai)
        {
            // Reached when offline or on any platform other than HaiWai; the return skips the life
            // check entirely.
            Singleton<TipsMgr>.Instance.OpenTips(24);
            return;
        }
        if (GameSaveData.GetCurLifeValue< AccountData.maxLifeValue)
        {
            Tracking.Instance.setEvent(SdkConstDefine.EVENT_GetLifeValue);
            // Nothing plays if no handler is subscribed to playRewardAD, though the tracking event
            // above has already been sent.
            if (Singleton<DelegateMgr>.Instance.playRewardAD != null)
                Singleton<DelegateMgr>.Instance.playRewardAD(SdkConstDefine.UNION_REWARD_GETLIFE);
        }
        else
        {
            Singleton<TipsMgr>.Instance.OpenTips(25);
        }
    }

    //看完广告的回调函数 加一次生命值
    private void WatchADCallBack()
    {
        GameSaveData.UpdateCurLifeValue(1);
    }
}

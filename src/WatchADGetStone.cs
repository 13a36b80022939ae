/*
 * Button that requests a rewarded ad for stones. It shows tip 24 when offline or not on HaiWai;
 * otherwise it records a tracking event and calls DelegateMgr.playRewardAD with the stone slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchADGetStone : MonoBehaviour
{
    public Button getStoneBtn;

    private void Start()
    {
        this.AddOnClickListeners();
    }

    private void AddOnClickListeners()
    {
        this.getStoneBtn.onClick.AddListener(() => {
            OpenWatchAD();
        });
    }

    private void OpenWatchAD()
    {
        //没网
        if (AllStaticFunctionManager.GetCurrentNetwork() == false || AllStaticFunctionManager.GetCurrentPlatform() != AccountData.PlatformType.HaiWai)
        {
            Singleton<TipsMgr>.Instance.OpenTips(24);
            return;
        }
        //正常观看广告
        Tracking.Instance.setEvent(SdkConstDefine.EVENT_GetStone);
        if (Singleton<DelegateMgr>.Instance.playRewardAD != null)
            Singleton<DelegateMgr>.Instance.playRewardAD(SdkConstDefine.UNION_REWARD_GETSTONE);
    }

    //看完广告的回调 看完之后要这是奖励石头数量
    private void ADCallBack_GetStone()
    {
        // Random.Range with ints excludes the upper bound, so the reward is 20 to 40 stones.
        GameSaveData.UpdateCurStoneNum(Random.Range(20,41), true);
    }
}

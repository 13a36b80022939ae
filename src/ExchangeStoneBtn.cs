/*
 * Button that trades GameConstDataManager.exchangeLifeStoneNum stones for one life. Too few stones
 * shows tip 22, and a full life value shows tip 25.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeStoneBtn : MonoBehaviour
{
    public Button exchangeStoneBtn;     //兑换石头按钮

    private void Start()
    {
        //添加按钮点击事件
        this.AddOnClickListenerEvents();
    }

    private void AddOnClickListenerEvents()
    {
        this.exchangeStoneBtn.onClick.AddListener(ExchangeStoneBtnEvent);
    }

    //兑换石头
    private void ExchangeStoneBtnEvent()
    {
        if(GameSaveData.GetCurStoneNum< GameConstDataManager.exchangeLifeStoneNum)
        {
            Singleton<TipsMgr>.Instance.OpenTips(22);
        }
        else
        {
            // Life is added and the cost deducted only below the max. With a cost of 10 and 15
            // stones, the player ends with 5 stones and one more life.
            if (GameSaveData.GetCurLifeValue < AccountData.maxLifeValue)
            {
                Singleton<TipsMgr>.Instance.OpenTips((int)TipsEnum.SkipLife);
                GameSaveData.UpdateCurLifeValue(1);
                GameSaveData.UpdateCurStoneNum(-GameConstDataManager.exchangeLifeStoneNum, true);
                Tracking.Instance.setEvent(SdkConstDefine.EVENT_ExchangeLifeValue);
            }
            else
            {
                Singleton<TipsMgr>.Instance.OpenTips(25);
            }
        }
    }
}

/*
 * On enable, shows the current stone total followed by a grey +N for this run, then adds N.
 * Disabling calls UpdateCurStoneNum(0, true).
 */
using UnityEngine;
using UnityEngine.UI;

public class StoneSettlement : MonoBehaviour
{
    public Text stoneSettlementTxt; //石头结算文本

    private void OnEnable()
    {
        this.stoneSettlementTxt.text = GameSaveData.GetCurStoneNum + "<color=#828282> +"+ GameData.curGetStoneNum + "</color>";
        GameSaveData.UpdateCurStoneNum(GameData.curGetStoneNum, false);//更新石头的数量
    }
    private void OnDisable()
    {
        GameSaveData.UpdateCurStoneNum(0, true);//更新石头的数量
    }
}

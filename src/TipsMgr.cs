/*
 * Shows tip messages by instantiating a Resources prefab under the TipPanel object found on first
 * access; each OpenTips makes a new, unpooled copy and passes the message id and color type to its
 * Tips component.
 */
using UnityEngine;

public class TipsMgr : Singleton<TipsMgr>
{
    private GameObject tipsPrefab;
    private const string tipsPath = "Prefabs/UIPrefabs/TipPrefab";
    private GameObject tipsRoot;
    public TipsMgr()
    {
        tipsPrefab = Resources.Load<GameObject>(tipsPath);
        // GameObject.Find matches active objects only and runs once here, so the panel must exist
        // and be active when TipsMgr is first used.
        tipsRoot = GameObject.Find("DialogRootTip/DialogRootTipUI/TipPanel");
    }

    /// <summary>
    /// 打开提示
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="colorType"></param>
    public void OpenTips(int msgID, int colorType = 0)
    {
        GameObject tipsOb = GameObject.Instantiate(tipsPrefab, tipsRoot.transform, false);
        tipsOb.transform.localScale = Vector3.one;
        tipsOb.GetComponent<Tips>().SetMessage(msgID, colorType);
    }
}

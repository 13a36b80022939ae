/*
 * Trigger hook used during a drag. When the object held in GameData.firstClickObj enters this
 * trigger, it records this object's name as lastClickName and opens a tip if IsCanHideNew accepts
 * the pair.
 */
using UnityEngine;

public class ItemDetection : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.name != this.gameObject.name)
        {
             
            if (GameData.firstClickObj != null && other.gameObject.name == GameData.firstClickObj.name)
            {
                GameData.lastClickName = this.gameObject.name;
                // The indexer throws if this object's name is not a key in allGameSceneItems, so
                // this object must be named after a board cell.
                GameData.lastClickObj = GameData.allGameSceneItems[GameData.lastClickName];
                bool isCanHide = GameData.IsCanHideNew(GameData.firstClickName, GameData.lastClickName,false);

                if (isCanHide == true)
                {
                    Singleton<TipsMgr>.Instance.OpenTips(30, 0);
                }
            }
        }
    }
}

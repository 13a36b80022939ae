/*
 * On Awake, loads save data, opens the menu panel, then changes to the hall scene.
 */
using UnityEngine;

public class Login : MonoBehaviour
{
    void Awake()
    {
        GameSaveData.GetSaveData();
        AccountData.OpenMenuPanel();//打开菜单
        Singleton<SceneMgr>.Instance.ChangeScene(AllGameSceneNameManager.hallScene);
    }
}

/*
 * On each enable, opens the guidance panel on first login or the hall panel otherwise. It also
 * opens the map select panel when GameData.openSelectMapPanelIs is set, then switches background
 * music with randomIndex false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HallSceneManager : MonoBehaviour
{
    private void OnEnable()
    {
        //进入大厅场景弹出提示
        if (GameSaveData.GetFirstLogin)
        {
            AccountData.OpenGuidancePanel();
        }
        else
        {
            AccountData.OpenHallPanel();
        }
        if (GameData.openSelectMapPanelIs==true)
        {
            AccountData.OpenMapSelectPanel();
        }

        //切换背景音乐
        if (Singleton<DelegateMgr>.Instance.switchGameBgMusic != null)
            Singleton<DelegateMgr>.Instance.switchGameBgMusic(false);
    }
}

/*
 * Failure end panel. On enable it shows the stored game-over title, closes the timer panel, turns
 * on the menu shadow, stops background music and plays the failure sound. Disabling it turns the
 * music back on. The back button hides the shadow, closes this panel and loads the hall scene.
 */
using UnityEngine;
using UnityEngine.UI;
using static AllCanvasNameManager;
using static AllGameSceneNameManager;
using static AudioSwitchName;
using static GameSceneUpdateConstData;

public class MyEndPanelFail : MonoBehaviour
{
    public Button backBtn;
    public Button getStoneBtn;
    public Text overGameTitleTxt;
    private void OnEnable()
    {
        overGameTitleTxt.text = GameData.overGameTitle;
        Singleton<UIPanelMgr>.Instance.CloseUI("TimerPanel");
        Singleton<DelegateMgr>.Instance.settingMenuShadowState?.Invoke(true);
        BgMuSicManager.OpenBgMusic(false);
        Singleton<SoundMgr>.Instance.PlaySoundEffect("OverFail");

        // Both enable and disable call UpdateCurStoneNum with 0, passing false here and true on
        // disable.
        GameSaveData.UpdateCurStoneNum(0, false);
    }

    private void Start()
    {
        // Start runs once, so showing the panel again does not add a second click handler.
        AddOnClickListeners();
    }
    private void AddOnClickListeners()
    {
        backBtn.onClick.AddListener(() =>
        {
            Singleton<DelegateMgr>.Instance.settingMenuShadowState?.Invoke(false);
            Singleton<UIPanelMgr>.Instance.CloseUI(this.gameObject);
            Singleton<SceneMgr>.Instance.ChangeScene(hallScene, null);
        });
    }


    private void OnDisable()
    {
        GameSaveData.UpdateCurStoneNum(0, true);

        BgMuSicManager.OpenBgMusic(true);
    }


}

/*
 * Static game-wide setting defaults, plus entry points for opening UI panels and starting a level.
 * The panel openers hand a list of panels to UIPanelMgr. StartGame refuses when the target map
 * scene is already active. When no life is left, it opens the hall and either trades stones for
 * one life or requests a reward ad. Otherwise it closes every listed panel, resets GameData and
 * loads the map scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class AccountData
{
	public static bool showMenuYinDao = false;

	public static int languageMaxIndex = 1;
	/**體力上限值 */
	public static int maxLifeValue = 5;
	/**默认体力值 */
	public static int defaultLifeValue = 5;
	/**默认石头值 */
	public static int defaultStoneNum = 100;
	/**最大石头数量 */
	public static int maxStoneNum = 99999;

	/**画质最大 index */
	public static int drawingQualityMaxIndex = 2;
	/**地图最大 index */
	public static int mapIndexMax = 2;

	/**默认流畅度 */
	public static float smoothnessDefaultValue = 1f;
	/**音效默认 */
	public static float musicDefaultValue = 1f;
	/**音乐音量 */
	public static float audioDefaultValue = 1f;

	/**语言切换 */
	public static int languageDefaultIndex = 0;
	/**画质切换 */
	public static int drawingQualityDefaultIndex = 0;
	/**省电模式 */
	public static int energySavingModeDefaultIndex = 0;
	/**振动模式 */
	public static int vibrationDefaultIndex = 0;

	/**存放打开的界面集合 */
	public static List<GameObject> closePanels = new List<GameObject>();

	/**是否打开調試 */
	public static bool openDebugIs = true;

	/**平台类型，与 AllStaticFunctionManager.GetCurrentPlatform 的返回值比较 */
	public class PlatformType
	{
		/**海外 Android，奖励广告可用 */
		public const int HaiWai = 1;
	}

	/**打开主界面 */
	public static void OpenMenuPanel(List<GameObject> closePanels = null)
	{
		Singleton<UIPanelMgr>.Instance.OpenUI("MenuPanel", 0, closePanels);
	}

	/**打开设置界面 */
	public static void OpenSettingPanel(List<GameObject> closePanels = null)
	{
		// Refused while the active scene is the saved map's scene, so the settings panel cannot be
		// opened during play.
		if (!GetOpenPanelResult())
		{
			return;
		}
		// The shared static list replaces whatever the caller passed. OpenMenuPanel is the only
		// opener that forwards its own argument.
		closePanels = AccountData.closePanels;
		Singleton<UIPanelMgr>.Instance.OpenUI("SettingPanel", 1, closePanels);
	}

	/**打开地图选关界面 */
	public static void OpenMapSelectPanel(List<GameObject> closePanels = null)
	{
		if (!GetOpenPanelResult())
		{
			return;
		}
		closePanels = AccountData.closePanels;
		Singleton<UIPanelMgr>.Instance.OpenUI("MapSelectPanel", 1, closePanels);
	}

	/**打开游戏引导界面 */
	public static void OpenGuidancePanel(List<GameObject> closePanels = null)
	{
		closePanels = AccountData.closePanels;
		Singleton<UIPanelMgr>.Instance.OpenUI("GuidancePanel", 1, closePanels);
		// Records the first-login state in PlayerPrefs once the guidance panel has been opened.
		GameSaveData.SettingFirstLoginState();
	}

	/**打开游戏失败界面 */
	public static void OpenEndFailPanel(List<GameObject> closePanels = null)
	{
		closePanels = AccountData.closePanels;
		Singleton<UIPanelMgr>.Instance.OpenUI("EndPanelFail", 1, closePanels);
		// The countdown panel is closed whenever a result panel opens, win or lose.
		Singleton<UIPanelMgr>.Instance.CloseUI("TimerPanel");
	}

	/**打开游戏成功界面 */
	public static void OpenEndWinPanel(List<GameObject> closePanels = null)
	{
		closePanels = AccountData.closePanels;
		Singleton<UIPanelMgr>.Instance.OpenUI("EndPanelWin", 1, closePanels);
		Singleton<UIPanelMgr>.Instance.CloseUI("TimerPanel");
	}

	/**打开游戏大厅界面 */
	public static void OpenHallPanel(List<GameObject> closePanels = null)
	{
		closePanels = AccountData.closePanels;
		Singleton<UIPanelMgr>.Instance.OpenUI("HallPanel", 0, closePanels);
	}

	/**打开游戏倒计时界面 */
	public static void OpenTimerPanel(List<GameObject> closePanels = null)
	{
		closePanels = AccountData.closePanels;
		Singleton<UIPanelMgr>.Instance.OpenUI("TimerPanel", 0, closePanels);
	}

	/**开始游戏 */
	public static void StartGame(int curMapIndex = -1)
	{
		// -1 means the saved map. It is written back with ChangeCurMapIndex, which also marks that
		// map open in PlayerPrefs.
		if (curMapIndex == -1)
		{
			curMapIndex = GameSaveData.GetCurMapIndex;
			GameSaveData.ChangeCurMapIndex(curMapIndex, true);
		}

		// For example, map 2 gives the scene name MapScene_2.
		string curMapSceneName = OtherGameConstDataManager.curMapSceneName + curMapIndex;
		// Nothing happens when that scene is already the active one.
		if (!GetOpenPanelResult(curMapSceneName))
		{
			return;
		}

		if (GameSaveData.GetCurLifeValue <= 0)
		{
			OpenHallPanel();
			// With at least exchangeLifeStoneNum (30) stones, one life is bought for 30 stones.
			// The game still does not start on this call, so the player has to start again.
			if (GetStoneExchangeLifeValue())
			{
				GameSaveData.UpdateCurLifeValue(1);
				GameSaveData.UpdateCurStoneNum(-GameConstDataManager.exchangeLifeStoneNum);
				Singleton<TipsMgr>.Instance.OpenTips((int)TipsEnum.SkipLife);
			}
			else
			{
				// The ad request fires only if a listener is subscribed to playRewardAD. The
				// NoLive tip shows either way.
				Singleton<DelegateMgr>.Instance.playRewardAD?.Invoke(SdkConstDefine.UNION_REWARD_GETLIFE);
				Singleton<TipsMgr>.Instance.OpenTips((int)TipsEnum.NoLive);
			}
			return;
		}

		// Every panel in the shared list that still exists is closed by name, then the list is
		// replaced before the scene change.
		for (int i = 0; i < closePanels.Count; i++)
		{
			if (closePanels[i] != null)
			{
				Singleton<UIPanelMgr>.Instance.CloseUI(closePanels[i].name);
			}
		}
		closePanels = new List<GameObject>();

		// ResetGameData takes its countdown from the saved map index, not from curMapIndex.
		GameData.ResetGameData();
		//开始游戏重置数值
		Singleton<SceneMgr>.Instance.ChangeScene(curMapSceneName);
		Singleton<DelegateMgr>.Instance.settingMenuTopYinDaoTipState?.Invoke(false);
	}

	/**是否满足兑换体力 */
	public static bool GetStoneExchangeLifeValue()
	{
		bool res = false;
		// True when stones are at least the exchange cost; for example, 30 stones against a cost
		// of 30 qualifies.
		if (GameSaveData.GetCurStoneNum >= GameConstDataManager.exchangeLifeStoneNum)
		{
			res = true;
		}
		return res;
	}

	/**获取打开界面是否通过 */
	public static bool GetOpenPanelResult(string curSceneName = "")
	{
		//本界面
		if (string.IsNullOrEmpty(curSceneName))
		{
			// With no name given, the check compares against the scene of the saved map index.
			curSceneName = OtherGameConstDataManager.curMapSceneName + GameSaveData.GetCurMapIndex;
		}

		bool res = true;

		//游戏界面
		if (SceneManager.GetActiveScene().name == curSceneName)
		{
			// Only an exact match with the active scene name blocks. Any other scene, the hall
			// included, lets the panel open.
			res = false;
		}
		return res;
	}

	/**手机震动 */
	public static void PhoneShake()
	{
		// Vibrates only when the saved vibration setting equals the Current mode.
		if (GameSaveData.GetCurVibrationIndex == (int)AllCurrentVibrationModeEnum.Current)
		{
			Handheld.Vibrate();
		}
	}
}

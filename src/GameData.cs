/*
 * Holds the static state of one round of a jump-and-remove board game, together with its rules.
 * Cells are named row_column, and dictionaries keyed by those names hold each cell's shown/hidden
 * state, object, position and tip marker. A jump snapshots every piece before hiding the
 * jumped-over piece, so BackLastGameResult can pop one snapshot per piece to undo it. GetResults
 * and GetGameResultFromNext decide win or loss from the count of shown pieces, the timer and
 * whether any jump remains. ResetGameData replaces every collection before a round.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameData
{
	/**当前地图的游戏倒计时时间 */
	public static int everyGameTime;

	/**所有游戏物体集合 数值 */
	public static List<string> allGameSceneItemNameInfo = new List<string>();
	/**所有游戏物体集合 数值当前开关状态 */
	public static Dictionary<string, string> allGameSceneItemState = new Dictionary<string, string>();
	/**所有游戏物体集合 具体物体 */
	public static Dictionary<string, GameObject> allGameSceneItems = new Dictionary<string, GameObject>();
	/**所有游戏物体集合 位置 */
	public static Dictionary<string, Vector3> allGameSceneItemPos = new Dictionary<string, Vector3>();
	/**所有游戏物体集合 颜色 */
	public static Dictionary<string, Color> allGameSceneItemColor = new Dictionary<string, Color>();
	/**自身棋子提示 */
	public static Dictionary<string, GameObject> chessBaseTip = new Dictionary<string, GameObject>();
	/**已选中棋子集合 */
	public static List<GameObject> curAllTipItems = new List<GameObject>();

	/**棋子 Parent 物体信息 */
	public static Dictionary<string, List<ChessInfo>> allChessInfo = new Dictionary<string, List<ChessInfo>>();
	/**场景物体名称 */
	public static List<string> allGameSceneItemParentNameInfo = new List<string>();
	/**棋子 Parent 物体信息 */
	public static Dictionary<string, GameObject> allChessParentObj = new Dictionary<string, GameObject>();

	/**判断游戏是否已开始 */
	public static bool startGameIs = false;
	/** 是否返回了上一步*/
	public static bool backChessIs = false;
	/** 双击次数*/
	public static int curDoubleHitTimes = 0;
	/**判断游戏是否已失败 */
	public static bool overGameIs = true;
	/**是否打开了地图选择界面 */
	public static bool openSelectMapPanelIs = false;

	/**第一个棋子的名称 */
	public static string firstClickName = "";
	/**第一个棋子的名称 Last */
	public static string firstClickNameLast = "";
	/**最后一个棋子的名称 */
	public static string lastClickName = "";
	/**第一个对象 */
	public static GameObject firstClickObj = null;
	/**中间对象 */
	public static GameObject middleObj = null;
	/**第二个对象 */
	public static GameObject lastClickObj = null;

	/**当前游戏提示信息的索引 */
	public static int curGameTipInfoIndex = 0;
	/**第一次点击棋子 */
	public static int firstSuccessHide = 0;
	/**判断倒计时是否开始 */
	public static bool startTimer = false;

	/**游戏结束是 动画界面的 title */
	public static string overGameTitle = "";
	/**游戏结束是 动画界面的 时间 */
	public static string overTime = "";

	/**当前获得的石头数量 */
	public static int curGetStoneNum = 0;

	/**判断两个位置之间的棋子能否被吃掉 hideIs 为 true 时隐藏中间的棋子 */
	public static bool IsCanHideNew(string firstClick = "", string lastClick = "", bool hideIs = true)
	{
		bool res = false;
		char separator = OtherGameConstDataManager.charSeparator;
		// Both names must contain the separator or there is no jump. A name like 3_1 splits into
		// row 3 and column 1.
		if (!firstClick.Contains(separator.ToString()) || !lastClick.Contains(separator.ToString()))
		{
			return res;
		}

		string[] firstInfo = firstClick.Split(separator);
		string[] lastInfo = lastClick.Split(separator);

		int firstRow;
		// An unparsable part becomes -1 instead of throwing.
		if (!int.TryParse(firstInfo[0], out firstRow))
		{
			firstRow = -1;
		}
		int firstColumn;
		if (!int.TryParse(firstInfo[1], out firstColumn))
		{
			firstColumn = -1;
		}
		int lastColumn;
		if (!int.TryParse(lastInfo[1], out lastColumn))
		{
			lastColumn = -1;
		}
		int lastRow;
		if (!int.TryParse(lastInfo[0], out lastRow))
		{
			lastRow = -1;
		}

		//中间棋子的名称
		string middleName = "";
		// Horizontal jump: same row, columns two apart; for example, 3_1 to 3_3 gives middle 3_2.
		// The even-sum test always passes when the columns differ by exactly 2.
		if (firstRow == lastRow && firstColumn != lastColumn && Mathf.Abs(firstColumn - lastColumn) == 2)
		{
			// GetResult requires the starting cell to be shown and the landing cell to be hidden.
			if (GetResult(firstClick, lastClick))
			{
				int middleColumn = (firstColumn + lastColumn) / 2;
				if ((firstColumn + lastColumn) % 2 == 0)
				{
					middleName = firstRow + separator.ToString() + middleColumn;
				}
			}
		}
		else if (firstRow != lastRow && firstColumn == lastColumn && Mathf.Abs(firstRow - lastRow) == 2)
		{
			// Vertical jump; for example, 1_2 to 3_2 gives middle 2_2.
			if (GetResult(firstClick, lastClick))
			{
				int middleRow = (firstRow + lastRow) / 2;
				if ((firstRow + lastRow) % 2 == 0)
				{
					middleName = middleRow + separator.ToString() + firstColumn;
				}
			}
		}
		else if (firstRow != lastRow && firstColumn != lastColumn && Mathf.Abs(firstRow - lastRow) == 2 && Mathf.Abs(firstColumn - lastColumn) == 2 && GetResult(firstClick, lastClick))
		{
			int middleRow = (firstRow + lastRow) / 2;
			int middleColumn = (firstColumn + lastColumn) / 2;
			// Diagonal jumps count only when row minus column is equal at both ends. So 2_2 to 4_4
			// (middle 3_3) passes, while 2_4 to 4_2 does not.
			if ((firstRow + lastRow) % 2 == 0 && (firstColumn + lastColumn) % 2 == 0 && firstRow - firstColumn == lastRow - lastColumn)
			{
				middleName = middleRow + separator.ToString() + middleColumn;
			}
		}

		// The middle cell must exist as a board object and be shown; its state entry is read under
		// the same name.
		if (!string.IsNullOrEmpty(middleName) && allGameSceneItems.ContainsKey(middleName))
		{
			if (allGameSceneItemState[middleName] == OtherGameConstDataManager.stateShow)
			{
				res = true;
			}
			// With hideIs false the method only tests, which is how GameOperateTip and
			// GetNextResult use it.
			if (hideIs)
			{
				if (res)
				{
					// The snapshot is taken before the middle piece changes, so undo restores the
					// board as it was before this jump.
					SaveAllChessLastInfo();
					allGameSceneItemState[middleName] = OtherGameConstDataManager.stateHide;
					allGameSceneItems[middleName].SetActive(false);
					CloseTipAnimation();
					middleObj = allGameSceneItems[middleName];
				}
			}
		}
		return res;
	}

	/**第一个位置有棋子 且 第二个位置为空 */
	private static bool GetResult(string firstClick = "", string lastClick = "")
	{
		if (allGameSceneItemState.ContainsKey(firstClick) && allGameSceneItemState.ContainsKey(lastClick))
		{
			if (allGameSceneItemState[firstClick] == OtherGameConstDataManager.stateShow && allGameSceneItemState[lastClick] == OtherGameConstDataManager.stateHide)
			{
				return true;
			}
			return false;
		}
		return false;
	}

	/**显示选中棋子可以跳到的位置提示 */
	public static void GameOperateTip(string firstClick = "")
	{
		// Old markers are turned off before the list is replaced; otherwise they would stay lit
		// with nothing left referencing them.
		CloseTipAnimation();
		curAllTipItems = new List<GameObject>();
		if (allGameSceneItemState.ContainsKey(firstClick))
		{
			for (int i = 0; i < allGameSceneItemNameInfo.Count; i++)
			{
				string itemName = allGameSceneItemNameInfo[i];
				// A cell gets a marker when the selected piece could jump onto it. No piece is
				// hidden here.
				if (itemName != firstClick && IsCanHideNew(firstClick, itemName, false) && chessBaseTip.ContainsKey(itemName))
				{
					GameObject tipObj = chessBaseTip[itemName];
					curAllTipItems.Add(tipObj);
				}
			}
		}
		for (int i = 0; i < curAllTipItems.Count; i++)
		{
			if (curAllTipItems[i] != null)
			{
				// Each marker's first child is the part that gets shown or hidden.
				curAllTipItems[i].transform.GetChild(0).gameObject.SetActive(true);
			}
		}
	}

	/**打开提示动画 */
	private static void OpenTipAnimation()
	{
		for (int i = 0; i < curAllTipItems.Count; i++)
		{
			curAllTipItems[i].transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	/**关闭提示动画 */
	public static void CloseTipAnimation()
	{
		// Turns off the first child of every current marker and keeps the list itself.
		for (int i = 0; i < curAllTipItems.Count; i++)
		{
			curAllTipItems[i].transform.GetChild(0).gameObject.SetActive(false);
		}
	}

	/**重置游戏数据 */
	public static void ResetGameData()
	{
		// Collections are replaced rather than cleared, so any reference taken to the old ones
		// keeps the previous round's data.
		allGameSceneItemNameInfo = new List<string>();
		allGameSceneItemState = new Dictionary<string, string>();
		allGameSceneItems = new Dictionary<string, GameObject>();
		allGameSceneItemPos = new Dictionary<string, Vector3>();
		allGameSceneItemColor = new Dictionary<string, Color>();
		chessBaseTip = new Dictionary<string, GameObject>();
		curAllTipItems = new List<GameObject>();
		allChessInfo = new Dictionary<string, List<ChessInfo>>();
		allGameSceneItemParentNameInfo = new List<string>();
		allChessParentObj = new Dictionary<string, GameObject>();

		startGameIs = false;
		backChessIs = false;
		// overGameIs starts true, so the round counts as not running until other code clears it.
		overGameIs = true;
		openSelectMapPanelIs = false;

		firstClickName = "";
		firstClickNameLast = "";
		lastClickName = "";
		overGameTitle = "";
		overTime = "";

		firstClickObj = null;
		middleObj = null;
		lastClickObj = null;

		curGameTipInfoIndex = 0;
		firstSuccessHide = 0;
		curGetStoneNum = 0;
		curDoubleHitTimes = 0;

		// The countdown comes from the map table at the saved map index, so that index must be
		// saved before this call.
		everyGameTime = (int)MyTable_MapInfo.mapInfo[GameSaveData.GetCurMapIndex].gameTime;
		startTimer = false;
	}

	/**获取当前游戏提示信息 */
	public static string GetCurGameTipInfo(int index)
	{
		string res = "";
		if (GameSaveData.GetCurLanguageIndex == 0)
		{
			// Language index 0 reads the first table and any other index reads the English table.
			// A missing key leaves null.
			GameTipInfo.gameAllTipInfo.TryGetValue(index, out res);
		}
		else
		{
			GameTipInfo.gameAllTipInfoEn.TryGetValue(index, out res);
		}
		return res;
	}

	/**判断游戏结果 */
	public static void GetResults()
	{
		int showNums = 0;
		for (int i = 0; i < allGameSceneItemNameInfo.Count; i++)
		{
			string itemName = allGameSceneItemNameInfo[i];
			if (allGameSceneItemState.ContainsKey(itemName) && allGameSceneItemState[itemName] == OtherGameConstDataManager.stateShow)
			{
				showNums++;
			}
		}

		// Win: one piece or none left with time not negative. Loss: more than one piece left with
		// time at or below zero.
		if (showNums <= 1 && everyGameTime >= 0)
		{
			//游戏成功
			curGameTipInfoIndex = 7;
			Singleton<DelegateMgr>.Instance.settingTitleTxtInfo?.Invoke(0f, false);
			overGameIs = true;
			AccountData.OpenEndWinPanel();
		}
		else if (showNums > 1 && everyGameTime <= 0)
		{
			//时间到 游戏失败
			curGameTipInfoIndex = 8;
			Singleton<DelegateMgr>.Instance.settingTitleTxtInfo?.Invoke(0f, false);
			overGameIs = true;
			AccountData.OpenEndFailPanel();
		}
		// Runs after either branch. Its own tests (time above zero and more than one piece) keep
		// it from firing a second result after a win or a timeout.
		GetGameResultFromNext();
	}

	/**判断是否还有可以走的下一步 */
	public static bool GetNextResult()
	{
		bool res = false;
		Dictionary<string, string> itemState = allGameSceneItemState;
		for (int i = 0; i < allGameSceneItemNameInfo.Count; i++)
		{
			// Stops the outer loop as soon as any jump is found.
			if (res)
			{
				break;
			}
			string firstName = "";
			string itemName = allGameSceneItemNameInfo[i];
			if (itemState.ContainsKey(itemName) && itemState[itemName] == OtherGameConstDataManager.stateShow)
			{
				firstName = itemName;
				for (int j = 0; j < allGameSceneItemNameInfo.Count; j++)
				{
					string lastName = "";
					if (allGameSceneItemNameInfo[j] != firstName)
					{
						string otherName = allGameSceneItemNameInfo[j];
						// Only hidden cells are tried as landing spots, each through IsCanHideNew
						// in test mode. The search pairs every shown piece with every hidden cell.
						if (itemState.ContainsKey(otherName) && itemState[otherName] == OtherGameConstDataManager.stateHide)
						{
							lastName = otherName;
							res = IsCanHideNew(firstName, lastName, false);
							if (res)
							{
								break;
							}
						}
					}
				}
			}
		}
		return res;
	}

	/**没有下一步可走时 游戏失败 */
	public static void GetGameResultFromNext()
	{
		if (everyGameTime > 0 && !GetNextResult() && GetGameSceneItemsNums() > 1)
		{
			curGameTipInfoIndex = 8;
			Singleton<DelegateMgr>.Instance.settingTitleTxtInfo?.Invoke(0f, false);
			overGameIs = true;
			AccountData.OpenEndFailPanel();
		}
	}

	/**返回上一步 消耗一个石头 */
	public static void BackLastGameResult()
	{
		// Undo costs one stone. With none, tip 33 shows and nothing changes.
		if (GameSaveData.GetCurStoneNum < 1)
		{
			Singleton<TipsMgr>.Instance.OpenTips(33);
			return;
		}

		bool backIs = false;
		// A removed piece keeps the name of its last cell, where a restored piece may stand again.
		List<string> shownNames = new List<string>();
		for (int i = 0; i < allGameSceneItemParentNameInfo.Count; i++)
		{
			string parentName = allGameSceneItemParentNameInfo[i];
			if (allChessInfo.ContainsKey(parentName))
			{
				List<ChessInfo> chessInfos = allChessInfo[parentName];
				if (chessInfos.Count > 0)
				{
					// Pops the newest snapshot of each piece. Since every jump snapshots all
					// pieces, one undo reverts one jump across the whole board.
					ChessInfo lastInfo = chessInfos[chessInfos.Count - 1];
					GameObject parentObj = allChessParentObj[parentName];
					string lastName = lastInfo.lastName;
					// The child's name is set back to the cell the piece stood on, which is also
					// the key into the position and state dictionaries.
					parentObj.transform.GetChild(0).gameObject.name = lastName;
					if (!shownNames.Contains(lastName)) allGameSceneItemState[lastName] = lastInfo.lastState;
					if (lastInfo.lastState == OtherGameConstDataManager.stateHide)
					{
						parentObj.SetActive(false);
					}
					else
					{
						parentObj.SetActive(true);
						parentObj.transform.position = allGameSceneItemPos[lastName];
						shownNames.Add(lastName);
					}
					// A hidden piece maps its old cell only if no shown piece has claimed that
					// cell in this pass. This way the order of pieces never lets a removed piece
					// mask a restored one.
					if (parentObj.activeSelf || !shownNames.Contains(lastName)) allGameSceneItems[lastName] = parentObj;
					chessInfos.Remove(lastInfo);
					allChessInfo[parentName] = chessInfos;
					backChessIs = true;
					backIs = true;
				}
			}
		}

		// The stone is charged and tip 32 shown only when at least one snapshot was popped. With
		// no history, tip 33 shows at no cost.
		if (backIs)
		{
			Tracking.Instance.setEvent(SdkConstDefine.EVENT_BackChess);
			GameSaveData.UpdateCurStoneNum(-1);
			Singleton<DelegateMgr>.Instance.stoneTextAnim?.Invoke(0, "-1");
			Singleton<TipsMgr>.Instance.OpenTips(32);
			return;
		}
		Singleton<TipsMgr>.Instance.OpenTips(33);
	}

	/**保存所有棋子上一步的信息 */
	public static void SaveAllChessLastInfo()
	{
		for (int i = 0; i < allGameSceneItemParentNameInfo.Count; i++)
		{
			string parentName = allGameSceneItemParentNameInfo[i];
			// A piece's history list is created on its first snapshot.
			if (!allChessInfo.ContainsKey(parentName))
			{
				List<ChessInfo> newInfos = new List<ChessInfo>();
				allChessInfo.Add(parentName, newInfos);
			}
			List<ChessInfo> chessInfos = allChessInfo[parentName];
			GameObject parentObj = allChessParentObj[parentName];
			string chessName = parentObj.transform.GetChild(0).gameObject.name;
			ChessInfo chessInfo = new ChessInfo();
			chessInfo.lastName = chessName;
			// The saved state follows whether the piece's parent object is active.
			chessInfo.lastState = parentObj.activeSelf ? OtherGameConstDataManager.stateShow : OtherGameConstDataManager.stateHide;
			chessInfos.Add(chessInfo);
			allChessInfo[parentName] = chessInfos;
		}
	}

	/**获取场景中剩余棋子数量 */
	public static int GetGameSceneItemsNums()
	{
		// Counts cells whose state is shown, the same count GetResults uses.
		int showNums = 0;
		for (int i = 0; i < allGameSceneItemNameInfo.Count; i++)
		{
			string itemName = allGameSceneItemNameInfo[i];
			if (allGameSceneItemState.ContainsKey(itemName) && allGameSceneItemState[itemName] == OtherGameConstDataManager.stateShow)
			{
				showNums++;
			}
		}
		return showNums;
	}
}

/*
 * Handles input for one board piece. The first click on an unstarted board starts the game: it
 * hides this piece, marks its cell hidden and spends a life. After that, a press, drag and release
 * moves a piece. While dragging, Update makes the piece follow the mouse at a fixed height. On
 * release, the code checks the pair held in GameData: firstClickName comes from the press, and
 * lastClickName is set by ItemDetection when the dragged piece touches another. If the pair is
 * accepted, the dragged piece takes over the target cell; otherwise it returns to its saved
 * position. The expected order is ItemOnClick, then ItemOnStartBegining, then ItemOnDraging, then
 * ItemOnClickUp or ItemOnEndDrag.
 */
using UnityEngine;
using static GameSceneTagManager;
using static OtherGameConstDataManager;


public class GameSceneItemOnClick : MonoBehaviour
{
    /// <summary>
    /// Set only by MyOnDraging and cleared by MyEndDrag. While it is true, Update moves the piece
    /// every frame.
    /// </summary>
    private bool startDragIs = false;
    private Vector3 startPos;
    /// <summary>
    /// Height the piece is held at while dragged: 0.1 above where it stood when pressed.
    /// </summary>
    private float startPosY;

    #region 不停更新
    private void Update()
    {
        if (startDragIs)
        {
            // Keeping the piece's own screen depth makes ScreenToWorldPoint return a point at the
            // same distance from the camera.
            Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            Vector3 nextScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            transform.position = Camera.main.ScreenToWorldPoint(nextScreenSpace);


            Vector3 curPos = transform.position;
            // The height is then pinned, so the piece slides on a horizontal plane.
            curPos.y = startPosY;
            transform.position = curPos;
        }
    }
    #endregion

    private bool IsGameItem()
    {
        return gameObject.transform.CompareTag(gameItem);
    }
    public void ItemOnClick()
    {

        // Runs only before the game has started. This click opens the board by hiding the chosen
        // piece.
        if (GameData.startGameIs == false && IsGameItem())
        {

            GameData.startGameIs = true;
            GameData.overGameIs = false;

            this.gameObject.SetActive(false);
            string curItemChildsName = transform.GetChild(0).gameObject.name;
            if (GameData.allGameSceneItemState.ContainsKey(curItemChildsName))
            {
                GameData.allGameSceneItemState[curItemChildsName] = stateHide;
            }

            //点击场景的时候告知
            GameData.curGameTipInfoIndex = 2;
            Singleton<DelegateMgr>.Instance.settingTitleTxtInfo?.Invoke(3f, true);

            // Each game started this way costs one life.
            GameSaveData.UpdateCurLifeValue(-1);

            GameData.GetResults();
        }
       
    }


    #region 鼠标点击某个棋子的时候抬起
    public void ItemOnClickUp()
    {
        // Release only matters while a game is running and not over. MyEndDrag also does nothing
        // unless a drag began.
        if (GameData.startGameIs && GameData.overGameIs == false)
        {
            MyEndDrag();

        }
    }
    #endregion


    #region 鼠标按下的时候
    public void ItemOnStartBegining()
    {

        if (GameData.startGameIs && GameData.overGameIs == false && IsGameItem())
        {
            string curItemChildsName = transform.GetChild(0).gameObject.name;
            // The state-map check requires that the board builder registered this piece.
            if (GameData.allGameSceneItemState.ContainsKey(curItemChildsName) &&
                transform.CompareTag(gameItem))
            {
                startPosY = transform.position.y + 0.1f;
                // The press sets the first name and object of the pair. lastClickName is filled in
                // later by the trigger in ItemDetection.
                GameData.firstClickName = curItemChildsName;
                GameData.firstClickObj = this.gameObject;
                GameData.GameOperateTip(GameData.firstClickName);
            }

            

        }


    }
    #endregion


    #region 棋子拖拽
    private void MyOnDraging()
    {
        if (GameData.startGameIs && GameData.overGameIs == false && IsGameItem())
        {
            startDragIs = true;
        }
    }


    public void ItemOnDraging()
    {
        MyOnDraging();
    }

    public void ItemOnEndDrag()
    {
        MyEndDrag();
    }

    private void MyEndDrag()
    {
        // Pointer-up and end-drag can both reach this method. Clearing startDragIs first makes the
        // second call do nothing.
        if (startDragIs)
        {
            startDragIs = false;
            if (IsGameItem())
            {
                string separator = charSeparator.ToString();

                // Both names must contain the separator, that is, look like cell names. A name
                // left as "" because no trigger fired fails this check.
                if (GameData.firstClickName.Contains(separator) &&
                GameData.lastClickName.Contains(separator))
                {
                    // The third argument is true only here, on release. ItemDetection calls the
                    // same check with false while hovering.
                    if (GameData.IsCanHideNew(GameData.firstClickName, GameData.lastClickName, true))
                    {

                        if (GameData.firstClickObj != null)
                        {
                            //如果第一个棋子的位置被占用还原
                            if (GameData.allGameSceneItemState.ContainsKey(GameData.firstClickName))
                            {
                                GameData.allGameSceneItemState[GameData.firstClickName] = stateHide;
                            }

                            if (GameData.lastClickObj != null)
                            {
                                //还原最初被占用的状态
                                //首先找到最初的状态
                                if (GameData.allGameSceneItemState.ContainsKey(GameData.lastClickName))
                                {
                                    // The target cell is shown again, because the dragged piece
                                    // now sits on it.
                                    GameData.allGameSceneItemState[GameData.lastClickName] = stateShow;
                                }

                                //因为重新移动了位置，所以需要更新被占用的数组数据
                                GameData.firstClickObj.transform.position = GameData.allGameSceneItemPos[GameData.lastClickName];


                                //因为被占用了，所以需要更改棋盘名字，在新的位置上
                                GameData.firstClickObj.transform.GetChild(0).gameObject.name = GameData.lastClickName;

                                //更新游戏当中对应棋子的名字
                                GameData.allGameSceneItems[GameData.lastClickName] = GameData.firstClickObj;


                            }


                            //如果是第一次消除，则给出游戏消除的提示
                            if (GameData.firstSuccessHide == 0)
                            {
                                // A 0/1 flag, so the success tip shows only for the first accepted
                                // move.
                                GameData.firstSuccessHide = 1;

                                //点击成功消除的时候告知
                                GameData.curGameTipInfoIndex = 5;
                                Singleton<DelegateMgr>.Instance.settingTitleTxtInfo?.Invoke(3f, true);
                            }

                            //点击消除奖励棋子数量
                            GameData.curGetStoneNum++;

                            //更新游戏的连击次数
                            UpdateCurDoubleHitTimes();

                            GameData.firstClickName = "";
                            GameData.lastClickName = "";
                            GameData.firstClickObj = null;

                            GameData.GetResults();
                        }
                    }
                    else
                    {
                        //棋子还原位置
                        if (GameData.allGameSceneItemPos.ContainsKey(GameData.firstClickName))
                        {
                            this.transform.position = GameData.allGameSceneItemPos[GameData.firstClickName];
                        }

                        //点击失败
                          GameData.curGameTipInfoIndex = 4;
                        Singleton<DelegateMgr>.Instance.settingTitleTxtInfo?.Invoke(3f, true);

                        GameData.firstClickName = "";
                        GameData.lastClickName = "";
                        GameData.firstClickObj = null;
                        GameData.lastClickObj = null;

                        //如果失败较长的话，可以加上震动
                        AccountData.PhoneShake();
                    }
                }
                else
                {
                    // Reached when either name lacks the separator, for example when the piece is
                    // released away from any other piece. The piece snaps back, with no failure
                    // tip and no reset of the pair.
                    Debug.Log("首次点击棋子的名字3：" + GameData.firstClickName);
                    //棋子还原位置
                    if (GameData.allGameSceneItemPos.ContainsKey(GameData.firstClickName))
                    {
                        this.transform.position = GameData.allGameSceneItemPos[GameData.firstClickName];
                    }
                }

                // Runs after every finished drag of a game item, whether or not the move was
                // accepted.
                GameData.CloseTipAnimation();

            }
        }
    }

    /// <summary>
    /// Counts consecutive accepted moves that start from the same cell name, up to the current
    /// map's doubleHitTimes. With a cap of 3, moves from cell A, A, then B give 1, 2, then 1. Once
    /// the count reaches the cap, nothing changes, even for a new start cell.
    /// </summary>
    private void UpdateCurDoubleHitTimes()
    {
        MyTable_MapInfo.Data mapItem = MyTable_MapInfo.mapInfo[GameSaveData.GetCurMapIndex];
        //如果当前游戏的连击次数小于最大连击次数才会加
        if (GameData.curDoubleHitTimes < mapItem.doubleHitTimes)
        {
            if (string.IsNullOrEmpty(GameData.firstClickNameLast))
            {
                GameData.firstClickNameLast = GameData.firstClickName;
            }

            if (GameData.firstClickNameLast == GameData.firstClickName)
            {
                GameData.curDoubleHitTimes++;
            }
            else
            {
                GameData.firstClickNameLast = GameData.firstClickName;
                GameData.curDoubleHitTimes = 1;
            }
        }
    }
    #endregion

   

   



}

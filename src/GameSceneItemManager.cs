/*
 * Builds the board at scene start and then opens the timer panel and turns on background music. It
 * walks a triangular grid of (row, column) cells. For each cell listed in allChessPos, it spawns a
 * randomly chosen, randomly colored piece and a tip base, and registers both in GameData's shared
 * collections under the cell name row-separator-column. Pieces go to allBornPoints and tip bases
 * to allTipPoints by a running index, so both arrays need at least as many entries as there are
 * matching cells.
 */
using System.Collections.Generic;
using UnityEngine;
using static GameSceneTagManager;
using static OtherGameConstDataManager;

public class GameSceneItemManager : MonoBehaviour
{
    public List<Vector2> allChessPos = new List<Vector2>();
    //预制体
    public GameObject[] gameSceneItemPrefabs;
    //出生位置
    public Transform[] allBornPoints;

    //提示位置
    public Transform[] allTipPoints;

    //预制体
    public GameObject gameSceneItemDiZuoPre;
    //父物体
    public Transform chessParent;

    public int rolums = 0;
    public int colums = 0;
    // Start is called before the first frame update
    void Start()
    {
        InitGameSceneNew();

        AccountData.OpenTimerPanel(null);
        //开启背景音乐
        Singleton<DelegateMgr>.Instance.switchGameBgMusic?.Invoke(true, 0);
    }

    private void InitGameSceneNew()
    {
        int index = 0;
        // Row i holds columns 0..i, so rolums = 3 visits (0,0), (1,0), (1,1), (2,0), (2,1), (2,2).
        // Cells not in allChessPos are skipped and use no spawn point.
        for (int i = 0; i < rolums; i++)
        {
            for (int j = 0; j <= i; j++)
            {
                Vector2 curVector = new Vector2(i, j);
                if (allChessPos.Contains(curVector))
                {
                    GameObject curGameObj = Instantiate(gameSceneItemPrefabs[Random.Range(0, gameSceneItemPrefabs.Length)]);
                    // The parent gets chessParentName plus row and column, while its first child
                    // gets just row-separator-column. That child name is the key into the
                    // per-piece dictionaries below.
                    curGameObj.name = chessParentName + charSeparator.ToString() + i + charSeparator.ToString() + j;

                    GameData.allGameSceneItemParentNameInfo.Add(curGameObj.name);
                    // Dictionary.Add throws on an existing key, so these maps must be empty before
                    // a new board is built.
                    GameData.allChessParentObj.Add(curGameObj.name, curGameObj);

                    curGameObj.transform.GetChild(0).gameObject.name = i + charSeparator.ToString() + j;
                    string curName = curGameObj.transform.GetChild(0).gameObject.name;

                    curGameObj.transform.position = allBornPoints[index].position;
                    curGameObj.transform.SetParent(chessParent);


                    Color currentColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
                    // Reading .material gives this renderer its own material instance, so each
                    // piece keeps its own random color.
                    curGameObj.GetComponentInChildren<MeshRenderer>().material.color = currentColor;

                    GameData.allGameSceneItemPos.Add(curName, curGameObj.transform.position);
                    GameData.allGameSceneItemColor.Add(curName, currentColor);
                    GameData.allGameSceneItems.Add(curName, curGameObj);

                    // Unlike the dictionaries above, the name list and the state map accept
                    // existing entries, and the state is reset to stateShow either way.
                    if (GameData.allGameSceneItemNameInfo.Contains(curName) == false)
                    {
                        GameData.allGameSceneItemNameInfo.Add(curName);
                    }

                    //棋子状态
                    if (GameData.allGameSceneItemState.ContainsKey(curName))
                    {
                        GameData.allGameSceneItemState[curName] = stateShow;
                    }
                    else
                    {
                        GameData.allGameSceneItemState.Add(curName, stateShow);
                    }

                    //提示棋子光环
                    GameObject curTipBaseObj = Instantiate(gameSceneItemDiZuoPre);
                    curTipBaseObj.name = curName;
                    curTipBaseObj.transform.position = allTipPoints[index].position;
                    curTipBaseObj.transform.SetParent(chessParent);
                    // The base's first child, the tip highlight, starts hidden.
                    curTipBaseObj.transform.GetChild(0).gameObject.SetActive(false);
                    GameData.chessBaseTip.Add(curName, curTipBaseObj);
                    // Advanced only for spawned cells, so spawn point k goes to the k-th matching
                    // cell in row order.
                    index++;
                }
            }
        }
    }

    private void OnApplicationPause(bool pause)
    {

    }
    private void OnApplicationQuit()
    {

    }

    private void OnDestroy()
    {
        Debug.Log("退出程序");
    }
}

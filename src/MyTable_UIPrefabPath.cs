/*
 * Maps ids to Resources paths of UI prefabs; id 1 is the same path TipsMgr loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class MyTable_UIPrefabPath
{
    public static Dictionary<int, string> myUIPrefabPathInfo = new Dictionary<int, string>()
    {
        {0,"Prefabs/UIPrefabs/numTxtAnim"},
        {1,"Prefabs/UIPrefabs/TipPrefab"},
    };
}

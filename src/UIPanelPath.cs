/*
 * Maps panel names to Resources prefab paths; its keys are the names OpenUI and CreateUI accept,
 * and a loaded panel is renamed to its key.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A name absent here makes CreateUI return null.
/// </summary>
public class UIPanelPath
{
    //一个存储了所有界面的路径的字典
    public static Dictionary<string, string> Path = new Dictionary<string, string>()
    {
        {"MenuPanel","Prefabs/UIPanel/MyUIPanel/MenuPanel" },
        {"HallPanel","Prefabs/UIPanel/MyUIPanel/HallPanel" },
        {"SettingPanel","Prefabs/UIPanel/MyUIPanel/SettingPanel" },
        {"MapSelectPanel","Prefabs/UIPanel/MyUIPanel/MapSelectPanel" },
        {"TimerPanel","Prefabs/UIPanel/MyUIPanel/TimerPanel" },
        {"EndPanelFail","Prefabs/UIPanel/MyUIPanel/EndPanelFail" },
        {"EndPanelWin","Prefabs/UIPanel/MyUIPanel/EndPanelWin" },
        {"GuidancePanel","Prefabs/UIPanel/MyUIPanel/GuidancePanel" },
    };
}

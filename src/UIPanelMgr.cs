/*
 * Opens and closes UI panels by name. A panel is loaded from its UIPanelPath Resources path on
 * first open, parented under one of three root objects found in the constructor, and cached in
 * UIDict; closing only deactivates it and removes it from UIOpenDict, so reopening reactivates the
 * cached object. Panels are keyed by GameObject name, which CreateUI sets to the panel name, and
 * Clear destroys every cached panel.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIPanelMgr : Singleton<UIPanelMgr>
{
    /// <summary>
    /// 所有打开过的面板
    /// </summary>
    Dictionary<string, GameObject> UIDict;
    /// <summary>
    /// 当前打开的面板
    /// </summary>
    Dictionary<string, GameObject> UIOpenDict;

    //头部面板，用于收集所有被打开的子面板
    private List<GameObject> allUIPanelParent;
    /// <summary>
    /// The roots are added in order, so parentLayer 0 is DialogRootUI, 1 is DialogRootOtherUI and 2
    /// is DialogRootTipUI.
    /// </summary>
    private GameObject DialogRootUI;
    private GameObject DialogRootOtherUI;
    private GameObject DialogRootTipUI;
    public UIPanelMgr()
    {
        UIDict = new Dictionary<string, GameObject>();
        UIOpenDict = new Dictionary<string, GameObject>();
        allUIPanelParent = new List<GameObject>();
        // GameObject.Find matches active objects only, so these roots must be active when the
        // manager is first used.
        DialogRootUI = GameObject.Find("Dialog/DialogRoot/DialogRootUI");
        allUIPanelParent.Add(DialogRootUI);
        DialogRootOtherUI = GameObject.Find("Dialog/DialogRootOther/DialogRootOtherUI");
        allUIPanelParent.Add(DialogRootOtherUI);
        DialogRootTipUI = GameObject.Find("Dialog/DialogRootTip/DialogRootTipUI");
        allUIPanelParent.Add(DialogRootTipUI);
    }

    /// <summary>
    /// 创建一个面板
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject CreateUI(string name)
    {
        //1、自动根据界面名称来拿到界面相对于Resources文件夹的路径
        string path = "";
        //1.1在字典中找对应的名称
        if (UIPanelPath.Path.TryGetValue(name, out path))
        {
            //2、根据路径去加载指定的面板
            //2.1使用resources的api加载内存
            Object obj = Resources.Load(path);
            // A name missing from UIPanelPath, or a path that loads nothing, returns null.
            if (obj != null)
            {
                GameObject uiObj = Object.Instantiate(obj) as GameObject;
                // A prefab saved inactive is switched on after instantiating.
                if (!uiObj.activeSelf)
                {
                    uiObj.SetActive(true);
                }
                // Renaming drops the "(Clone)" suffix so the name equals the dictionary key used
                // by CloseUI(GameObject) and by the closePanel list.
                uiObj.name = name;
                return uiObj;
            }
        }
        return null;
    }


    /// 打开一个面板：比如EndPause打开，那么FightPanel则要关闭
    /// // <param name="uiName">要打开面板的名称</param>
    /// // <param name="parentLayer">要打开面板的层级</param>
    /// // <param name="closePanel">要关闭的面板</param>
    public GameObject OpenUI(string uiName, int parentLayer = 0, List<GameObject> closePanel = null)
    {
        //关闭掉所有之前的传入的面板
        if (closePanel != null)
        {
            // Only panels this manager loaded are closed, and the panel being opened is skipped,
            // so passing it in the list does not hide it.
            for (int i = 0; i < closePanel.Count; i++)
            {
                if (closePanel[i] != null)
                {
                    string name = closePanel[i].name;
                    if (UIDict.ContainsKey(name))
                    {
                        if (name != uiName)
                        {
                            CloseUI(name);
                        }
                    }

                }
            }
        }
        GameObject ui = null;
        //1、先判断一下，之前是否有打开过
        if (UIDict.ContainsKey(uiName))
        {
            //1.1如果在之前加载过，那么说明，界面就需要被显示，并且需要把界面拿出来
            UIDict.TryGetValue(uiName, out ui);
            // Unity's null check also treats a destroyed cached panel as null; then nothing is
            // shown and null is returned.
            if (ui != null)
            {
                // A reopened panel goes back into UIOpenDict, since HandlerClose removed it there.
                ui.SetActive(true);
                UIOpenDict[uiName] = ui;
            }
        }
        else
        {
            //2、自动根据面板名称创建面板
            ui = CreateUI(uiName);
            // parentLayer is used only here, so a reopened panel keeps the parent it got when
            // first created.
            if (ui != null)
            {
                //3、自动根据面板要显示的层级挂载在指定的结点下
                ui.transform.SetParent(allUIPanelParent[parentLayer].transform, false);
                ui.SetActive(true);
                //4、记录谁被加载过
                UIDict.Add(uiName, ui);
                UIOpenDict.Add(uiName, ui);
            }
        }

        //5、把界面更新一下(渲染的时候会有先后顺序)
        //一开始会自动打开第1个首页，由于创建后在父对象的下面，会卡住后面打开的
        if (ui != null)
            ui.transform.SetAsLastSibling();

        // Null when the panel could not be created or its cached object is gone.
        return ui;
    }


    /// <summary>
    /// 关闭指定界面
    /// </summary>
    /// <param name="uiName"></param>
    public void CloseUI(string uiName)
    {
        GameObject ui;
        //1、先判断一下界面，是否被加载过
        if (UIDict.TryGetValue(uiName, out ui))
        {
            HandlerClose(ui);
        }
    }

    /// <summary>
    /// 关闭指定界面2
    /// </summary>
    /// <param name="uiObj"></param>
    public void CloseUI(GameObject uiObj)
    {
        // The lookup uses the object's name, so a panel renamed after opening is not closed.
        string name = uiObj.name;
        if (UIDict.ContainsKey(name))
        {
            HandlerClose(uiObj);
        }
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        // The open list is emptied first, then every cached panel is destroyed.
        UIOpenDict.Clear();
        //清空
        foreach (var item in UIDict)
        {
            // Destroy does not change the dictionary, so the enumeration is not disturbed; the
            // objects are removed at the end of the frame.
            GameObject.Destroy(UIDict[item.Key]);
        }
        UIDict.Clear();
    }

    /// <summary>
    /// 统一处理关闭
    /// </summary>
    /// <param name="uiObj"></param>
    private void HandlerClose(GameObject uiObj)
    {
        uiObj.SetActive(false);
        // Removing a name that is not open does nothing.
        UIOpenDict.Remove(uiObj.name);
    }
}

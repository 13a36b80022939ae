using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Launches the game through the host and plays it with the host's typed touches.</summary>
static class Play
{
    /// <summary>The opening tap and the jumps that win the first map.</summary>
    public static readonly string[] WinFirstMap =
        { "tap 1_0", "move 3_0 1_0", "move 0_0 2_0", "move 2_2 0_0", "move 2_0 2_2", "move 3_3 1_1", "move 0_0 2_2", "move 3_1 3_3", "move 3_3 1_1" };

    /// <summary>The opening tap and the jumps that leave five pieces stuck on the first map.</summary>
    public static readonly string[] StuckOnFirstMap = { "tap 1_0", "move 3_0 1_0", "move 0_0 2_0", "move 3_2 1_0", "move 2_0 0_0" };

    /// <summary>A fresh launch from a clean engine and fresh singletons, with these saved prefs.</summary>
    public static void Launch(Dictionary<string, object> prefs = null)
    {
        Engine.Reset();
        foreach (var pref in prefs ?? new Dictionary<string, object>())
        {
            if (pref.Value is int i) PlayerPrefs.SetInt(pref.Key, i); else PlayerPrefs.SetFloat(pref.Key, (float)pref.Value);
        }
        Relaunch();
    }

    /// <summary>A later launch with the prefs that this one saves.</summary>
    public static void Relaunch()
    {
        string file = Path.GetTempFileName();
        Engine.prefsFile = file;
        PlayerPrefs.Save();
        Singleton<DelegateMgr>.ReleaseInstance();
        Singleton<UIPanelMgr>.ReleaseInstance();
        Singleton<TipsMgr>.ReleaseInstance();
        Singleton<SoundMgr>.ReleaseInstance();
        Singleton<SceneMgr>.ReleaseInstance();
        foreach (var name in new[] { "sInstance", "IsCreate" })
            typeof(MonoSingleton<PoolMgr>).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, name == "IsCreate" ? (object)false : null);
        AccountData.closePanels = new List<GameObject>();
        GameData.ResetGameData();
        MyADManager.getLifeValueADIsStartCallBack = MyADManager.getStoneNumADIsStartCallBack = false;
        Tracking.Instance.events.Clear();
        Program.Start(file);
        Engine.prefsFile = null;
        File.Delete(file);
    }

    /// <summary>Typed touches, each followed by its frames; no callback may throw.</summary>
    public static void Do(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Do(line);
            Assert.Empty(Engine.errors);
        }
    }

    /// <summary>The start of a round on the saved map: the menu's start button, then the scene load.</summary>
    public static void StartRound() => Do("click MenuPanel/startBtn", "wait 0.5");

    public static bool Shown(string path) => GameObject.Find(path) != null;

    public static string Text(string path) => GameObject.Find(path).GetComponent<Text>().text;

    /// <summary>The texts of the tips on screen.</summary>
    public static List<string> Tips()
    {
        var panel = GameObject.Find("TipPanel").transform;
        return Enumerable.Range(0, panel.childCount).Select(i => panel.GetChild(i).GetComponent<Text>().text).ToList();
    }

    public static string Tip(int id) => TableDataManager.ReadMyTable_LanguageInfo(id);

    /// <summary>The number of life icons on the menu.</summary>
    public static int LifeIcons() => Enumerable.Range(0, 5).Count(i => Shown("MenuPanel/allLifeValue_" + i));

    public static Dictionary<string, object> Prefs(params (string key, object value)[] values) => values.ToDictionary(v => v.key, v => v.value);
}

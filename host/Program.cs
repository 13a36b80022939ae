// The start: plays Unity's part for the game's scripts. It registers the scenes and prefabs,
// loads LoginScene, runs the frame loop and turns each typed line into one touch of the player:
//   click PATH        press the Button at that path (e.g. MenuPanel/startBtn)
//   tap CELL          tap the piece on a cell such as 2_1 (the opening tap)
//   move FROM TO      drag the piece on FROM over cell TO and let go
//   slide PATH VALUE  move a Slider
//   key NAME          press a key for one frame
//   wait SECONDS      let time pass
//   show              print the active scene and the tree of active objects with their texts
// End of input quits. PlayerPrefs are kept in a file between launches (the one argument, by
// default game.prefs in the working directory).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "game.prefs");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Do(line);
            PlayerPrefs.Save();
        }
        return 0;
    }

    /// <summary>A fresh player: the saved prefs, the scenes and prefabs, LoginScene and the frames that take it to the hall.</summary>
    public static void Start(string prefsFile)
    {
        Engine.Reset();
        Engine.prefsFile = prefsFile;
        Engine.LoadPrefs();
        Scenes.Register();
        Engine.LoadScene(AllGameSceneNameManager.loginScene);
        Frames(0.1f);
    }

    /// <summary>One line of typed input, then the frames it takes.</summary>
    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        switch (words[0])
        {
            case "click" when words.Length == 2:
                var button = GameObject.Find(words[1])?.GetComponent<Button>();
                if (button == null) Console.WriteLine("no button to press at " + words[1]);
                else Engine.Guard(() => button.onClick.Invoke());
                break;
            case "tap" when words.Length == 2:
                var tapped = Piece(words[1]);
                if (tapped != null) Engine.Guard(tapped.ItemOnClick);
                break;
            case "move" when words.Length == 3:
                var piece = Piece(words[1]);
                var target = GameObject.Find(OtherGameConstDataManager.chessParentName + "/" + words[2])?.GetComponent<ItemDetection>();
                if (piece == null || target == null)
                {
                    Console.WriteLine("no piece on " + words[1] + " or no cell " + words[2]);
                    break;
                }
                Engine.Guard(piece.ItemOnStartBegining);
                Engine.Guard(piece.ItemOnDraging);
                Engine.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
                Engine.Frame(0.02f);
                Engine.Call(target, "OnTriggerEnter", piece.GetComponent<Collider>());
                Engine.Guard(piece.ItemOnEndDrag);
                break;
            case "slide" when words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var value):
                var slider = GameObject.Find(words[1])?.GetComponent<Slider>();
                if (slider == null) Console.WriteLine("no slider at " + words[1]);
                else Engine.Guard(() => slider.value = value);
                break;
            case "key" when words.Length == 2 && Enum.TryParse(words[1], true, out KeyCode key):
                Engine.PressKey(key);
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                Frames(seconds);
                return;
            case "show":
                Console.WriteLine("scene: " + Engine.activeScene);
                foreach (var root in Engine.Roots) Show(root.transform, "");
                return;
            default:
                Console.WriteLine("say: click PATH | tap CELL | move FROM TO | slide PATH VALUE | key NAME | wait SECONDS | show");
                return;
        }
        Engine.Frame(0.02f);
    }

    /// <summary>Lets time pass in frames of a tenth of a second.</summary>
    public static void Frames(float seconds)
    {
        for (float passed = 0; passed < seconds - 0.001f; passed += 0.1f) Engine.Frame(0.1f);
    }

    /// <summary>The active piece whose cell (the name of its child 0) is the one given.</summary>
    static GameSceneItemOnClick Piece(string cell)
    {
        var chess = GameObject.Find(OtherGameConstDataManager.chessParentName);
        for (int i = 0; chess != null && i < chess.transform.childCount; i++)
        {
            var piece = chess.transform.GetChild(i).GetComponent<GameSceneItemOnClick>();
            if (piece != null && piece.gameObject.activeSelf && piece.transform.GetChild(0).name == cell) return piece;
        }
        Console.WriteLine("no piece on " + cell);
        return null;
    }

    static void Show(Transform t, string indent)
    {
        if (!t.gameObject.activeSelf) return;
        var text = t.GetComponent<Text>();
        var slider = t.GetComponent<Slider>();
        var image = t.GetComponent<Image>();
        Console.WriteLine(indent + t.name + (text != null ? " \"" + text.text + "\"" : "") + (image?.sprite != null ? " [" + image.sprite.name + "]" : "")
            + (slider != null ? " = " + slider.value.ToString("0.00", CultureInfo.InvariantCulture) : ""));
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }
}

// The host's scenes and prefabs, built in code in place of Unity's scene and prefab files: just the
// objects the scripts look up or bind, named as the code names them (a field's object after the
// field, an array's after the field and its index), with blank placeholder sprites and clips.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps no state of its own. Every method works by filling Engine's resources and scenes tables or
/// by building GameObjects.
/// </summary>
public static class Scenes
{
    /// <summary>Registers every scene and resource the scripts load with the engine stand-in.</summary>
    public static void Register()
    {
        // Each blank clip carries the last part of its key as its name, so a played sound can be
        // recognised by clip name.
        foreach (var name in new[] { "click", "Switch", "OverWin", "OverFail" }) Engine.resources["Sound/" + name] = Clip(name);
        Prefab("Prefabs/SoundManager/SoundPrefab", () => new GameObject("SoundPrefab", typeof(AudioSource), typeof(SoundPlay)));
        Prefab("Prefabs/UIPrefabs/TipPrefab", () =>
        {
            // The Text component is added together with Tips so that it exists when Set stores it
            // in Tips' private "text" field.
            var tip = new GameObject("TipPrefab", typeof(Text), typeof(Tips));
            Set(tip.GetComponent<Tips>(), "text", tip.GetComponent<Text>());
            return tip;
        });
        Prefab("Prefabs/UIPrefabs/numTxtAnim", () =>
        {
            // The MoveAnimation is given a target 150 units above the text's start, and the prefab
            // is its GameObject.
            var anim = new GameObject("numTxtAnim", typeof(Text), typeof(MoveAnimation)).GetComponent<MoveAnimation>();
            anim.posTarget = new Vector3(0, 150, 0);
            return anim.gameObject;
        });
        // allLifeValue = 5 makes Bind create five children, allLifeValue_0 to _4, for that array
        // field. The lambda then adds what the menu scripts look up but do not own as fields.
        Panel<MyMenuPanel>("MenuPanel", new { allLifeValue = 5 }, (menu, root) =>
        {
            // BgKuangState is bound on the menu root, so its bgKuang child lies under MenuPanel
            // and starts hidden.
            Bind(root.AddComponent<BgKuangState>()).bgKuang.SetActive(false);
            // The button components are added onto the menu's own buttons, and their private
            // fields point back at those same buttons.
            Set(menu.getLifeBtn.gameObject.AddComponent<AddLifeBtn>(), "addLifeBtn", menu.getLifeBtn);
            Set(menu.stoneBtn.gameObject.AddComponent<ExchangeStoneBtn>(), "exchangeStoneBtn", menu.stoneBtn);
            menu.topYinDaoTip.AddComponent<ScaleAnimation>().scaleTarget = new Vector3(1.1f, 1.1f, 1f);
            menu.topYinDaoTip.SetActive(false);
            menu.shadow.SetActive(false);
            menu.stoneTxtNum_2.gameObject.SetActive(false);
            // The numbers are languageID values passed to TextLanguageSetting.
            Label(root, "LifeLabel", 6); Label(root, "StoneLabel", 7); Label(root, "MenuLabel", 8);
            Label(menu.startBtn.gameObject, "Text", 0); Label(menu.getLifeBtn.gameObject, "Text", 26); Label(menu.stoneBtn.gameObject, "Text", 20);
        });
        // With no counts, Bind skips every array field of MyHallPanel. Only allModes is built
        // here, through the counts given to UpdateAndSettingModeState.
        Panel<MyHallPanel>("HallPanel", null, (hall, root) =>
        {
            // Three mode children, allModes_0 to _2. Only the first starts active.
            var modes = Bind(root.AddComponent<UpdateAndSettingModeState>(), new { allModes = 3 });
            modes.allModes[1].SetActive(false);
            modes.allModes[2].SetActive(false);
            Label(hall.startGameBtn.gameObject, "Text", 0);
        });
        Panel<MySettingPanel>("SettingPanel", new { switchSprites = 2 }, (setting, root) =>
        {
            // Each group gets the child names that the setting script and the tests look up, such
            // as musicParent/MySlider and musicParent/ProgressTxt.
            foreach (var (parent, id) in new[] { (setting.smoothnessParent, 9), (setting.musicParent, 10), (setting.audioParent, 11) })
            {
                Child(parent, "MySlider", typeof(Slider));
                Child(parent, "ProgressTxt", typeof(Text));
                Label(parent, "Label", id);
            }
            foreach (var (parent, id) in new[] { (setting.languageSelectedParent, 12), (setting.drawingQualityParent, 13) })
            {
                var selected = Child(parent, "Selected");
                Child(selected, "ShowTxt", typeof(Text));
                Child(selected, "LeftBtn", typeof(Button));
                Child(selected, "RightBtn", typeof(Button));
                Label(parent, "Label", id);
            }
            // The Find path exists only because the loop above created Selected/ShowTxt. Moving
            // this line above the loop would make Find return null and the access would throw.
            setting.drawingQualityParent.transform.Find("Selected/ShowTxt").gameObject.AddComponent<TextLanguageSetting>().languageID = (int)LanguageNumsEnum.GameDrawingQualityNum;
            foreach (var (parent, id) in new[] { (setting.energySavingModeParent, 17), (setting.vibrationParent, 18) })
            {
                // Builds Selected/BackGround/LeftBtn/Icon and Selected/BackGround/RightBtn/Icon.
                var background = Child(Child(parent, "Selected"), "BackGround", typeof(Image));
                Child(Child(background, "LeftBtn", typeof(Button)), "Icon");
                Child(Child(background, "RightBtn", typeof(Button)), "Icon");
                Label(parent, "Label", id);
            }
            // Child returns the new button, so the label becomes the button's Text child.
            Label(Child(setting.resertDefaultModeParent, "Button", typeof(Button)), "Text", 19);
            Label(Child(setting.howToPlayParent, "Button", typeof(Button)), "Text", 1);
        });
        Panel<MyMapSelectPanel>("MapSelectPanel", new { progressIcons = 3, allMapIcons = 3, allAchieveInfoParnet = 3 }, (select, root) =>
        {
            // Bind has already created allMapIcons_0 to _2, because the counts include them. Each
            // icon also gets a Button and a Shadow child with its own Button.
            foreach (var icon in select.allMapIcons)
            {
                icon.AddComponent<Button>();
                Child(icon, "Shadow", typeof(Button));
            }
            // Star_0 to Star_2, each with a star child to show or hide.
            for (int i = 0; i < 3; i++) Child(Child(select.starParent, "Star_" + i), "star");
            Child(select.starParent, "Text", typeof(Text));
            Achievements(select.allAchieveInfoParnet);
        });
        // Binding GameSceneTimer on the panel root puts its fields' children under TimerPanel.
        Panel<MyTimerPanel>("TimerPanel", null, (timer, root) => Bind(root.AddComponent<GameSceneTimer>()));
        Panel<MyEndPanelFail>("EndPanelFail", null, (fail, root) =>
        {
            Set(fail.getStoneBtn.gameObject.AddComponent<WatchADGetStone>(), "getStoneBtn", fail.getStoneBtn);
            Label(fail.getStoneBtn.gameObject, "Text", 29);
            // Both end panels get their own StoneSettlement bound on their root.
            Bind(root.AddComponent<StoneSettlement>());
        });
        Panel<MyEndPanelWin>("EndPanelWin", new { allAchieveInfoParnet = 3 }, (win, root) =>
        {
            // Animates the title's UI text from white to the given colour.
            var color = win.overGameTitleTxt.gameObject.AddComponent<ColorAnimation>();
            color.objectType = ObjectType.UI_Text;
            color.colorInit = Color.white;
            color.colorTarget = new Color(0.95f, 0.82f, 0.33f);
            Achievements(win.allAchieveInfoParnet);
            Bind(root.AddComponent<StoneSettlement>());
        });
        Panel<MyGuidancePanel>("GuidancePanel", new { allGuidances = 4, allProgressIcons = 4 }, (guide, root) =>
        {
            guide.startBtn.gameObject.SetActive(false);
            Label(guide.startBtn.gameObject, "Text", 0);
            // The four pages get languageIDs 2 to 5: i = 0 gives 2 and i = 3 gives 5.
            for (int i = 0; i < 4; i++) Label(guide.allGuidances[i], "Text", 2 + i);
        });

        // A single board piece: tagged as a game item, with a Collider for touches and a Mesh
        // child for its renderer.
        var piece = Engine.Template(() =>
        {
            var root = new GameObject("Piece", typeof(GameSceneItemOnClick), typeof(Collider));
            root.tag = GameSceneTagManager.gameItem;
            Child(root, "Mesh", typeof(MeshRenderer));
            return root;
        });
        // Tip is the base's only child, so GetChild(0) on a tip base returns it.
        var tipBase = Engine.Template(() =>
        {
            var root = new GameObject("TipBase", typeof(ItemDetection), typeof(Collider));
            Child(root, "Tip");
            return root;
        });

        Engine.scenes[AllGameSceneNameManager.loginScene] = Login;
        Engine.scenes[AllGameSceneNameManager.hallScene] = () => new GameObject("HallSceneManager", typeof(HallSceneManager));
        // One scene for each map index from 0 to mapIndexMax inclusive, with rows = 4 + index. Map
        // 0 has 4 rows and 10 cells; map 1 has 5 rows and 15 cells.
        for (int map = 0; map <= AccountData.mapIndexMax; map++)
        {
            int rows = 4 + map;
            // The lambda captures rows, which is declared inside the loop and so is new for each
            // map. Capturing the for variable map would share one variable, and every scene would
            // see its final value.
            Engine.scenes[OtherGameConstDataManager.curMapSceneName + map] = () => Map(rows, piece, tipBase);
        }
    }

    static void Login()
    {
        // The dialog tree survives scene loads through DontDestroyOnLoad, so panels and tips
        // opened later have a parent in every scene.
        var dialog = new GameObject("Dialog", typeof(DontDestroyOnLoad));
        Child(dialog, OtherGameConstDataManager.cameraUIPanelName, typeof(Camera));
        UiRoot(dialog, "DialogRoot", "DialogRootUI");
        var quality = UiRoot(dialog, "DialogRootOther", "DialogRootOtherUI").AddComponent<DialogRootGameQuality>();
        // Bind creates two sprites, allShadowSprites_0 and _1, and the shadowImage child under
        // DialogRootOtherUI, which starts hidden.
        Bind(quality, new { allShadowSprites = 2 }).shadowImage.gameObject.SetActive(false);
        Child(UiRoot(dialog, "DialogRootTip", "DialogRootTipUI"), "TipPanel", typeof(RectTransform));

        var music = new GameObject("BgMusic", typeof(AudioSource), typeof(BgMuSicManager), typeof(DontDestroyOnLoad));
        // The music source loops the first clip from login onward, and the other two clips are
        // kept for later scenes.
        var clips = music.GetComponent<BgMuSicManager>().allBgMusicClip = new[] { Clip("BgMusic_0"), Clip("BgMusic_1"), Clip("BgMusic_2") };
        var source = music.GetComponent<AudioSource>();
        source.loop = true;
        source.clip = clips[0];
        source.Play();

        new GameObject("Managers", typeof(AdManager), typeof(MyADManager), typeof(MyDebugManager), typeof(MyTest), typeof(DontDestroyOnLoad));
        // Login is created last, after the dialog roots, music and managers already exist.
        new GameObject("Login", typeof(Login));
    }

    /// <summary>A board of full triangle rows: born and tip points on a triangular grid, cell (i, j) at row i, column j.</summary>
    static void Map(int rows, GameObject piece, GameObject tipBase)
    {
        // The camera is tagged MainCamera and placed 10 units above the board, which lies in the y
        // = 0 plane.
        var camera = new GameObject("Main Camera", typeof(Camera), typeof(CameraMainAddStack));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 10, 0);
        new GameObject("Light", typeof(Light), typeof(LightController), typeof(GameQualityController));

        var manager = new GameObject("GameSceneItemManager").AddComponent<GameSceneItemManager>();
        // The board is a triangle, so both dimensions equal rows.
        manager.rolums = manager.colums = rows;
        manager.gameSceneItemPrefabs = new[] { piece };
        manager.gameSceneItemDiZuoPre = tipBase;
        manager.chessParent = new GameObject(OtherGameConstDataManager.chessParentName).transform;
        var born = new List<Transform>();
        var tips = new List<Transform>();
        var bornParent = new GameObject("BornPoints");
        var tipParent = new GameObject("TipPoints");
        for (int i = 0; i < rows; i++)
        {
            // Row i holds i + 1 cells, giving rows * (rows + 1) / 2 cells in total: 4 rows give
            // 10.
            for (int j = 0; j <= i; j++)
            {
                manager.allChessPos.Add(new Vector2(i, j));
                // Rows are centred on x = 0 and step along -z. For example, i = 2, j = 0 gives x =
                // -1.2 and z = -2.08. The float division shifts odd rows by half a cell: i = 1, j
                // = 0 gives x = -0.6.
                var cell = new Vector3((j - i / 2f) * 1.2f, 0f, -i * 1.04f);
                born.Add(Child(bornParent, "Born_" + i + "_" + j).transform);
                // Each born point sits 0.3 above its tip point.
                born[born.Count - 1].position = cell + new Vector3(0, 0.3f, 0);
                tips.Add(Child(tipParent, "Tip_" + i + "_" + j).transform);
                tips[tips.Count - 1].position = cell;
            }
        }
        // born, tips and allChessPos are filled in the same row-major order, so index k names the
        // same cell in all three.
        manager.allBornPoints = born.ToArray();
        manager.allTipPoints = tips.ToArray();
    }

    /// <summary>
    /// Builds starIcon/star and TipTxt under each achievement row, the paths the end and map-select
    /// panels look up.
    /// </summary>
    static void Achievements(GameObject[] rows)
    {
        foreach (var row in rows)
        {
            Child(Child(row, "starIcon"), "star");
            Child(row, "TipTxt", typeof(Text));
        }
    }

    /// <summary>
    /// Returns the inner object, dialog/name/uiName, which gets RectTransform and MatchSaveArea.
    /// </summary>
    static GameObject UiRoot(GameObject dialog, string name, string uiName) =>
        Child(Child(dialog, name), uiName, typeof(RectTransform), typeof(MatchSaveArea));

    /// <summary>A panel prefab at its UIPanelPath path: its component, a child for each field, then what the scripts look up.</summary>
    static void Panel<T>(string key, object counts, Action<T, GameObject> finish) where T : MonoBehaviour =>
        Prefab(UIPanelPath.Path[key], () =>
        {
            // The root is named by the key, so object paths such as MenuPanel/stoneTxt resolve.
            // Bind runs before finish so that finish can use the bound fields.
            var root = new GameObject(key, typeof(RectTransform));
            var panel = Bind(root.AddComponent<T>(), counts);
            finish(panel, root);
            return root;
        });

    /// <summary>
    /// Builds through Engine.Template and stores the result under the resource path.
    /// </summary>
    static void Prefab(string path, Func<GameObject> build) => Engine.resources[path] = Engine.Template(build);

    /// <summary>Fills each empty public or serialized field of a UI or object type with a child of that name, arrays with the count given.</summary>
    static T Bind<T>(T component, object counts = null) where T : Component
    {
        // Walks from the concrete type up to MonoBehaviour. DeclaredOnly makes each level give
        // only its own fields, so inherited fields are met exactly once.
        for (var type = component.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
        {
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Because && binds tighter than ||, this skips private fields without
                // SerializeField and any field already set, for example by an initialiser or by
                // Set.
                if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)) || field.GetValue(component) != null) continue;
                var element = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                // The count comes from a property of the same name on the anonymous counts object,
                // such as allModes = 3, and is -1 when there is none.
                int count = (int?)counts?.GetType().GetProperty(field.Name)?.GetValue(counts) ?? -1;
                // An array field is filled only when a count is given.
                if (field.FieldType.IsArray && count < 0) continue;
                var values = new List<object>();
                for (int i = 0; i < Math.Max(count, 1); i++)
                {
                    // A single field takes the field's name; array items take the name plus _i,
                    // such as allModes_2.
                    string name = count < 0 ? field.Name : field.Name + "_" + i;
                    // Only Sprite, GameObject, Transform and UnityEngine.UI component types are
                    // built. Other field types produce no values and are left unset.
                    if (element == typeof(Sprite)) values.Add(new Sprite { name = name });
                    else if (element == typeof(GameObject)) values.Add(Child(component.gameObject, name));
                    else if (element == typeof(Transform)) values.Add(Child(component.gameObject, name).transform);
                    else if (element.Namespace == "UnityEngine.UI") values.Add(Child(component.gameObject, name).AddComponent(element));
                }
                if (values.Count == 0) continue;
                if (field.FieldType.IsArray)
                {
                    // Array.CreateInstance builds an array of the element type, because a
                    // List<object> cannot be assigned to a typed array field.
                    var array = Array.CreateInstance(element, values.Count);
                    for (int i = 0; i < values.Count; i++) array.SetValue(values[i], i);
                    field.SetValue(component, array);
                }
                else field.SetValue(component, values[0]);
            }
        }
        return component;
    }

    static void Label(GameObject parent, string name, int languageID) =>
        Child(parent, name, typeof(Text), typeof(TextLanguageSetting)).GetComponent<TextLanguageSetting>().languageID = languageID;

    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        var child = new GameObject(name, components);
        // Passing false keeps the child's local position, rotation and scale at their defaults
        // under the parent.
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    /// <summary>Sets a field by name, private ones too, as Unity's inspector does.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>A blank clip of half a second.</summary>
    static AudioClip Clip(string name) => AudioClip.Create(name, 22050, 1, 44100, false);
}

/*
 * Plays the game end to end through the host, one scenario per test. Each test starts with
 * Play.Launch, sometimes with PlayerPrefs preset through Prefs. It then drives the game with Do
 * commands: "click" or "slide" on an object path, "wait" for seconds of simulated time, "tap" a
 * cell, "move" one cell to another, and "key". Finally it asserts on UI text, saved prefs,
 * GameSaveData, GameData and what Engine recorded. Paths are the object names that Scenes builds,
 * so renaming a field there breaks these strings. Tips are compared as Tip(id) strings, and
 * tracking as event names.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>One test a job: the game launched through the host and played with its touches.</summary>
public class JobTests
{
    /// <summary>
    /// Presets firstLogin to 1 so that launch skips the tutorial. The first test shows that without
    /// this preset the GuidancePanel opens instead of the HallPanel.
    /// </summary>
    static readonly (string, object) NotFirstLogin = (DataSaveKeyValues.firstLogin, 1);

    /// <summary>
    /// Read fresh on every use, so assertions always see the source BgMuSicManager returns at that
    /// moment, including after a scene change.
    /// </summary>
    static AudioSource Music => BgMuSicManager.GetBgMusicAudioSource;

    [Fact]
    public void FirstLaunchLoadsDefaultsShowsTheMenuAndOpensTheTutorial()
    {
        // A launch with no saved prefs has to fall back to the defaults: 100 stones, 5 lives and
        // full music volume.
        Launch();
        Assert.Equal("HallScene", Engine.activeScene);
        Assert.Equal("100", Text("MenuPanel/stoneTxt"));
        Assert.Equal(5, LifeIcons());
        Assert.Equal(1f, Music.volume);
        Assert.True(Shown("GuidancePanel"));
        Assert.False(Shown("HallPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt(DataSaveKeyValues.firstLogin));
    }

    [Fact]
    public void ALaterLaunchOpensTheHallWithLivesStonesSettingsAndMapBack()
    {
        // Winning the first map, then changing music and language, must all survive Relaunch. 108
        // stones is the 100 default plus the +8 win settlement. allModes_1 shows because the win
        // moved the map index to 1, which is also why starting loads MapScene_1.
        Launch();
        StartRound();
        Do(WinFirstMap);
        Do("click EndPanelWin/backBtn", "wait 0.5", "click MenuPanel/settingBtn", "slide musicParent/MySlider 0.4",
            "click languageSelectedParent/Selected/RightBtn", "click SettingPanel/backBtn");
        Relaunch();
        Assert.True(Shown("HallPanel"));
        Assert.False(Shown("GuidancePanel"));
        Assert.Equal(5, LifeIcons());
        Assert.Equal("108", Text("MenuPanel/stoneTxt"));
        Assert.Equal(0.4f, Music.volume);
        // Pressing RightBtn once moved the language from index 0 to the next one, and the labels
        // stay in it after the relaunch.
        Assert.Equal("Life value", Text("MenuPanel/LifeLabel"));
        Assert.True(Shown("HallPanel/allModes_1"));
        Do("click HallPanel/startGameBtn", "wait 0.5");
        Assert.Equal("MapScene_1", Engine.activeScene);
    }

    [Fact]
    public void TheTutorialPagesRightAndLeftClosesToTheHallAndStartsARound()
    {
        Launch();
        // Four pages, 0 to 3. Three right clicks reach the last page, which hides rightBtn and
        // shows startBtn. One left click then hides startBtn again.
        Assert.True(Shown("GuidancePanel/allGuidances_0"));
        Assert.False(Shown("GuidancePanel/leftBtn"));
        Do("click GuidancePanel/rightBtn", "click GuidancePanel/rightBtn", "click GuidancePanel/rightBtn");
        Assert.True(Shown("GuidancePanel/allGuidances_3"));
        Assert.True(Shown("GuidancePanel/allProgressIcons_3"));
        Assert.False(Shown("GuidancePanel/rightBtn"));
        Assert.True(Shown("GuidancePanel/startBtn"));
        Do("click GuidancePanel/leftBtn");
        Assert.True(Shown("GuidancePanel/allGuidances_2"));
        Assert.False(Shown("GuidancePanel/startBtn"));
        Do("click GuidancePanel/closeBtn");
        Assert.False(Shown("GuidancePanel"));
        Assert.True(Shown("HallPanel"));
        // The tutorial can be reopened from the settings' howToPlay button. Its startBtn loads the
        // saved map only after the simulated half second passes.
        Do("click MenuPanel/settingBtn", "click howToPlayParent/Button");
        Assert.True(Shown("GuidancePanel/allGuidances_0"));
        Do("click GuidancePanel/rightBtn", "click GuidancePanel/rightBtn", "click GuidancePanel/rightBtn", "click GuidancePanel/startBtn", "wait 0.5");
        Assert.Equal("MapScene_0", Engine.activeScene);
    }

    [Fact]
    public void StartingARoundLoadsTheSavedMapWithTheTimerPanelAndOtherMusic()
    {
        Launch();
        StartRound();
        Assert.Equal("MapScene_0", Engine.activeScene);
        Assert.False(Shown("GuidancePanel"));
        // The timer's title changes to the next prompt once 3 seconds have passed, and the clock
        // starts at five minutes. The round's music must differ from the menu's first clip.
        Assert.Equal("开始游戏", Text("TimerPanel/titleTxt"));
        Assert.Equal("05:00", Text("TimerPanel/timerTxt"));
        Assert.NotEqual("BgMusic_0", Music.clip.name);
        Do("wait 3");
        Assert.Equal("点击一个棋子", Text("TimerPanel/titleTxt"));
    }

    [Fact]
    public void WithNoLifeLeftStonesBuyALifeElseARewardAdIsAskedFor()
    {
        // Worked stones: 40 + 4 from the stuck round = 44. Buying a life costs 30, leaving 14. The
        // second stuck round brings 14 + 4 = 18, and 18 is below 30, so no life is bought and Tip
        // 21 is shown instead. The 1.5 s wait lets the first tip expire before the next start.
        Launch(Prefs((DataSaveKeyValues.curLifeValue, 1), (DataSaveKeyValues.curStoneNum, 40)));
        StartRound();
        Do(StuckOnFirstMap);
        Do("click EndPanelFail/backBtn", "wait 0.5", "click MenuPanel/startBtn", "wait 0.5");
        Assert.Equal("HallScene", Engine.activeScene);
        Assert.Contains(Tip(23), Tips());
        Assert.Equal(1, GameSaveData.GetCurLifeValue);
        Assert.Equal("14", Text("MenuPanel/stoneTxt"));
        Do("wait 1.5", "click HallPanel/startGameBtn", "wait 0.5");
        Do(StuckOnFirstMap);
        Do("click EndPanelFail/backBtn", "wait 0.5", "click MenuPanel/startBtn", "wait 0.5");
        Assert.Equal("HallScene", Engine.activeScene);
        Assert.Equal(new[] { Tip(21) }, Tips());
        Assert.Equal(1, GameSaveData.GetCurLifeValue);
        Assert.Equal(18, GameSaveData.GetCurStoneNum);
    }

    [Fact]
    public void TheOpeningTapRemovesThePieceSpendsALifeAndStartsTheClock()
    {
        Launch();
        StartRound();
        // Tapping a cell removes the opening piece and charges one life (5 to 4, also saved). The
        // clock only starts here, which is why 1.5 s later it reads 04:58.
        Do("tap 1_0");
        Assert.False(GameData.allGameSceneItems["1_0"].activeSelf);
        Assert.Equal(4, LifeIcons());
        Assert.Equal(4, PlayerPrefs.GetInt(DataSaveKeyValues.curLifeValue));
        Assert.Equal("很好，它消失了", Text("TimerPanel/titleTxt"));
        Do("wait 1.5");
        Assert.Equal("04:58", Text("TimerPanel/timerTxt"));
        Assert.False(Shown("EndPanelWin") || Shown("EndPanelFail"));
    }

    [Fact]
    public void PressingHintsTheLegalTargetsALegalDropJumpsAnIllegalOneSnapsBack()
    {
        // Vibration index 1 turns vibration on, so the refused move below is counted once in
        // Engine.vibrations.
        Launch(Prefs((DataSaveKeyValues.curVibrationIndex, 1)));
        StartRound();
        Do("tap 1_0");
        var piece = GameData.allGameSceneItems["3_0"].GetComponent<GameSceneItemOnClick>();
        // Called directly to stand in for pressing the piece. With only 1_0 empty, 1_0 is the
        // single hinted target.
        piece.ItemOnStartBegining();
        Assert.Equal(new[] { "1_0" }, GameData.curAllTipItems.Select(t => t.name));
        Assert.True(GameData.chessBaseTip["1_0"].transform.GetChild(0).gameObject.activeSelf);
        // 3_0 to 1_0 runs down column 0 over 2_0, so 2_0 is removed and one stone is counted for
        // the round. The piece's first child then names the cell it stands on, and the hint under
        // 1_0 is cleared.
        Do("move 3_0 1_0");
        Assert.False(GameData.allGameSceneItems["2_0"].activeSelf);
        Assert.Equal("1_0", piece.transform.GetChild(0).name);
        Assert.Equal(1, GameData.curGetStoneNum);
        Assert.False(GameData.chessBaseTip["1_0"].transform.GetChild(0).gameObject.activeSelf);
        var other = GameData.allGameSceneItems["3_3"];
        var at = other.transform.position;
        // 3_3 to 2_0 is not two cells along a line, so the piece keeps its position and the title
        // explains the rule.
        Do("move 3_3 2_0");
        Assert.Equal(at, other.transform.position);
        Assert.Equal("移动棋子必须跳过另一个棋子", Text("TimerPanel/titleTxt"));
        Assert.Equal(1, Engine.vibrations);
    }

    [Fact]
    public void UndoCostsAStoneAndPutsTheBoardOneStepBack()
    {
        Launch();
        StartRound();
        // One undo costs one stone (100 to 99). It brings 2_0 back, returns the piece to 3_0 and
        // empties 1_0 again. The clone of numTxtAnim shows the -1.
        Do("tap 1_0", "move 3_0 1_0", "click TimerPanel/backChessBtn");
        Assert.Equal("99", Text("MenuPanel/stoneTxt"));
        Assert.True(GameData.allGameSceneItems["2_0"].activeSelf);
        Assert.Equal("3_0", GameData.allGameSceneItems["3_0"].transform.GetChild(0).name);
        Assert.Equal("false", GameData.allGameSceneItemState["1_0"]);
        Assert.Equal("-1", Text("MenuPanel/numTxtAnim(Clone)"));
        Assert.Contains(Tip(32), Tips());
        Assert.Contains("event_4", Tracking.Instance.events);
        // After the tip expires, a second undo with no further jump to take back is refused with
        // Tip 33, and the stones stay at 99.
        Do("wait 1.2", "click TimerPanel/backChessBtn");
        Assert.Equal(new[] { Tip(33) }, Tips());
        Assert.Equal(99, GameSaveData.GetCurStoneNum);
    }

    [Fact]
    public void TheClockCountsDownAndAtZeroWithPiecesLeftTheRoundFails()
    {
        Launch();
        StartRound();
        // 60.5 s after the tap the clock reads 03:59. The panel is then closed and reopened
        // through AccountData to check that a new panel keeps counting down from there. After 240
        // s more the time runs out with 10 - 1 = 9 pieces left.
        Do("tap 1_0", "wait 60.5");
        Assert.Equal("03:59", Text("TimerPanel/timerTxt"));
        Singleton<UIPanelMgr>.Instance.CloseUI("TimerPanel");
        AccountData.OpenTimerPanel();
        Do("wait 240");
        Assert.True(Shown("EndPanelFail"));
        Assert.Equal("失败！剩余棋子数 9", Text("EndPanelFail/overGameTitleTxt"));
    }

    [Fact]
    public void AWinShowsAndSavesTheAchievementsGivesALifeOpensTheNextMapAndAddsTheStones()
    {
        Launch();
        StartRound();
        // WinFirstMap leaves 10 - 1 tapped - 8 jumped = 1 piece, and one stone is counted per
        // jump, giving the +8. The life spent on the tap comes back, so lives are 5 again. Map 1
        // is opened and becomes current. Achievements are saved under each key plus map index 0.
        Do(WinFirstMap);
        Assert.Equal("胜利！", Text("EndPanelWin/overGameTitleTxt"));
        Assert.Equal("一次性通过", Text("EndPanelWin/allAchieveInfoParnet_0/TipTxt"));
        Assert.Equal("连击次数至少 3 次", Text("EndPanelWin/allAchieveInfoParnet_1/TipTxt"));
        Assert.Equal("剩余时间至少 1 分钟", Text("EndPanelWin/allAchieveInfoParnet_2/TipTxt"));
        Assert.True(Shown("EndPanelWin/allAchieveInfoParnet_1/starIcon/star"));
        Assert.False(Shown("EndPanelWin/allAchieveInfoParnet_0/starIcon/star"));
        Assert.Equal(new[] { 1, 0, 1 }, new[] { DataSaveKeyValues.mapAchieve_0, DataSaveKeyValues.mapAchieve_1, DataSaveKeyValues.mapAchieve_2 }.Select(k => PlayerPrefs.GetInt(k + 0)));
        Assert.Equal("100<color=#828282> +8</color>", Text("EndPanelWin/stoneSettlementTxt"));
        Assert.Equal(5, GameSaveData.GetCurLifeValue);
        Assert.Equal(1, GameSaveData.GetCurMapIndex);
        Assert.Equal(1, PlayerPrefs.GetInt(DataSaveKeyValues.mapState + 1));
        Do("click EndPanelWin/backBtn", "wait 0.5");
        Assert.Equal("HallScene", Engine.activeScene);
        Assert.True(Shown("HallPanel"));
        Assert.Equal("108", Text("MenuPanel/stoneTxt"));
    }

    [Fact]
    public void AStuckBoardFailsWithThePiecesLeftAndAddsTheStones()
    {
        // A stuck board after 4 jumps leaves 10 - 1 - 4 = 5 pieces and earns +4. The stones are
        // added to the menu total of 104 once the player is back in the hall.
        Launch();
        StartRound();
        Do(StuckOnFirstMap);
        Assert.Equal("失败！剩余棋子数 5", Text("EndPanelFail/overGameTitleTxt"));
        Assert.Equal("100<color=#828282> +4</color>", Text("EndPanelFail/stoneSettlementTxt"));
        Do("click EndPanelFail/backBtn", "wait 0.5");
        Assert.Equal("HallScene", Engine.activeScene);
        Assert.Equal("104", Text("MenuPanel/stoneTxt"));
    }

    [Fact]
    public void SettingsChangeMusicLanguageQualityAndVibrationAndResetThem()
    {
        Launch(Prefs(NotFirstLogin));
        // The slider value is used for the music volume and is also shown with two decimals. One
        // right click raises quality from the lowest level, which switches the shadow image to
        // sprite index 1. The reset button must restore volume, language, quality and vibration.
        Do("click MenuPanel/settingBtn", "slide musicParent/MySlider 0.4", "click languageSelectedParent/Selected/RightBtn",
            "click drawingQualityParent/Selected/RightBtn", "click vibrationParent/Selected/BackGround/RightBtn");
        Assert.Equal(0.4f, Music.volume);
        Assert.Equal("0.40", Text("musicParent/ProgressTxt"));
        Assert.Equal("English", Text("languageSelectedParent/Selected/ShowTxt"));
        Assert.Equal("Life value", Text("MenuPanel/LifeLabel"));
        Assert.Equal("Midddle", Text("drawingQualityParent/Selected/ShowTxt"));
        Assert.Equal("allShadowSprites_1", GameObject.Find("DialogRootOtherUI/shadowImage").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.True(Shown("vibrationParent/Selected/BackGround/RightBtn/Icon"));
        Do("click resertDefaultModeParent/Button");
        Assert.Equal(1f, Music.volume);
        Assert.Equal("生命值", Text("MenuPanel/LifeLabel"));
        Assert.Equal("低", Text("drawingQualityParent/Selected/ShowTxt"));
        Assert.Equal(0, GameSaveData.GetCurVibrationIndex);
        Do("click SettingPanel/backBtn");
        Assert.False(Shown("SettingPanel"));
        Assert.True(Shown("HallPanel"));
    }

    [Fact]
    public void SettingsReachTheMapsLightAndQualityAndAreRefusedDuringARound()
    {
        Launch(Prefs(NotFirstLogin));
        // Settings chosen in the hall must reach the map scene's Light and Engine.qualityLevel
        // when the round loads. Once the round is running, the settings button must not open the
        // panel.
        Do("click MenuPanel/settingBtn", "slide smoothnessParent/MySlider 0.3", "click drawingQualityParent/Selected/RightBtn",
            "click energySavingModeParent/Selected/BackGround/RightBtn", "click SettingPanel/backBtn");
        StartRound();
        var light = GameObject.Find("Light").GetComponent<Light>();
        Assert.Equal(0.3f, light.shadowStrength);
        Assert.Equal(0.5f, light.intensity);
        Assert.Equal(2, Engine.qualityLevel);
        Do("click MenuPanel/settingBtn");
        Assert.False(Shown("SettingPanel"));
    }

    [Fact]
    public void MapSelectShowsSavedAchievementsAndStarsLocksMapsAndChoosesOrReplays()
    {
        // Map 1 is current and open, and achievements 0 and 2 are saved for it, so the star count
        // reads 2. Map 2 is not open, so its Shadow shows and clicking it only gives Tip 31.
        // Choosing map 0 saves index 0 and closes the panel, so replay loads MapScene_0.
        Launch(Prefs(NotFirstLogin, (DataSaveKeyValues.curMapSceneIndex, 1), (DataSaveKeyValues.mapState + 1, 1),
            (DataSaveKeyValues.mapAchieve_0 + 1, 1), (DataSaveKeyValues.mapAchieve_2 + 1, 1)));
        Do("click MenuPanel/selectedMapBtn");
        Assert.True(Shown("MapSelectPanel/progressIcons_1"));
        Assert.Equal("2", Text("starParent/Text"));
        Assert.True(Shown("starParent/Star_1/star"));
        Assert.False(Shown("starParent/Star_2/star"));
        Assert.False(Shown("allAchieveInfoParnet_1/starIcon/star"));
        Assert.True(Shown("allAchieveInfoParnet_2/starIcon/star"));
        Assert.False(Shown("allMapIcons_1/Shadow"));
        Assert.True(Shown("allMapIcons_2/Shadow"));
        Assert.False(Shown("MapSelectPanel/ReplayBtnShadow"));
        Do("click allMapIcons_2/Shadow");
        Assert.Equal(new[] { Tip(31) }, Tips());
        Do("click MapSelectPanel/backBtn");
        Assert.True(Shown("HallPanel"));
        Do("click MenuPanel/selectedMapBtn", "click allMapIcons_0");
        Assert.Equal(0, GameSaveData.GetCurMapIndex);
        Assert.False(Shown("MapSelectPanel"));
        Do("click MenuPanel/selectedMapBtn", "click MapSelectPanel/replayBtn", "wait 0.5");
        Assert.Equal("MapScene_0", Engine.activeScene);
    }

    [Fact]
    public void StonesBuyALifeOnlyWithEnoughStonesAndALifeMissing()
    {
        // With 4 lives and 65 stones, a life costs 30 (65 to 35). With lives full, Tip 25 refuses
        // the purchase. A fresh launch with only 10 stones gives Tip 22 and keeps 4 lives.
        Launch(Prefs(NotFirstLogin, (DataSaveKeyValues.curLifeValue, 4), (DataSaveKeyValues.curStoneNum, 65)));
        Do("click MenuPanel/stoneBtn");
        Assert.Equal(new[] { Tip(23) }, Tips());
        Assert.Equal(5, LifeIcons());
        Assert.Equal("35", Text("MenuPanel/stoneTxt"));
        Assert.Contains("event_3", Tracking.Instance.events);
        Do("wait 1.2", "click MenuPanel/stoneBtn");
        Assert.Equal(new[] { Tip(25) }, Tips());
        Launch(Prefs(NotFirstLogin, (DataSaveKeyValues.curLifeValue, 4), (DataSaveKeyValues.curStoneNum, 10)));
        Do("click MenuPanel/stoneBtn");
        Assert.Equal(new[] { Tip(22) }, Tips());
        Assert.Equal(4, LifeIcons());
    }

    [Fact]
    public void AnAdGivesALifeUnlessLivesAreFullOrTheNetworkIsDown()
    {
        // A reward ad adds a life while one is missing. Once lives are full it gives Tip 25. With
        // the network set unreachable it gives Tip 24. The 1.2 s wait clears the earlier tip
        // first.
        Launch(Prefs(NotFirstLogin, (DataSaveKeyValues.curLifeValue, 4)));
        Do("click MenuPanel/getLifeBtn");
        Assert.Equal(5, LifeIcons());
        Assert.Contains("event_1", Tracking.Instance.events);
        Do("click MenuPanel/getLifeBtn");
        Assert.Equal(new[] { Tip(25) }, Tips());
        Engine.reachability = NetworkReachability.NotReachable;
        Do("wait 1.2", "click MenuPanel/getLifeBtn");
        Assert.Equal(new[] { Tip(24) }, Tips());
    }

    [Fact]
    public void AnAdOnTheFailPanelGivesTwentyToFortyStonesUnlessTheNetworkIsDown()
    {
        Launch();
        StartRound();
        Do(StuckOnFirstMap);
        Do("click EndPanelFail/getStoneBtn");
        // After the stuck round the stones are 100 + 4 = 104. The ad's reward is random, so only
        // its range is checked.
        Assert.InRange(GameSaveData.GetCurStoneNum - 104, 20, 40);
        Assert.Contains("event_2", Tracking.Instance.events);
        Engine.reachability = NetworkReachability.NotReachable;
        Do("click EndPanelFail/getStoneBtn");
        Assert.Contains(Tip(24), Tips());
    }

    [Fact]
    public void SoundsPlayAtTheSavedVolumeAndMusicIsMutedOnTheEndPanels()
    {
        // Sounds play at the saved audio volume (0.5) and music at the saved music volume (0.7).
        // Music is muted to 0 while the win panel shows, and going back to the hall restores both
        // the volume and the first clip.
        Launch(Prefs(NotFirstLogin, (DataSaveKeyValues.curAudioValue, 0.5f), (DataSaveKeyValues.curMusicValue, 0.7f)));
        Do("click MenuPanel/settingBtn");
        Assert.Equal(("click", 0.5f), Engine.sounds.Last());
        Do("click SettingPanel/backBtn");
        StartRound();
        Assert.Equal(0.7f, Music.volume);
        Do(WinFirstMap);
        Assert.Equal("OverWin", Engine.sounds.Last().clip);
        Assert.Equal(0f, Music.volume);
        Do("click EndPanelWin/backBtn", "wait 0.5");
        Assert.Equal(0.7f, Music.volume);
        Assert.Equal("BgMusic_0", Music.clip.name);
    }

    [Fact]
    public void TipsShowTheirTextInTheCurrentLanguageAndGoAfterASecond()
    {
        // Language index 1 gives the English text of the low-stone tip. A tip is gone after a bit
        // more than a second.
        Launch(Prefs(NotFirstLogin, (DataSaveKeyValues.curLanguageIndex, 1), (DataSaveKeyValues.curStoneNum, 10)));
        Do("click MenuPanel/stoneBtn");
        Assert.Equal(new[] { "Stone is low" }, Tips());
        Do("wait 1.1");
        Assert.Empty(Tips());
    }

    [Fact]
    public void TheLowLifeFrameTheMapsModeAndTheDebugKey()
    {
        // One life left shows the bgKuang frame, and gaining a life hides it again. Saved map
        // index 2 shows only allModes_2. The X key produces a -1 in the menu's numTxtAnim clone.
        Launch(Prefs(NotFirstLogin, (DataSaveKeyValues.curLifeValue, 1), (DataSaveKeyValues.curMapSceneIndex, 2)));
        Assert.True(Shown("MenuPanel/bgKuang"));
        Assert.True(Shown("HallPanel/allModes_2"));
        Assert.False(Shown("HallPanel/allModes_0"));
        Do("click MenuPanel/getLifeBtn");
        Assert.False(Shown("MenuPanel/bgKuang"));
        Do("key X");
        Assert.Equal("-1", Text("MenuPanel/numTxtAnim(Clone)"));
    }
}

/*
 * Checks the game rules below the level of whole jobs, in three groups. BoardRuleTests call
 * GameData's jump and search methods on a board written straight into its dictionaries.
 * SaveDataRuleTests exercise GameSaveData's clamps and the values it sends through DelegateMgr.
 * RoundRuleTests start a round through Play and then set the state directly or play short
 * sequences. All groups use static state in Engine, GameData and the singletons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jump rule and the end-of-moves search of GameData on a board filled by hand.</summary>
public class BoardRuleTests
{
    /// <summary>A triangle of the given rows, every cell full but the empty ones.</summary>
    static void Board(int rows, params string[] empty)
    {
        // Both resets come first so that cells from an earlier test cannot stay in the
        // dictionaries. Each cell is named "i_j", matching the map's row and column.
        Engine.Reset();
        GameData.ResetGameData();
        for (int i = 0; i < rows; i++)
        {
            for (int j = 0; j <= i; j++)
            {
                string name = i + "_" + j;
                GameData.allGameSceneItemNameInfo.Add(name);
                // A cell is "false" only if its name is listed in empty. Unknown names in empty
                // are ignored.
                GameData.allGameSceneItemState[name] = Array.IndexOf(empty, name) >= 0 ? "false" : "true";
                GameData.allGameSceneItems[name] = new GameObject(name);
            }
        }
    }

    [Fact]
    public void JumpsTwoCellsAlongARowAColumnOrTheBoardsDiagonal()
    {
        // 3_1 to 3_3 jumps along row 3 over 3_2. 3_1 to 1_1 jumps up column 1 over 2_1. 4_2 to 2_0
        // jumps the diagonal over 3_1, where both row and column fall by one per step. 4_0 to 2_2
        // raises the column while the row falls, which is no line on this grid.
        Board(5, "3_3", "1_1", "2_0", "2_2");
        Assert.True(GameData.IsCanHideNew("3_1", "3_3", false));
        Assert.True(GameData.IsCanHideNew("3_1", "1_1", false));
        Assert.True(GameData.IsCanHideNew("4_2", "2_0", false));
        Assert.False(GameData.IsCanHideNew("4_0", "2_2", false));
    }

    [Fact]
    public void RefusesAJumpOverAnEmptyCellOntoAFullCellOrBetweenNamesThatDoNotParse()
    {
        Board(4, "2_0", "1_0");
        // 3_0 to 1_0 would jump the empty 2_0. 3_1 is full, so 3_3 cannot land there. Names
        // missing a number or the underscore must be refused.
        Assert.False(GameData.IsCanHideNew("3_0", "1_0", false));
        Assert.False(GameData.IsCanHideNew("3_3", "3_1", false));
        Assert.False(GameData.IsCanHideNew("x_0", "1_0", false));
        Assert.False(GameData.IsCanHideNew("30", "1_0", false));
    }

    [Fact]
    public void ALegalJumpWithHideRemovesTheJumpedPiece()
    {
        // With hide true, a legal jump also marks the jumped cell "false" and deactivates its
        // object.
        Board(3, "0_0");
        Assert.True(GameData.IsCanHideNew("2_0", "0_0", true));
        Assert.Equal("false", GameData.allGameSceneItemState["1_0"]);
        Assert.False(GameData.allGameSceneItems["1_0"].activeSelf);
    }

    [Fact]
    public void TheSearchForANextMoveFindsOneOnlyWhereAJumpIsLeft()
    {
        // In the first board 2_0 can jump over 1_0 into 0_0. In the second only 0_0 and 2_2 are
        // full, and they share a diagonal, but the 1_1 between them is empty, so no jump is left.
        Board(3, "0_0");
        Assert.True(GameData.GetNextResult());
        Board(3, "1_0", "1_1", "2_0", "2_1");
        Assert.False(GameData.GetNextResult());
    }
}

/// <summary>The saved values of GameSaveData and what it sends to the menu.</summary>
public class SaveDataRuleTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from a reset engine, a fresh
    /// DelegateMgr and freshly loaded save data.
    /// </summary>
    public SaveDataRuleTests()
    {
        Engine.Reset();
        Singleton<DelegateMgr>.ReleaseInstance();
        GameSaveData.GetSaveData();
    }

    [Fact]
    public void LifeNeverFallsBelowZero()
    {
        int shown = -1;
        Singleton<DelegateMgr>.Instance.updateCurLifeValueInfo += v => shown = v;
        // Subtracting 7 clamps the life value to 0, and the clamped value is both sent to
        // listeners and saved.
        GameSaveData.UpdateCurLifeValue(-7);
        Assert.Equal(0, GameSaveData.GetCurLifeValue);
        Assert.Equal(0, shown);
        Assert.Equal(0, PlayerPrefs.GetInt(DataSaveKeyValues.curLifeValue, -1));
    }

    [Fact]
    public void TheMapIndexNeverPassesTheLastMapWhichStaysMarkedOpen()
    {
        // Setting 1 with false does not lower the index from 2. Setting 3 cannot pass the last
        // map, so the index stays 2 and map 2 stays marked open.
        GameSaveData.ChangeCurMapIndex(2, true);
        GameSaveData.ChangeCurMapIndex(1, false);
        GameSaveData.ChangeCurMapIndex(3, true);
        Assert.Equal(2, GameSaveData.GetCurMapIndex);
        Assert.Equal(2, PlayerPrefs.GetInt(DataSaveKeyValues.curMapSceneIndex));
        Assert.Equal(1, PlayerPrefs.GetInt(DataSaveKeyValues.mapState + 2));
    }

    [Fact]
    public void StonesSentToTheMenuStopAtTheMaximumWhileTheCountKeepsGoing()
    {
        int shown = -1;
        Singleton<DelegateMgr>.Instance.updateCurStoneNum += (num, added, state) => shown = num;
        // 100 default + 99950 = 100050 kept in the count, while the menu is sent at most 99999.
        GameSaveData.UpdateCurStoneNum(99950, true);
        Assert.Equal(99999, shown);
        Assert.Equal(100050, GameSaveData.GetCurStoneNum);
    }
}

/// <summary>The rules the jobs rest on, in a round played through the host.</summary>
public class RoundRuleTests
{
    [Theory]
    [InlineData("0_0", 0, "EndPanelWin")]
    [InlineData("0_0,1_0", 0, "EndPanelFail")]
    [InlineData("0_0,2_2", 5, "EndPanelFail")]
    [InlineData("0_0,1_0", 5, "")]
    public void TheRoundEndsInAWinAFailOrGoesOnByPiecesLeftTimeAndMovesLeft(string left, int time, string panel)
    {
        // After the opening tap, the board is overwritten to leave only the listed cells full, and
        // the remaining time is set before GetResults runs. "0_0" alone is a win. "0_0,1_0" at
        // time 0 fails even though a jump exists. "0_0,2_2" fails because the 1_1 between them is
        // empty. "0_0,1_0" with time left goes on, since 0_0 can jump 1_0 into 2_0.
        Play.Launch();
        Play.StartRound();
        Play.Do("tap 1_0");
        foreach (var cell in GameData.allGameSceneItemNameInfo)
            GameData.allGameSceneItemState[cell] = left.Split(',').Contains(cell) ? "true" : "false";
        GameData.everyGameTime = time;
        GameData.GetResults();
        // The end panels open only after some simulated time.
        Play.Do("wait 0.1");
        Assert.Equal(panel == "EndPanelWin", Play.Shown("EndPanelWin"));
        Assert.Equal(panel == "EndPanelFail", Play.Shown("EndPanelFail"));
    }

    [Fact]
    public void UndoRestoresSeveralStepsInOrder()
    {
        // Two jumps follow the tap on 3_0: 1_0 over 2_0, then 2_2 over 2_1. Each undo must restore
        // the snapshot taken before its move. Two undos at one stone each leave 98, and jump
        // stones are not added during the round.
        Play.Launch();
        Play.StartRound();
        Play.Do("tap 3_0");
        var afterTap = new Dictionary<string, string>(GameData.allGameSceneItemState);
        Play.Do("move 1_0 3_0");
        var afterFirst = new Dictionary<string, string>(GameData.allGameSceneItemState);
        Play.Do("move 2_2 2_0", "click TimerPanel/backChessBtn");
        Assert.Equal(afterFirst, GameData.allGameSceneItemState);
        Assert.True(GameData.allGameSceneItems["3_0"].activeSelf);
        Play.Do("click TimerPanel/backChessBtn");
        Assert.Equal(afterTap, GameData.allGameSceneItemState);
        Assert.Equal("1_0", GameData.allGameSceneItems["1_0"].transform.GetChild(0).name);
        Assert.Equal(98, GameSaveData.GetCurStoneNum);
    }

    [Fact]
    public void TheComboCountsJumpsFromTheSameCellRestartsOnAnotherAndStopsAtTheMapsTarget()
    {
        Play.Launch();
        Play.StartRound();
        Play.Do("tap 1_0");
        var counts = new List<int>();
        // Traced: the first jump from 3_0 counts 1. Repeating it from 3_0 after an undo counts 2,
        // since undo does not reset the combo. A jump from 0_0 restarts at 1, then rises 2 and 3
        // and stays at 3.
        foreach (var line in new[] { "move 3_0 1_0", "undo", "move 3_0 1_0", "move 0_0 2_0", "undo", "move 0_0 2_0", "undo", "move 0_0 2_0", "undo", "move 0_0 2_0" })
        {
            Play.Do(line == "undo" ? "click TimerPanel/backChessBtn" : line);
            if (line != "undo") counts.Add(GameData.curDoubleHitTimes);
        }
        Assert.Equal(new[] { 1, 2, 1, 2, 3, 3 }, counts);
    }

    [Fact]
    public void LanguageAndQualityCycleRoundAtBothEnds()
    {
        Play.Launch();
        // Left from the first language wraps to English, and right from there wraps back to 0, so
        // two languages are cycled. Left from quality 0 wraps to 2, and right from 2 wraps to 0.
        Play.Do("click GuidancePanel/closeBtn", "click MenuPanel/settingBtn", "click languageSelectedParent/Selected/LeftBtn");
        Assert.Equal("English", Play.Text("languageSelectedParent/Selected/ShowTxt"));
        Play.Do("click languageSelectedParent/Selected/RightBtn");
        Assert.Equal(0, GameSaveData.GetCurLanguageIndex);
        Play.Do("click drawingQualityParent/Selected/LeftBtn");
        Assert.Equal(2, GameSaveData.GetCurDrawingQualityIndex);
        Assert.Equal("高", Play.Text("drawingQualityParent/Selected/ShowTxt"));
        Play.Do("click drawingQualityParent/Selected/RightBtn");
        Assert.Equal(0, GameSaveData.GetCurDrawingQualityIndex);
    }

    [Fact]
    public void AHighQualitySavedEarlierHidesTheShadowAndShowsOnTheLabelAtOnce()
    {
        // A high quality saved before launch must hide shadowImage at once, and the settings label
        // must show it as soon as the panel opens.
        Play.Launch(Play.Prefs((DataSaveKeyValues.firstLogin, 1), (DataSaveKeyValues.curDrawingQualityIndex, 2)));
        Assert.False(Play.Shown("shadowImage"));
        Play.Do("click MenuPanel/settingBtn", "wait 0.5");
        Assert.Equal("高", Play.Text("drawingQualityParent/Selected/ShowTxt"));
    }

    [Fact]
    public void PanelsMadeAgainAfterTheManagerDestroysThemTakeOverTheirEvents()
    {
        Play.Launch(Play.Prefs((DataSaveKeyValues.firstLogin, 1)));
        // MapSelectPanel is opened once before Clear destroys every panel. The panels opened again
        // must take over the events so that each delegate keeps exactly one listener, and the new
        // TimerPanel must receive the title after the tap.
        Play.Do("click MenuPanel/selectedMapBtn", "click MapSelectPanel/backBtn");
        Play.StartRound();
        Singleton<UIPanelMgr>.Instance.Clear();
        Play.Do("wait 0.1");
        Singleton<UIPanelMgr>.Instance.OpenUI("MenuPanel");
        Singleton<UIPanelMgr>.Instance.OpenUI("TimerPanel");
        Singleton<UIPanelMgr>.Instance.OpenUI("MapSelectPanel", 1);
        Play.Do("wait 0.1", "tap 1_0");
        Assert.Equal("很好，它消失了", Play.Text("TimerPanel/titleTxt"));
        Assert.Single(Singleton<DelegateMgr>.Instance.updateCurStoneNum.GetInvocationList());
        Assert.Single(Singleton<DelegateMgr>.Instance.updateProgressShow.GetInvocationList());
    }

    [Fact]
    public void StartingARoundIsRefusedInsideTheMapScene()
    {
        Play.Launch();
        Play.StartRound();
        // Only the tap's life is spent (5 to 4). The start button pressed during the round must
        // neither reload the scene nor charge another life.
        Play.Do("tap 1_0", "click MenuPanel/startBtn", "wait 0.5");
        Assert.Equal("MapScene_0", Engine.activeScene);
        Assert.True(GameData.startGameIs);
        Assert.Equal(4, GameSaveData.GetCurLifeValue);
    }
}

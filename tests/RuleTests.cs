using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jump rule and the end-of-moves search of GameData on a board filled by hand.</summary>
public class BoardRuleTests
{
    /// <summary>A triangle of the given rows, every cell full but the empty ones.</summary>
    static void Board(int rows, params string[] empty)
    {
        Engine.Reset();
        GameData.ResertGameData();
        for (int i = 0; i < rows; i++)
        {
            for (int j = 0; j <= i; j++)
            {
                string name = i + "_" + j;
                GameData.allGameSceneItemNameInfo.Add(name);
                GameData.allGameSceneItemState[name] = Array.IndexOf(empty, name) >= 0 ? "false" : "true";
                GameData.allGameSceneItems[name] = new GameObject(name);
            }
        }
    }

    [Fact]
    public void JumpsTwoCellsAlongARowAColumnOrTheBoardsDiagonal()
    {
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
        Assert.False(GameData.IsCanHideNew("3_0", "1_0", false));
        Assert.False(GameData.IsCanHideNew("3_3", "3_1", false));
        Assert.False(GameData.IsCanHideNew("x_0", "1_0", false));
        Assert.False(GameData.IsCanHideNew("30", "1_0", false));
    }

    [Fact]
    public void ALegalJumpWithHideRemovesTheJumpedPiece()
    {
        Board(3, "0_0");
        Assert.True(GameData.IsCanHideNew("2_0", "0_0", true));
        Assert.Equal("false", GameData.allGameSceneItemState["1_0"]);
        Assert.False(GameData.allGameSceneItems["1_0"].activeSelf);
    }

    [Fact]
    public void TheSearchForANextMoveFindsOneOnlyWhereAJumpIsLeft()
    {
        Board(3, "0_0");
        Assert.True(GameData.GetNextResult());
        Board(3, "1_0", "1_1", "2_0", "2_1");
        Assert.False(GameData.GetNextResult());
    }
}

/// <summary>The saved values of GameSaveData and what it sends to the menu.</summary>
public class SaveDataRuleTests
{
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
        GameSaveData.UpdateCurLifeValue(-7);
        Assert.Equal(0, GameSaveData.GetCurLifeValue);
        Assert.Equal(0, shown);
        Assert.Equal(0, PlayerPrefs.GetInt(DataSaveKeyValues.curLifeValue, -1));
    }

    [Fact]
    public void TheMapIndexNeverPassesTheLastMapWhichStaysMarkedOpen()
    {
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
        GameSaveData.UpdateCurStoneNum(99950, true);
        Assert.Equal(99999, shown);
        Assert.Equal(100050, GameSaveData.GetCurStoneNum);
    }
}

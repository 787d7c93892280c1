using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

public class ArenaTests
{
    private static readonly string[] CELLS =
    {
        "grid02", "grid04", "grid06", "grid11", "grid13", "grid15", "grid17", "grid20", "grid22", "grid24",
        "grid26", "grid28", "grid31", "grid33", "grid35", "grid37", "grid42", "grid44", "grid46",
    };

    private static ArenaView Open()
    {
        return (ArenaView)UIManager.Instance.OpenView("arena");
    }

    /// <summary>A saved game past the tutorial, with these cells filled, opened as a new launch opens it.</summary>
    private static ArenaView Board(int score, params object[] cells)
    {
        var grids = new List<GridCharSDK>();
        for (int i = 0; i < cells.Length; i += 2)
        {
            grids.Add(new GridCharSDK { Name = (string)cells[i], Score = (int)cells[i + 1] });
        }
        StorageUtil.SetInt(ArenaConfig.STOREGE_IS_OLD_DRIVER, 1);
        StorageUtil.SetInt(ArenaConfig.STOREGE_HAS_SAVE, 1);
        StorageUtil.SetString("grids", JsonFx.Serialization.JsonWriter.Serialize(grids));
        StorageUtil.SetString("scoreModel", JsonFx.Serialization.JsonWriter.Serialize(new ScoreModel { Score = score, Best = score }));
        return Open();
    }

    private static int Cell(string name)
    {
        var text = Object.FindObjectsOfType<Text>().First(t => t.name == "Text" && t.transform.parent.name == name).text;
        return text == string.Empty ? 0 : int.Parse(text);
    }

    private static Dictionary<string, int> Cells()
    {
        return CELLS.ToDictionary(name => name, Cell);
    }

    private static string Show()
    {
        return string.Join(" ", CELLS.Where(c => Cell(c) != 0).Select(c => c + "=" + Cell(c)));
    }

    private static void Tap(string name)
    {
        Click(name);
        Run(2f);
    }

    /// <summary>The empty cells where two directions first meet equal tiles, read off the board as a player would.</summary>
    private static List<string> MergeSpots()
    {
        var board = Cells();
        int[][] steps = { new[] { 0, -2 }, new[] { 0, 2 }, new[] { 1, -1 }, new[] { 1, 1 }, new[] { -1, -1 }, new[] { -1, 1 } };
        return CELLS.Where(cell => board[cell] == 0).Where(cell =>
        {
            var hits = new List<int>();
            foreach (var step in steps)
            {
                int row = cell[4] - '0' + step[0], col = cell[5] - '0' + step[1];
                for (; board.ContainsKey("grid" + row + col); row += step[0], col += step[1])
                {
                    if (board["grid" + row + col] != 0)
                    {
                        hits.Add(board["grid" + row + col]);
                        break;
                    }
                }
            }
            return hits.Distinct().Count() < hits.Count;
        }).ToList();
    }

    private static int Tiles()
    {
        return Cells().Values.Count(v => v != 0);
    }

    [Fact]
    public void TutorialAcceptsOnlyTheGuidedCellsThenPlayIsNormalAndRemembered()
    {
        Fresh();
        Open();
        Assert.Equal("grid06=1 grid11=2 grid31=1 grid46=1", Show());
        Tap("grid22");
        Assert.Equal("grid06=1 grid11=2 grid31=1 grid46=1", Show());

        foreach (var cell in new[] { "grid24", "grid22", "grid35", "grid02", "grid20" })
        {
            Tap(cell);
            Assert.NotEqual(0, Cell(cell));
        }
        Assert.Equal(1, StorageUtil.GetInt(ArenaConfig.STOREGE_IS_OLD_DRIVER));
        Assert.Equal("20", Text("cur"));
        int tiles = Tiles();
        Tap("grid44");
        Assert.Equal(tiles + 1, Tiles());

        var board = Cells();
        Player.Reset();
        Open();
        Assert.Equal(board, Cells());
        Assert.DoesNotContain(Object.FindObjectsOfType<Transform>(), t => t.name == "finger");
    }

    [Fact]
    public void EmptyCellMergesTheSmallestPairThenChainsOnTheFilledCell()
    {
        Fresh();
        Board(0, "grid22", 2, "grid26", 2, "grid35", 4, "grid13", 4);
        Tap("grid24");
        Assert.Equal(16, Cell("grid24"));
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { Cell("grid22"), Cell("grid26"), Cell("grid35"), Cell("grid13") });
        Assert.Equal("20", Text("cur"));
        Assert.Equal("20", Text("best"));
        Assert.Equal(20, StorageUtil.GetInt(ArenaConfig.STOREGE_BEST));
    }

    [Fact]
    public void ThreeEqualFirstHitsMergeIntoFourTimesAndLinesPackTowardTheCell()
    {
        Fresh();
        Board(0, "grid22", 2, "grid20", 16, "grid26", 2, "grid46", 2);
        Tap("grid24");
        Assert.Equal(8, Cell("grid24"));
        Assert.Equal(16, Cell("grid22"));
        Assert.Equal(0, Cell("grid20"));
        Assert.Equal(0, Cell("grid26"));
        Assert.Equal(0, Cell("grid46"));
        Assert.Equal("8", Text("cur"));
    }

    [Fact]
    public void FilledCellsIgnoreTapsAndWithNoPairTheSmallestTileSlidesInAndOneTileIsAdded()
    {
        Fresh();
        Board(0, "grid22", 2, "grid35", 4);
        Tap("grid22");
        Assert.Equal("grid22=2 grid35=4", Show());
        Tap("grid24");
        Assert.Equal(2, Cell("grid24"));
        Assert.Equal(4, Cell("grid35"));
        Assert.Equal("0", Text("cur"));
        Assert.Equal(3, Tiles());
        Assert.Contains(Cells().Where(c => c.Key != "grid24" && c.Key != "grid35").Max(c => c.Value), new[] { 1, 2, 4 });
    }

    [Fact]
    public void ReachingTheGoalOpensTheGoalPopupAndRaisesTheGoal()
    {
        Fresh();
        Board(0, "grid22", 256, "grid26", 256);
        Assert.Equal("512", Text("target"));
        Tap("grid24");
        Assert.True(IsOpen("target"));
        Assert.Equal("512", Object.FindObjectsOfType<Text>().First(t => t.name == "score" && t.transform.parent.name == "target(Clone)").text);
        Assert.Equal("1024", Text("target"));
        Assert.Equal("如同神一般", Text("tip"));
        Click("close");
        Assert.False(IsOpen("target"));
    }

    [Fact]
    public void ClearGridByRuleEmptiesTheRangeThatNewTilesAreDrawnFrom()
    {
        Fresh();
        var arena = Board(0, "grid02", 2, "grid04", 4, "grid06", 16, "grid11", 32, "grid13", 1024);
        arena.ClearGridByRule();
        Assert.Equal("grid11=32 grid13=1024", Show());

        Fresh();
        arena = Board(0, "grid02", 1, "grid04", 8, "grid06", 16, "grid11", 512);
        arena.ClearGridByRule();
        Assert.Equal("grid06=16 grid11=512", Show());
    }

    [Fact]
    public void BoardAndScoreAreSavedEachTurnAndRestoredOnANewLaunch()
    {
        Fresh();
        Board(6, "grid22", 2, "grid26", 2);
        Tap("grid24");
        Assert.Equal(1, StorageUtil.GetInt(ArenaConfig.STOREGE_HAS_SAVE));
        var board = Cells();

        Player.Reset();
        Open();
        Assert.Equal(board, Cells());
        Assert.Equal("10", Text("cur"));
        Assert.Equal("10", Text("best"));
    }

    private static ArenaView FullBoardGameOver()
    {
        var cells = new List<object> { "grid22", 2, "grid26", 4, "grid33", 8, "grid35", 16, "grid13", 32, "grid15", 64 };
        foreach (var name in CELLS.Where(c => !cells.Contains(c) && c != "grid24"))
        {
            cells.Add(name);
            cells.Add(128);
        }
        var arena = Board(30, cells.ToArray());
        StorageUtil.SetInt(ArenaConfig.STOREGE_ISFIRST_GAMEOVER, 1);
        Tap("grid24");
        return arena;
    }

    [Fact]
    public void FullBoardAsksForTheAdFirstAndYesClearsSmallTiles()
    {
        Fresh();
        FullBoardGameOver();
        Assert.True(IsOpen("confirmad"));
        Assert.False(IsOpen("score"));
        Click("yes");
        Assert.False(IsOpen("confirmad"));
        Assert.Equal(CELLS.Length - 3, Tiles());
        Assert.DoesNotContain(Cells().Values, v => v >= 1 && v <= 4);
    }

    [Fact]
    public void GivingUpEndsTheGameWithScoreViewLogAdRateAndRestart()
    {
        Fresh();
        VelnoVia.sdkInstance.gameConfig.isPageAds = true;
        VelnoVia.LoadAd(VelnoViaAdsType.PageAds);
        FullBoardGameOver();
        string log = Output(() => Click("no"));

        Assert.False(IsOpen("confirmad"));
        Assert.True(IsOpen("score"));
        Assert.Contains("default no Log GameOver", log);
        Assert.Contains("admob showInterstitial", log);
        Assert.Equal("Audio/gameOver", AudioManager.Instance.GetComponent<AudioSource>().lastPlayed.name);
        Assert.Equal(0, StorageUtil.GetInt(ArenaConfig.STOREGE_HAS_SAVE));
        Assert.Equal("Game Over!", Text("tip"));

        Click("restart");
        Assert.False(IsOpen("score"));
        Assert.Equal(4, Tiles());
        Assert.Equal("0", Text("cur"));
    }

    [Fact]
    public void GameOverAlternatesBetweenTheConfirmViewAndTheShortAdPath()
    {
        Fresh();
        var arena = FullBoardGameOver();
        Assert.True(IsOpen("confirmad"));
        Click("no");
        Assert.True(IsOpen("score"));
        UIManager.Instance.DestroyView("score");
        arena.TryGameOver();
        Run(FRAME);
        Assert.True(IsOpen("confirmad"));
    }

    [Fact]
    public void SettingOpensAndEscapeClosesItResetAndRevertWork()
    {
        Fresh();
        Launch();
        Board(0, "grid22", 2, "grid26", 2);
        Click("setting");
        Assert.True(IsOpen("setting"));
        Player.PressKey(KeyCode.Escape);
        Run(FRAME * 2);
        Assert.False(IsOpen("setting"));

        var before = Cells();
        Tap("grid24");
        Assert.NotEqual(before, Cells());
        Click("revert");
        Assert.Equal(before, Cells());

        Click("reset");
        Assert.Equal(4, Tiles());
        Assert.Equal("0", Text("cur"));
    }

    /// <summary>Taps grid02 on the board under many seeds; how often the board after the turn passes the check.</summary>
    private static int Turns(object[] cells, System.Func<bool> check)
    {
        int count = 0;
        for (int seed = 1; seed <= 100; seed++)
        {
            Fresh(seed);
            Board(0, cells);
            Tap("grid02");
            count += check() ? 1 : 0;
        }
        return count;
    }

    [Fact]
    public void RuleOneAboveTenTilesKeepsNewTilesOffAMergeSpot()
    {
        // After the slide into grid02: eleven tiles, eight empty cells, and only grid24 sees a pair (the 8s).
        var board = new object[] { "grid04", 16, "grid31", 2, "grid33", 4, "grid37", 32, "grid42", 64, "grid44", 128,
            "grid15", 256, "grid17", 512, "grid28", 1024, "grid22", 8, "grid26", 8 };
        Assert.InRange(Turns(board, () => Cell("grid24") != 0), 0, 6);
    }

    [Fact]
    public void RuleTwoAboveThirteenTilesOftenPlacesANewTileThatMakesAPair()
    {
        // After the slide: fourteen tiles, five empty cells, none of them seeing a pair yet.
        var board = new object[] { "grid04", 1, "grid06", 2, "grid11", 8, "grid20", 4, "grid13", 16, "grid24", 32,
            "grid33", 1, "grid37", 2, "grid44", 4, "grid26", 64, "grid15", 128, "grid22", 256, "grid31", 8, "grid42", 16 };
        Assert.InRange(Turns(board, () => MergeSpots().Count > 0), 66, 100);
    }
}

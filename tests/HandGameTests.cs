/*
 * Plays the hand game end to end through TestGame's simulated frames and button clicks, and checks
 * the countdown, the falling hands, scoring, losing, the end screen, the settings and what
 * persists between launches. Each test starts from Fresh and Launch, or from StartPlaying, which
 * also waits out the countdown. It then reads state from the current HandGameControl instance.
 * Shot picks the button for a wanted outcome against the bottom hand, HandList[0], so the tests do
 * not depend on which hands the seeded random generator produces.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static TestGame;

public class HandGameTests
{
    /// <summary>
    /// HandGameControl.Instance is read on every access instead of being cached, so tests that
    /// launch again see whatever instance is current at that moment.
    /// </summary>
    private static HandGameControl Game { get { return HandGameControl.Instance; } }

    /// <summary>The button whose shot beats (or loses to, or ties with) the bottom hand.</summary>
    private static string Shot(string result)
    {
        // In this cyclic order each entry beats the one before it: Scissors beats Paper, Rock
        // beats Scissors, and Paper beats Rock.
        string[] order = { "Paper", "Scissors", "Rock" };
        int bottom = System.Array.IndexOf(order, Game.HandList[0].tag);
        // An offset of 1 picks the winning shot, 2 picks the losing one, and any other result,
        // such as "tie", picks the same shot. For example, a bottom Rock at index 2 with "win"
        // gives (2 + 1) % 3 = 0, which is Paper, returned lowercased as the button name "paper".
        int offset = result == "win" ? 1 : result == "lose" ? 2 : 0;
        return order[(bottom + offset) % 3].ToLower();
    }

    private static void StartPlaying()
    {
        Fresh();
        Launch();
        // Launch has already run 0.1 s, and the extra 3.1 s takes play past the three countdown
        // images checked in the countdown test, so shots score when this returns.
        Run(3.1f);
    }

    [Fact]
    public void StartShowsTheHandGameWithItsTextsAndSdkLogs()
    {
        Fresh();
        // Captures console output during the launch so the default SDK log lines can be checked.
        string log = Output(Launch);

        Assert.Contains("default sdk no init", log);
        Assert.Contains("default no Log Login", log);
        Assert.True(TableManager.Instance.IsInit());
        Assert.True(IsOpen("handgame"));
        Assert.Equal("High score", Game.HighScores.text);
        Assert.Equal("0", Game.CSText.text);
        Assert.Equal("1", Game.EVText.text);
        Assert.Equal(3, Game.HandList.Count);
    }

    [Fact]
    public void CountdownThenHandsFallSpawnAndSlowAboveFour()
    {
        Fresh();
        Launch();
        // Together with the 0.1 s inside Launch, this reaches the first countdown image; each
        // further second steps it down by one.
        Run(0.4f);
        Assert.Equal("Sprites/Surplus3", Game.SurplusNum.GetComponent<UnityEngine.UI.Image>().sprite.name);
        Run(1f);
        Assert.Equal("Sprites/Surplus2", Game.SurplusNum.GetComponent<UnityEngine.UI.Image>().sprite.name);
        Run(1f);
        Assert.Equal("Sprites/Surplus1", Game.SurplusNum.GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Records the bottom hand's height while the countdown is still running, so falling can be
        // checked later.
        float start = Game.HandList[0].transform.localPosition.y;
        Assert.Equal(150, Game.DownSpeed);

        // At about 3.2 s the countdown is gone, hands are moving, and a fourth hand has spawned
        // within 30 units below HandCreater.
        Run(0.7f);
        Assert.False(Game.SurplusNum.activeSelf);
        Assert.True(Game.Gaming);
        Assert.True(Game.HandList[0].transform.localPosition.y < start);
        Assert.Equal(4, Game.HandList.Count);
        Assert.InRange(Game.HandList[3].transform.localPosition.y, Game.HandCreater.localPosition.y - 30, Game.HandCreater.localPosition.y);

        // Once a fifth hand is present, the falling speed has dropped from 150 to 100.
        Run(1f);
        Assert.Equal(5, Game.HandList.Count);
        Assert.Equal(100, Game.DownSpeed);
    }

    [Fact]
    public void WinningShotsScoreComboFillTheBarAndLevelUp()
    {
        StartPlaying();
        for (int score = 1; score <= 11; score++)
        {
            var bottom = Game.HandList[0];
            Click(Shot("win"));
            // Each winning click must raise the score by exactly one within a second.
            Assert.True(RunUntil(() => Game.CurrentScroes == score, 1f));
            // One more frame lets the destroyed hand compare equal to null under Unity's
            // overloaded equality.
            Run(FRAME);
            Assert.True(bottom == null);
            if (score == 2)
            {
                Assert.True(Game.ComboImage.gameObject.activeSelf);
                Assert.Equal("2", Game.CbText.text);
                Assert.Equal(0.2f, Game.ExperienceVolume.fillAmount, 3);
            }
        }
        Assert.Equal("11", Game.CSText.text);
        Assert.Equal("2", Game.EVText.text);
        Assert.Equal(0, Game.ExperienceVolume.fillAmount);
        // The expected speed after the level-up depends on whether the game is in its slowed
        // state.
        Assert.Equal(Game.Slow ? 130f : 180f, Game.DownSpeed);
    }

    [Fact]
    public void LosingShotAddsItsHandAtTheBottomAndATieOnlySpendsTheShot()
    {
        StartPlaying();
        var bottom = Game.HandList[0];
        string lose = Shot("lose");
        Click(lose);
        // A losing shot becomes the new bottom hand, placed 140 units below the old one, and
        // scores nothing.
        Assert.True(RunUntil(() => Game.HandList[0] != bottom, 1f));
        Assert.Equal(lose, Game.HandList[0].tag.ToLower());
        Assert.Equal(bottom.transform.localPosition.y - 140, Game.HandList[0].transform.localPosition.y, 0);
        Assert.Equal(0, Game.CurrentScroes);

        // A tie only removes the thrown shot from SelfHandList; the stack and the score stay as
        // they were.
        int count = Game.HandList.Count;
        bottom = Game.HandList[0];
        Click(Shot("tie"));
        Assert.True(RunUntil(() => Game.SelfHandList.Count == 0, 1f));
        Assert.Equal(count, Game.HandList.Count);
        Assert.Same(bottom, Game.HandList[0]);
        Assert.Equal(0, Game.CurrentScroes);
    }

    [Fact]
    public void BottomLineEndsTheGameSavesTheRecordAndRestarts()
    {
        StartPlaying();
        Click(Shot("win"));
        // After one win the hands reach the bottom line within ten seconds, and since prefs were
        // cleared, a score of 1 is saved as a new record.
        Assert.True(RunUntil(() => IsOpen("EndScroes"), 10f));

        Assert.Equal(1, PlayerPrefs.GetInt("HighScroes"));
        Assert.True(Game.RefreshRecord);
        Assert.Equal("1", Text("high"));
        Assert.Contains(GameObject.FindObjectsOfType<UnityEngine.UI.Text>(), t => t.name == "newrecord");

        // Restart resets the game in place, without a new launch.
        Click("restart");
        Assert.False(IsOpen("EndScroes"));
        Assert.Equal(3, Game.HandList.Count);
        Assert.Equal("0", Game.CSText.text);
        Assert.True(Game.InGamePage);
    }

    [Fact]
    public void SettingsPauseSwitchMusicShareAndResumeWithACountdown()
    {
        StartPlaying();
        Click("setup");
        Assert.True(IsOpen("handgameSetUp"));
        Assert.True(Game.Pause);
        Assert.False(Game.InGamePage);

        // Music toggles both audio sources off and stores 0 under MusicVolume.
        Click("music");
        Assert.Equal(0, PlayerPrefs.GetInt("MusicVolume"));
        Assert.Equal(0, Game.GameBGMusic.volume);
        Assert.Equal(0, Game.CollisionMusic.volume);

        // Share only reaches the share library when isShare is on, so it is set directly. "More"
        // opens the download address of the game added to the list.
        VelnoVia.sdkInstance.gameConfig.isShare = true;
        Assert.Contains("ShareSDK ShowPlatformList", Output(() => Click("share")));
        VelnoVia.GetVelnoViaGames().Add(new VelnoViaGameInfo { downloadUrl = "http://games.test/1004" });
        Assert.Contains("OpenURL http://games.test/1004", Output(() => Click("more")));

        // Back resumes through a countdown: ShowSurplus is set at once, and the countdown image is
        // visible half a second later.
        Click("back");
        Assert.False(IsOpen("handgameSetUp"));
        Assert.True(Game.ShowSurplus);
        Run(0.5f);
        Assert.True(Game.SurplusNum.activeSelf);

        Run(3f);
        Click("setup");
        // Escape while settings are open closes them the way back does.
        Player.PressKey(KeyCode.Escape);
        Run(FRAME * 2);
        Assert.False(IsOpen("handgameSetUp"));
        Assert.True(Game.InGamePage);
        Assert.True(Game.ShowSurplus);
    }

    [Fact]
    public void EscapeTwiceQuitsFocusLossPausesAndSettingsLastAcrossLaunches()
    {
        StartPlaying();
        Assert.Equal(1, Game.GameBGMusic.volume);
        // A first Escape does not quit; a second press, here half a second later, requests
        // quitting.
        Player.PressKey(KeyCode.Escape);
        Run(0.5f);
        Assert.False(Player.QuitRequested);
        Player.PressKey(KeyCode.Escape);
        Run(FRAME * 2);
        Assert.True(Player.QuitRequested);

        Launch();
        Run(3.1f);
        // Losing focus pauses the game and shows the countdown image.
        Player.SetFocus(false);
        Run(FRAME);
        Assert.True(Game.Pause);
        Assert.True(Game.SurplusNum.activeSelf);

        // The high score set in prefs and the music turned off in settings both show on the next
        // launch.
        PlayerPrefs.SetInt("HighScroes", 7);
        Click("setup");
        Click("music");
        Launch();
        Assert.Equal("7", Game.HSText.text);
        Assert.Equal(0, Game.GameBGMusic.volume);
    }
}

/*
 * Each test launches a Session, which writes the saved progress and the network and ad settings
 * into environment variables before the player starts. It then types click, wait, tap and swipe
 * lines and checks the described screen or GameData. Many tests skip ahead with the developer
 * panel's Reset buttons, which put a chosen level in the first level-selection slot, so Level1 and
 * Level2 then open that level and the one after it. Ad fill, reachability and a pre-filled prefs
 * file are the settings varied, and each changes which unlock or solution path the screens offer.
 */
using Puralax.TileColour;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job of the game, driven through the player's own scenes by typed lines.
/// </summary>
public class PlayerJobsTests
{
    [Fact]
    public void StartGoesFromSplashToHomeWithMusicAndNoBanner()
    {
        var game = new Session();
        Assert.StartsWith("scene: Splash", Player.Describe());

        // Two simulated seconds are enough for the splash to hand over to Home.
        string home = game.Do("wait 2");

        Assert.Contains("scene: Home | screen: Home | banner: hidden | music: GameMusic", home);
        Assert.Contains("buttons: Play", home);
    }

    [Fact]
    public void PlayOnHomeOpensLevelSelection()
    {
        string screen = new Session().ToLevelSelection();

        Assert.Contains("scene: LevelSelection | screen: LevelSelection", screen);
        // On an empty save the first slot holds level 1, and the second holds level 2, still
        // locked.
        Assert.Contains("Level1[1], Level2[2 Locked]", screen);
    }

    [Fact]
    public void UnlockedLevelOpensTheGame()
    {
        var game = new Session();
        // After Reset5, Level1 opens level 5 in DefaultMode with two moves allowed, and play waits
        // for a tap.
        game.ToLevelSelection(5);

        string screen = game.Do("click Level1");

        Assert.Contains("scene: Game", screen);
        Assert.Contains("level 5 | DefaultMode | target Pink | moves 0/2", screen);
        Assert.Contains("text: Touch to start", screen);
    }

    [Fact]
    public void LockedLevelAndLevelPastTheLastGiveTheirMessagesAndOkDismisses()
    {
        var game = new Session();
        game.ToLevelSelection();

        Assert.Contains("message: Sorry,  It's  Locked", game.Do("click Level2"));
        string dismissed = game.Do("click Ok");
        Assert.DoesNotContain("message:", dismissed);
        Assert.Contains("screen: LevelSelection", dismissed);

        // Reset70 fills the slots from level 70, so the fourth slot holds level 73 and is marked
        // DeadEnd; clicking it gives the Dead End message instead of a game.
        Assert.Contains("Level4[73 DeadEnd]", game.Do("click DevTool", "click Reset70", "click Home", "click Play"));
        Assert.Contains("message: Dead  End", game.Do("click Level4"));
        Assert.DoesNotContain("message:", game.Do("click Ok"));
    }

    [Fact]
    public void NextLevelUnlocksByAnAdOrWithNoAdFillByShareThenSelfClaim()
    {
        var game = new Session();
        game.ToLevelSelection(5);
        // With ad fill, the locked slot unlocks after two seconds: it then shows level 6, and the
        // last opened index moves to 2.
        Assert.Contains("Level2[6]", game.Do("click Level2", "wait 2"));
        Assert.Equal(2, GameData.Instance.GetIndexForLastOpenedLevel());

        // Without ad fill, the unlock screen offers a share instead. The share unlocks Level2 once
        // its Thank You is dismissed, and the next locked slot then offers UnLockSelf, which
        // unlocks it with neither ad nor share.
        game = new Session(adFill: false);
        game.ToLevelSelection(5);
        Assert.Contains("FacebookLike", game.Do("click Level2"));
        Assert.Contains("message: Thank  You", game.Do("click FacebookLike"));
        game.Do("click Ok");
        Assert.Equal(2, GameData.Instance.GetIndexForLastOpenedLevel());
        Assert.Contains("UnLockSelf", game.Do("click Level3"));
        game.Do("click UnLockSelf");
        Assert.Equal(3, GameData.Instance.GetIndexForLastOpenedLevel());
    }

    [Fact]
    public void DefaultLevelPlayedToSuccessUnlocksTheNextLevel()
    {
        var game = new Session();
        game.ToLevelSelection();
        // DeadEnd puts level 69 in the first slot, as the developer panel test checks, so this
        // plays level 69's stored solution.
        game.Do("click DevTool", "click DeadEnd", "click Home", "click Play", "click Level1", "tap");

        // Level 69's floods run longer than the player's RunOn; its swipes are typed with no wait between.
        game.PlaySolution(69);
        string screen = game.Do("wait 2");

        // A win shows GameOver with the unlock notice and leaves every tile pink; two seconds
        // later the slots shift by one, with 70 first and 71 newly unlocked.
        Assert.Contains("screen: GameOver", screen);
        Assert.Contains("Unlocked New", screen);
        Assert.All(Object.FindObjectOfType<TileController>().TileList, tile => Assert.Equal(TileColour.Pink, tile.TileColour));
        Assert.Contains("Level1[70], Level2[71 UnLocked]", game.Do("wait 2"));
    }

    [Fact]
    public void EachFailureShowsItsGameOver()
    {
        var game = new Session();
        game.ToLevelSelection(5);
        game.Do("click Level1", "tap");
        Assert.Contains("text: Target  Mismatched", game.Do("swipe 0 0 right", "swipe 2 1 right"));
        Assert.Contains("text: No  More  Moves", game.Do("click Restart", "tap", "swipe 2 2 left"));

        game.Do("click Home", "click Play", "click DevTool", "click Reset21", "click Home", "click Play", "click Level1", "tap");
        // Level 21 shows one counter indicator per allowed move; the sixth swipe brings the count
        // to 6/6 and ends the level as No More Moves.
        Assert.Equal(6, Object.FindObjectOfType<CounterIndicator>().CounterList.Count);
        string counted = game.Do("swipe 0 0 right", "swipe 0 1 left", "swipe 1 1 right", "swipe 1 1 up", "swipe 2 0 right", "swipe 2 1 right");
        Assert.Contains("moves 6/6", counted);
        Assert.Contains("text: No  More  Moves", counted);

        game.Do("click Home", "click Play", "click DevTool", "click Reset8", "click Home", "click Play", "click Level1");
        // Level 8 is timed: the HUD shows time left once tapped, and ten simulated seconds use the
        // clock up.
        Assert.Contains("| time left ", game.Do("tap"));
        Assert.Contains("text: Time  Out", game.Do("wait 10"));
    }

    [Fact]
    public void TimedOutLevelLeavesTheNextLevelPlayable()
    {
        var game = new Session();
        game.ToLevelSelection(8);
        game.Do("click Level1", "tap", "wait 10");
        game.Do("click Level2", "click Level2", "tap");

        // The timed-out level must not carry over into the next one: level 9 opens in DefaultMode
        // with its own limit, so one swipe reads 1 of 3.
        string screen = game.Do("swipe 0 2 left");

        Assert.Contains("level 9 | DefaultMode", screen);
        Assert.Contains("moves 1/3", screen);
    }

    [Fact]
    public void PauseResumesRestartsGoesHomeNextAndToALevel()
    {
        var game = new Session();
        game.ToLevelSelection(5);
        // A swipe is made first so that Restart has a used move to reset back to 0/2.
        game.Do("click Level1", "tap", "swipe 0 0 right");

        Assert.Contains("screen: Pause", game.Do("click Pause"));
        Assert.Contains("screen: HUD", game.Do("click Resume"));
        Assert.Contains("moves 0/2", game.Do("click Pause", "click Restart"));
        Assert.Contains("level 6", game.Do("tap", "click Pause", "click Next", "click Next"));
        Assert.Contains("level 5", game.Do("tap", "click Pause", "click Level1"));
        Assert.Contains("scene: Home", game.Do("tap", "click Pause", "click Home"));
    }

    [Fact]
    public void SolutionPlaysBackFromHudPauseAndGameOverAndCountsDown()
    {
        var game = new Session();
        game.ToLevelSelection(5);
        game.Do("click Level1", "tap");

        // Solution starts AutoPlay and shows the first hinted swipe. It is used here from the HUD,
        // from Pause and after a failing swipe, and the stored count drops 2, 1, 0; at zero the
        // HUD button shows its inactive sprite.
        string hint = game.Do("click Solution");
        Assert.Contains("AutoPlay", hint);
        Assert.Contains("hint: swipe 0 0 right", hint);
        Assert.Contains("screen: GameOver", game.FollowHints());
        Assert.Equal(2, GameData.Instance.GetCurrentLevelSolutionsCount());

        game.Do("click Restart", "tap", "click Pause", "click Solution");
        Assert.Contains("screen: GameOver", game.FollowHints());
        Assert.Equal(1, GameData.Instance.GetCurrentLevelSolutionsCount());

        game.Do("click Restart", "tap", "swipe 2 2 left", "click Solution");
        Assert.Contains("screen: GameOver", game.FollowHints());
        Assert.Equal(0, GameData.Instance.GetCurrentLevelSolutionsCount());
        Assert.Equal("SolutionInActive", Object.FindObjectOfType<GameSceneController>().HUDController.SolutionButton.normalSprite2D.name);
    }

    /// <summary>
    /// Saved progress, as key=value lines that Session writes to the prefs file: no solutions left,
    /// tutorial done, and slots 1 to 4 holding levels 5 to 8.
    /// </summary>
    const string NoSolutionsLeft = "LevelSolutionsCount=0\nTutorialComplete=1\nLockedLevel_1=5\nLockedLevel_2=6\nLockedLevel_3=7\nLockedLevel_4=8\n";

    [Fact]
    public void WithNoSolutionsLeftTheyAreBoughtByAnAdOrAShareAndOfflineSayNoNetwork()
    {
        var game = new Session(savedProgress: NoSolutionsLeft);
        game.Do("wait 2", "click Play", "click Level1", "tap");
        // With no solutions left, the Solution button offers to earn one by an ad or by a share.
        // Either path gives exactly one solution and starts AutoPlay, the share only after its
        // Thank You is dismissed. Offline, the button only reports No Network, and Ok returns to
        // the HUD.
        Assert.Contains("buttons: SolutionAdd, FacebookLike", game.Do("click Solution"));
        Assert.Contains("AutoPlay", game.Do("click SolutionAdd"));
        Assert.Equal(1, GameData.Instance.GetCurrentLevelSolutionsCount());

        game = new Session(savedProgress: NoSolutionsLeft);
        game.Do("wait 2", "click Play", "click Level1", "tap", "click Solution");
        Assert.Contains("message: Thank  You", game.Do("click FacebookLike"));
        Assert.Contains("AutoPlay", game.Do("click Ok"));
        Assert.Equal(1, GameData.Instance.GetCurrentLevelSolutionsCount());

        game = new Session(online: false, savedProgress: NoSolutionsLeft);
        game.Do("wait 2", "click Play", "click Level1", "tap");
        Assert.Contains("message: No  Network", game.Do("click Solution"));
        Assert.Contains("screen: HUD", game.Do("click Ok"));
    }

    [Fact]
    public void TutorialLevelsArePlayedByFollowingTheHints()
    {
        var game = new Session();
        game.ToLevelSelection();
        game.Do("click Level1");
        // Each tutorial level opens in TutorialPlay and is won by following its hints; after the
        // last one, a message leads into level 5 in DefaultMode.
        for (int level = 1; level <= GameData.TutorialLevelsCount; level++)
        {
            Assert.Contains("level " + level + " | TutorialPlay", game.Do("tap"));
            Assert.Contains("screen: GameOver", game.FollowHints());
            game.Do("click Next");
        }
        Assert.Contains("message: Enjoy  the rest of game...", Player.Describe());
        Assert.Contains("level 5 | DefaultMode", game.Do("click Ok"));
    }

    [Fact]
    public void UpgradeIsAnsweredUnpaidAndCancelReturns()
    {
        var game = new Session(adFill: false);
        game.ToLevelSelection(5);
        game.Do("click Level2");

        // Upgrade asks for confirmation; with Ok the purchase fails, so Upgrade stays unowned, and
        // with Cancel the unlock screen stays open.
        Assert.Contains("buttons: Ok, Cancel", game.Do("click Upgrade"));
        Assert.Contains("message: Purchase  Failed", game.Do("click Ok"));
        Assert.False(GameData.Instance.IsInventry(InventryType.Upgrade));
        Assert.Contains("screen: LevelSelection", game.Do("click Ok"));

        Assert.Contains("screen: UnLockInventry", game.Do("click Level2", "click Upgrade", "click Cancel"));
    }

    [Fact]
    public void DeveloperPanelResetsToALevelAndToTheDeadEnd()
    {
        var game = new Session();
        game.ToLevelSelection();

        // Reset21 puts level 21 in the first slot and marks the tutorial complete; DeadEnd then
        // puts level 69 first and level 72 fourth.
        game.Do("click DevTool", "click Reset21");
        Assert.Equal(21, GameData.Instance.GetLevelAtIndex(1));
        Assert.True(GameData.Instance.IsTutorialComplete());

        Assert.DoesNotContain("DeadEnd", game.Do("click DevTool", "click DeadEnd"));
        Assert.Equal(69, GameData.Instance.GetLevelAtIndex(1));
        Assert.Equal(72, GameData.Instance.GetLevelAtIndex(4));
    }

    [Fact]
    public void BannerIsShownInAGame()
    {
        // The banner stays hidden on the menus and is shown once a level opens.
        var game = new Session();
        Assert.Contains("banner: hidden", game.ToLevelSelection());

        Assert.Contains("banner: shown", game.Do("click Level1"));
    }
}

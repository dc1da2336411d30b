/*
 * Runs one play of a level. It connects the HUD, pause, game-over and inventory panels, the tile
 * board, the timer and the input controller, and reacts to their events. In tutorial play, event
 * registration waits until the tutorial screen finishes. Otherwise it happens in Start, and the
 * board stays hidden behind the intro until the first touch. A player swipe goes from
 * InteractionController through InteractionComplete to TileController, and the board's
 * movement-complete event then refreshes the HUD and turns input back on, unless the timer has run
 * out. In solution and tutorial play, only the swipe that matches the step at PlayingSolutionIndex
 * is played, and a direction hint is drawn before each step.
 */
using System;
using Audio;
using DualDots;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Paths in this class that hide the board also call SetInteraction(false). Within this class,
/// input comes back only through ResumeGamePlay, the Resume button, TouchIndicator_HideIntro,
/// tutorial completion, the delayed coroutine or a finished tile move.
/// </summary>
public class GameSceneController : InventryCallBackController
{
    public TimerIndicator TimerIndicator;
    public TouchIndicator TouchIndicator;
    public IntroController IntroController;
    public DirectionIndicator DirectionIndicator;
    public InteractionController InteractionController;
    public HUDController HUDController;
    public PauseController PauseController;
    public GameOverController GameOverController;
    
    public InventryController SolutionInventryController;    
    public TutorialScreenController TutorialScreenController;

    public TileController TileController;

    /// <summary>
    /// The solution step that the next matching swipe plays and that the direction hint points at.
    /// It is set to 0 when solution or tutorial play starts and goes up by one after each matched
    /// swipe.
    /// </summary>
    private int PlayingSolutionIndex;
    /// <summary>
    /// Outcome of the most recent LevelComplete. RefreshSolutionIndicator reads it to leave the
    /// game-over panel's solution indicator alone after a success.
    /// </summary>
    private LevelCompleteScenario LastLevelCompleteScenario;


    /// <summary>
    /// Build indices passed to SceneManager.LoadScene. Loading GameSceneIndex again restarts this
    /// scene for whatever level GameData.Instance.CurrentLevel holds at that moment.
    /// </summary>
    static private int HomeSceneIndex = 1;
    static private int GameSceneIndex = 3;

    // Use this for initialization
    void Start()
    {
        // Resets shared flags before anything else runs. Tweens are switched on, and the
        // timer-complete flag, which the move and swipe handlers read, starts out false.
        TweeenHelper.IsActive = true;
        TimerIndicator.IsTimerComplete = false;
        AddHelper.Instance.ShowBannerAdds();
        TileController.Initalise();
        // The direction indicator takes its tile sprite from the layout only after Initalise has
        // run.
        DirectionIndicator.CurrentTileSprite = TileController.TileLayOut.CurrentTileSprite;

        // Tutorial play registers no events here. TutorialScreenController_TutorialScreenComplete
        // does that once the tutorial screen finishes, so no panel, timer or tile event reaches
        // this class while that screen is up.
        if (LevelDataHelper.Instance.CurrentPlayMode == GamePlayMode.TutorialPlay)
        {
            TutorialScreenController.Show();
            TutorialScreenController.TutorialScreenComplete += TutorialScreenController_TutorialScreenComplete;
        }
        else
        {
            IsGameScene = true;
            RegisterCommonEvents();
            RegisterTileControllerEvents();
            

            // Input stays off and the board stays hidden behind the intro until the touch
            // indicator raises TouchIndicatorInterfier, which is handled by
            // TouchIndicator_HideIntro.
            InteractionController.SetInteraction(false);
            LevelDataHelper.Instance.ResetCurrentMovement();
            IntroController.Show();
            TouchIndicator.ShowTouchIndicator();
            TouchIndicator.TouchIndicatorInterfier += TouchIndicator_HideIntro;
            TileController.Hide();
            AudioPlayerController.Instance.PlayClip(AudioClips.AudioClipRef.GameStart);
        }

    }
    /// <summary>
    /// Subscribes to the timer, the message box, input, every panel button and dismiss event, and
    /// the ad, social and purchase helper results. It is called once per scene, either from Start
    /// or after the tutorial screen.
    /// </summary>
    private void RegisterCommonEvents()
    {
        // The timer reports its expiry through the same LevelComplete handler that the board uses.
        TimerIndicator.TimerComplete += LevelComplete;

        MessageController.MsgButtonClicked += MsgButtonSelected;

        InteractionController.InteractionComplete += InteractionComplete;
        HUDController.ButtonClickEvent += ButtonClickEventListener;
        PauseController.ButtonClickEvent += ButtonClickEventListener;
        GameOverController.ButtonClickEvent += ButtonClickEventListener;
        SolutionInventryController.ButtonClickEvent += ButtonClickEventListener;
        UnLockLevelInventryController.ButtonClickEvent += ButtonClickEventListener;
        
        PauseController.ScreenDismissedEvent += ScreenDismissedEventListener;
        SolutionInventryController.ScreenDismissedEvent += ScreenDismissedEventListener;
        UnLockLevelInventryController.ScreenDismissedEvent += ScreenDismissedEventListener;
        AddHelper.Instance.AddHelperResult += AddResult;
        FacebookHelper.Instance.FacebookHelperResult += FacebokResult;
        InAppPurchaseHelper.Instance.InAppPurchaseResult += PurchaseResult;
    }
    /// <summary>
    /// Kept apart from the common events so that tutorial play can add both groups together after
    /// the tutorial screen.
    /// </summary>
    private void RegisterTileControllerEvents()
    {
        TileController.TileMovementComplete += TileController_TileMovementComplete;
        TileController.LevelComplete += LevelComplete;
        TileController.GameOverAnimationComplete += GameOverAnimationComplete;
    }
    /// <summary>
    /// Removes the handlers added by the register methods, including those on the shared Instance
    /// helpers, so this controller stops receiving their callbacks once the scene is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        TileController.TileMovementComplete -= TileController_TileMovementComplete;
        TileController.LevelComplete -= LevelComplete;
        InteractionController.InteractionComplete -= InteractionComplete;
        HUDController.ButtonClickEvent -= ButtonClickEventListener;
        PauseController.ButtonClickEvent -= ButtonClickEventListener;
        GameOverController.ButtonClickEvent -= ButtonClickEventListener;
        SolutionInventryController.ButtonClickEvent -= ButtonClickEventListener;
        UnLockLevelInventryController.ButtonClickEvent -= ButtonClickEventListener;
        
        PauseController.ScreenDismissedEvent -= ScreenDismissedEventListener;
        SolutionInventryController.ScreenDismissedEvent -= ScreenDismissedEventListener;
        UnLockLevelInventryController.ScreenDismissedEvent -= ScreenDismissedEventListener;

        MessageController.MsgButtonClicked -= MsgButtonSelected;
        TimerIndicator.TimerComplete -= LevelComplete;

        InAppPurchaseHelper.Instance.InAppPurchaseResult -= PurchaseResult;
        FacebookHelper.Instance.FacebookHelperResult -= FacebokResult;
        AddHelper.Instance.AddHelperResult -= AddResult;
    }
    /// <summary>
    /// Works on the level chosen earlier (selectedLevelIndex, from the base class). It records that
    /// level as opened in GameData, then updates whichever of the pause or game-over panels is the
    /// current screen.
    /// </summary>
    public override void UnLockSelectedLevel()
    {
        GameData.Instance.SetIndexForOpenedLevel(selectedLevelIndex);

        if (ScreenHelper.CurrentScreenHelper.CurrentScreen == PanelButton.iScreen.Pause)
        {
            PauseController.UnLockLevelIndex(selectedLevelIndex);
        }
        if (ScreenHelper.CurrentScreenHelper.CurrentScreen == PanelButton.iScreen.GameOver)
        {
            GameOverController.UnLockLevelIndex(selectedLevelIndex);
        }
    }
    /// <summary>
    /// Works like UnLockSelectedLevel, but passes GameData.TotalUnLockLevelIndicator as the opened
    /// index and tells the visible panel to unlock every level.
    /// </summary>
    public override void UnLockAllLevels()
    {
        GameData.Instance.SetIndexForOpenedLevel(GameData.TotalUnLockLevelIndicator);
        if (ScreenHelper.CurrentScreenHelper.CurrentScreen == PanelButton.iScreen.Pause)
        {
            PauseController.UnLockAllLevelIndex();
        }
        if (ScreenHelper.CurrentScreenHelper.CurrentScreen == PanelButton.iScreen.GameOver)
        {
            GameOverController.UnLockAllLevelIndex();
        }
    }
    public override void RefreshSolutionIndicator()
    {
        if (ScreenHelper.CurrentScreenHelper.CurrentScreen == PanelButton.iScreen.Pause)
        {
            PauseController.RefreshSolutionIndicator();
        }
        // After a success the game-over panel is left unchanged. Its solution indicator is
        // refreshed only for failure outcomes.
        if (ScreenHelper.CurrentScreenHelper.CurrentScreen == PanelButton.iScreen.GameOver && LastLevelCompleteScenario != LevelCompleteScenario.LevelSuccess)
        {
            GameOverController.RefreshSolutionIndicator();
        }
    }
    /// <summary>
    /// Undoes the hiding done when the HUD Solution button opens the inventory.
    /// </summary>
    public override void ResumeGamePlay()
    {
        HUDController.Show();
        TileController.Show();
        InteractionController.SetInteraction(true);
    }
    public override void LoadNextLevel()
    {
        // On the last tutorial level, the first completion marks the tutorial as done and shows a
        // message instead of moving on. CurrentLevel does not change in that branch.
        if (GameData.Instance.CurrentLevel == GameData.TutorialLevelsCount && !GameData.Instance.IsTutorialComplete())
        {
            GameData.Instance.SetTutorialComplete();
            ScreenHelper.CurrentScreenHelper.Hide();
            MessageController.Show(InGameMessage.EnjoyTheGame, InGameMessageButton.Ok);
        }
        else
        {
            // Example: CurrentLevel 7 becomes 8, and the game scene reloads for level 8.
            GameData.Instance.CurrentLevel = GameData.Instance.CurrentLevel + 1;
            SceneManager.LoadScene(GameSceneIndex);
        }
    }
    public override void LoadLevel(int levelIndex)
    {
        GameData.Instance.CurrentLevel = levelIndex;
        SceneManager.LoadScene(GameSceneIndex);
    }

    #region UI Action Listeners
    /// <summary>
    /// Routes each panel button first by screen, then by button. Inventry-screen buttons go to the
    /// inherited handler, and any unknown screen or button is only logged.
    /// </summary>
    public void ButtonClickEventListener(object sender, ButtonClickEventArgs eventArgs)
    {
        switch (eventArgs.CurrentScreen)
        {
            case PanelButton.iScreen.GameOver:
                switch (eventArgs.CurrentButton)
                {
                    case PanelButton.iButton.Solution:
                        ScreenHelper.CurrentScreenHelper.Hide();
                        PlaySolution();
                        break;
                    case PanelButton.iButton.Home:
                        SceneManager.LoadScene(HomeSceneIndex);
                        break;
                    case PanelButton.iButton.Restart:
                        SceneManager.LoadScene(GameSceneIndex);
                        break;
                    case PanelButton.iButton.Next:
                        LoadNextLevel();
                        break;
                    case PanelButton.iButton.Level:
                        ClickedAtLevel(eventArgs.ButtonIndex);
                        break;
                    default:
                        Debug.Log("Wrong button Assigned..");
                        break;
                }
                break;

            case PanelButton.iScreen.HUD:
                switch (eventArgs.CurrentButton)
                {
                    case PanelButton.iButton.Pause:                       
                        TileController.Hide();
                        InteractionController.SetInteraction(false);
                        HUDController.Hide();
                        PauseController.Show();
                        break;
                    case PanelButton.iButton.Solution:
                        // Makes the same three-way choice as PlaySolution, but the HUD is still
                        // visible here. So the branches without a solution hide the HUD, the board
                        // and input before showing the message or the inventory. When stored
                        // solutions remain, PlaySolution checks again and uses one up.
                        if (GameData.Instance.IsInventry(InventryType.Upgrade))
                        {
                            PlaySolution();
                        }
                        else if (GameData.Instance.GetCurrentLevelSolutionsCount() > 0)
                        {
                            PlaySolution();
                        }
                        else
                        {
                            if(Application.internetReachability == NetworkReachability.NotReachable)
                            {
                                HUDController.Hide();
                                TileController.Hide();
                                InteractionController.SetInteraction(false);
                                MessageController.Show(InGameMessage.NoInternetConnection, InGameMessageButton.Ok);

                            }
                            else
                            {
                                HUDController.Hide();
                                TileController.Hide();
                                InteractionController.SetInteraction(false);
                                // Records in the inherited call type that the inventory is opened
                                // for level solutions.
                                currentInventryCallType = InventryCallType.LevelSolution;
                                SolutionInventryController.ShowLevelSelectionInventry();
                            }
                        }
                        break;
                    default:
                        Debug.Log("Wrong button Assigned..");
                        break;
                }
                break;
            case PanelButton.iScreen.Pause:
                switch (eventArgs.CurrentButton)
                {

                    case PanelButton.iButton.Home:
                        SceneManager.LoadScene(HomeSceneIndex);
                        break;
                    case PanelButton.iButton.Restart:
                        SceneManager.LoadScene(GameSceneIndex);
                        break;
                    case PanelButton.iButton.Level:
                        ClickedAtLevel(eventArgs.ButtonIndex);
                        break;
                    case PanelButton.iButton.Next:
                        SkipToNextLevel();
                        break;
                    case PanelButton.iButton.Resume:
                        // Resume reverses what the HUD Pause branch above does.
                        TileController.Show();
                        PauseController.Hide();
                        HUDController.Show();
                        InteractionController.SetInteraction(true);
                        break;
                    case PanelButton.iButton.Solution:
                        ScreenHelper.CurrentScreenHelper.Hide();
                        PlaySolution();
                        break;
                    default:
                        Debug.Log("Wrong button Assigned..");
                        break;
                }
                break;
            case PanelButton.iScreen.Inventry:
                Debug.Log("==================================================================    1");
                InventryButtonClickEventListener(eventArgs);
                break;
            default:
                Debug.Log("Wrong Screen Assigned ");
                break;
        }
    }
    /// <summary>
    /// Moves past the current level without completing it. clickedLevelIndexInGame is the current
    /// level's position as returned by GetIndexForLevel, and lastOpenedLevelIndex is the level
    /// found at the last opened position.
    /// </summary>
    private void SkipToNextLevel()
    {
        int clickedLevelIndex = GameData.Instance.CurrentLevel;
        int clickedLevelIndexInGame = GameData.Instance.GetIndexForLevel(clickedLevelIndex);
        int lastLevelIndex = GameData.Instance.GetIndexForLastOpenedLevel();
        int lastOpenedLevelIndex = GameData.Instance.GetLevelAtIndex(lastLevelIndex);

        // Skipping from a group's last slot is refused.
        if (clickedLevelIndexInGame == GameData.TotalUnLockLevelIndicator)
        {
            Debug.Log("Need to complete any of the levels");
            return;
        }
        // Below the last opened level, the scene simply reloads with the next level. For example,
        // current level 4 with last opened level 6 loads level 5. This path skips the tutorial
        // check that LoadNextLevel makes.
        if (clickedLevelIndex < lastOpenedLevelIndex)
        {
            GameData.Instance.CurrentLevel = GameData.Instance.CurrentLevel + 1;
            SceneManager.LoadScene(GameSceneIndex);
            return;
        }
        // At or past the last opened level, the next level goes through the inherited
        // ClickedAtLevel, the same path as tapping a level button. A position above
        // TotalUnLockLevelIndicator does nothing.
        if (clickedLevelIndexInGame < GameData.TotalUnLockLevelIndicator)
        {
            ClickedAtLevel(clickedLevelIndex + 1);
            Debug.Log("Opening Next Level....");
            return;
        }

    }
    #endregion


    #region PlayGame Methods

    /// <summary>
    /// Waits half a second before solution play accepts input, then draws the hint for the current
    /// step, which is step 0 right after PlaySolutionAutiomatically.
    /// </summary>
    System.Collections.IEnumerator EnableInteractionWithDelay()
    {
        yield return new WaitForSeconds(0.5f);
        InteractionController.SetInteraction(true);
        ShowDirectioIndicator();
    }
    private void PlaySolutionAutiomatically()
    {
        PlayingSolutionIndex = 0;
        LevelDataHelper.Instance.ResetCurrentMovement();
        // The mode switch must come before HUDController.Show, which reads the mode to disable the
        // Pause and Solution buttons and dim the bottom panel for AutoPlay.
        LevelDataHelper.Instance.CurrentPlayMode = GamePlayMode.AutoPlay;
        HUDController.Show();
        // ResetTile runs before the first hint, so step 0 is drawn on the reset board.
        TileController.ResetTile();
        TileController.Show();
        InteractionController.SetInteraction(false);
        StartCoroutine(EnableInteractionWithDelay());
    }

    /// <summary>
    /// With the Upgrade inventory, solutions play at no cost. Otherwise each play uses up one
    /// stored solution, taken after the replay has been set up. With none left, it opens the
    /// solution inventory, or shows a no-connection message when the device is offline.
    /// </summary>
    public override void PlaySolution()
    {
        if (GameData.Instance.IsInventry(InventryType.Upgrade))
        {
            PlaySolutionAutiomatically();
        }
        else if (GameData.Instance.GetCurrentLevelSolutionsCount() > 0)
        {
            PlaySolutionAutiomatically();
            GameData.Instance.DecrementSolutionCount();
        }
        else
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                MessageController.Show(InGameMessage.NoInternetConnection, InGameMessageButton.Ok);
            }
            else
            {
                currentInventryCallType = InventryCallType.LevelSolution;
                SolutionInventryController.ShowLevelSelectionInventry();
            }
        }
    }

    private void ShowDirectioIndicator()
    {
        // Draws the hint from the step's tile toward its neighbour in the swipe direction. For
        // example, SwipeLeft draws toward the tile's LeftTile. Any other direction value leaves
        // the target as the tile itself. The hint's colour comes from the selected tile.
        SolutionData solutionData = TileController.GetSolutionDataForindex(PlayingSolutionIndex);
        Tile selectedTile = solutionData.Tile;
        Tile directionTile = solutionData.Tile;
        switch (solutionData.SwipeDirection)
        {
            case SwipeDirection.SwipeRight:
                directionTile = solutionData.Tile.RightTile;
                break;
            case SwipeDirection.SwipeLeft:
                directionTile = solutionData.Tile.LeftTile;
                break;
            case SwipeDirection.SwipeTop:
                directionTile = solutionData.Tile.TopTile;
                break;
            case SwipeDirection.SwipeBottom:
                directionTile = solutionData.Tile.BottomTile;
                break;
        }
        Vector3 position = solutionData.Tile.transform.position;
        Vector3 direction = directionTile.transform.position;


        DirectionIndicator.ShowDirectionIndicator(position, direction, selectedTile.TileColour);
    }


    #endregion

    #region Events Handlers  GameScene Controller

    /// <summary>
    /// Input and the HUD go away at once, and the board goes after initalDelay. If GameData does
    /// not yet report this level as completed, the panel gets the flag true and the level is
    /// unlocked in both the panel and GameData. Otherwise the flag is false and nothing is
    /// unlocked.
    /// </summary>
    private System.Collections.IEnumerator ShowGameOverController(float initalDelay)
    {
        InteractionController.SetInteraction(false);
        HUDController.Hide();

        yield return new WaitForSeconds(initalDelay);

        TileController.Hide();
        if (!GameData.Instance.IsLevelCompleted(GameData.Instance.CurrentLevel))
        {
            GameOverController.Show(LevelCompleteScenario.LevelSuccess, true);
            GameOverController.UnLockCurrentLevel();
            GameData.Instance.UnLockCurrentLevel();
        }
        else
        {
            GameOverController.Show(LevelCompleteScenario.LevelSuccess, false);
        }

  
    }

    /// <summary>
    /// Raised by the board after PlayGameOverAnimation. The game-over panel follows 0.2 seconds
    /// later.
    /// </summary>
    protected void GameOverAnimationComplete(object sender, EventArgs eventArgs)
    {
        Debug.Log("GAME OVER>>>>>>>");
        StartCoroutine(ShowGameOverController(0.2f));
    }
    /// <summary>
    /// Handles outcomes from both the board and the timer. On success, the board stays visible for
    /// its end animation, and the panel waits for GameOverAnimationComplete. Each failure hides the
    /// board and HUD and shows the game-over panel straight away.
    /// </summary>
    protected void LevelComplete(object sender, LevelCompleteEventArgs eventArgs)
    {
        LastLevelCompleteScenario = eventArgs.Scenario;
        switch (eventArgs.Scenario)
        {
            case LevelCompleteScenario.LevelSuccess:
                InteractionController.SetInteraction(false);
                HUDController.Hide();
                TileController.ShowWithOutDelay();
                TileController.PlayGameOverAnimation();
                break;
            case LevelCompleteScenario.LevelFailedCounterComplete:
                InteractionController.SetInteraction(false);
                HUDController.Refresh();
                HUDController.Hide();
                TileController.Hide();
                GameOverController.Show(LevelCompleteScenario.LevelFailedCounterComplete, true);
                Debug.Log("LevelCompleteScenario.LevelFailedCounterComplete ");
                break;
            case LevelCompleteScenario.LevelFailedMovementStuck:
                InteractionController.SetInteraction(false);
                HUDController.Hide();
                TileController.Hide();
                GameOverController.Show(LevelCompleteScenario.LevelFailedMovementStuck, true);
                Debug.Log("LevelCompleteScenario.LevelFailedCounterComplete ");
                break;
            case LevelCompleteScenario.LevelFailedColorMismatch:
                InteractionController.SetInteraction(false);
                HUDController.Hide();
                TileController.Hide();
                GameOverController.Show(LevelCompleteScenario.LevelFailedColorMismatch, true);
                Debug.Log("LevelCompleteScenario.LevelFailedCounterComplete ");
                break;
            case LevelCompleteScenario.LevelFailedTimmerComplete:
                // A timer failure that arrives while a tile tween is running is not shown here.
                // TileController_TileMovementComplete shows it when that move ends, as long as
                // IsTimerComplete is true.
                if (!TileController.IsTileTweenPlaying)
                {
                    InteractionController.SetInteraction(false);
                    HUDController.Hide();
                    TileController.Hide();
                    GameOverController.Show(LevelCompleteScenario.LevelFailedTimmerComplete, true);
                    Debug.Log("LevelCompleteScenario.LevelFailedTimmerComplete ");
                }
                break;
            default:
                break;
        }
        // The tutorial overlay is hidden for every outcome, including unknown ones.
        if (LevelDataHelper.Instance.CurrentPlayMode == GamePlayMode.TutorialPlay)
        {
            TutorialScreenController.Hide();
        }
    }
    /// <summary>
    /// Runs after each board move. If the timer is out, it ends the level and leaves input off.
    /// Otherwise, in solution or tutorial play, it draws the hint for the next step, since
    /// PlayingSolutionIndex was already advanced; it then refreshes the HUD and turns input back
    /// on.
    /// </summary>
    protected void TileController_TileMovementComplete(object sender, EventArgs eventArgs)
    {
        if (TimerIndicator.IsTimerComplete)
        {
             InteractionController.SetInteraction(false);
            HUDController.Hide();
            TileController.Hide();
            GameOverController.Show(LevelCompleteScenario.LevelFailedTimmerComplete, true);
            Debug.Log("LevelCompleteScenario.LevelFailedTimmerComplete ");
            return;
        }
        if (LevelDataHelper.Instance.CurrentPlayMode == GamePlayMode.AutoPlay || LevelDataHelper.Instance.CurrentPlayMode == GamePlayMode.TutorialPlay)
        {
            ShowDirectioIndicator();
        }
        HUDController.Refresh();
        InteractionController.SetInteraction(true);
    }
    protected void InteractionComplete(object sender, InteractionCompleteEventArgs eventArgs)
    {
        Debug.Log("LevelDataHelper.Instance.CurrentPlayMode:    "+LevelDataHelper.Instance.CurrentPlayMode.ToString());
        // In the free-play modes, swipes after the timer ends are dropped. A swipe moves the board
        // only if the tile may be swiped at all and in that direction, and input then stays off
        // until the move completes.
        if(LevelDataHelper.Instance.CurrentPlayMode == GamePlayMode.DefaultMode || LevelDataHelper.Instance.CurrentPlayMode == GamePlayMode.CountMode || LevelDataHelper.Instance.CurrentPlayMode == GamePlayMode.TimerMode)
        {
            if (TimerIndicator.IsTimerComplete)
            {
                return;
            }
            if (TileController.CanSwipeOnTile(eventArgs.SelectedTile) && TileController.CanSwipeOnTile(eventArgs.SelectedTile, eventArgs.Direction))
            {
                InteractionController.SetInteraction(false);
                TileController.SwipeOnTile(eventArgs.SelectedTile, eventArgs.Direction);
                LevelDataHelper.Instance.IncrementMoveCount();
            }
        }

        // Solution and tutorial play accept only the swipe that matches the step at
        // PlayingSolutionIndex. Any other swipe is ignored, and input stays on. After a match, the
        // hint is hidden and the index moves to the next step.
        if (LevelDataHelper.Instance.CurrentPlayMode == GamePlayMode.AutoPlay && TileController.SwipeMovementMatchWithSolutionAtIndex(PlayingSolutionIndex, eventArgs.SelectedTile, eventArgs.Direction))
        {
            DirectionIndicator.HideDirectionIndicator();
            InteractionController.SetInteraction(false);
            TileController.PlaySolutionAtIndex(PlayingSolutionIndex);
            Debug.Log("PlaySolutionAtIndex   :  " + PlayingSolutionIndex);
            PlayingSolutionIndex++;
        }

        // Applies the same step check in tutorial play.
        if (LevelDataHelper.Instance.CurrentPlayMode == GamePlayMode.TutorialPlay && TileController.SwipeMovementMatchWithSolutionAtIndex(PlayingSolutionIndex, eventArgs.SelectedTile, eventArgs.Direction))
        {
            DirectionIndicator.HideDirectionIndicator();
            InteractionController.SetInteraction(false);
            TileController.PlaySolutionAtIndex(PlayingSolutionIndex);
            Debug.Log("PlaySolutionAtIndex   :  " + PlayingSolutionIndex);
            PlayingSolutionIndex++;
        }
    }


    /// indicator controls

    protected void TouchIndicator_HideIntro(object sender, EventArgs eventArgs)
    {
        // Unsubscribes first, so only the first touch ends the intro.
        TouchIndicator.TouchIndicatorInterfier -= TouchIndicator_HideIntro;
        HUDController.Show();
        IntroController.Hide();
        TouchIndicator.HideTouchIndicator();
        InteractionController.SetInteraction(true);
        TileController.Show();
    }

    /// Tutorial controls

    protected void TutorialScreenController_TutorialScreenComplete(object sender, EventArgs eventArgs)
    {

        // Detaches itself, starts the tutorial at step 0 with its hint, and only then registers
        // the events that Start skipped. CurrentPlayMode stays TutorialPlay.
        TutorialScreenController.TutorialScreenComplete -= TutorialScreenController_TutorialScreenComplete;
        PlayingSolutionIndex = 0;
        ShowDirectioIndicator();
        InteractionController.SetInteraction(true);
        RegisterCommonEvents();
        RegisterTileControllerEvents();
        Debug.Log("Iam here....." + LevelDataHelper.Instance.CurrentPlayMode.ToString());
        
    } 
    #endregion
}

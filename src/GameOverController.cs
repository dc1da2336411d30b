/*
 * Shows the end-of-level screen for a given outcome. Show picks the success or failure group, sets
 * the label text and plays the matching sound before running the base ScreenHelper show. The other
 * methods forward unlock and refresh requests to the LevelSelectionController and
 * SolutionIndicator this class holds, so the caller decides when buttons unlock.
 */
using UnityEngine;
using Audio;
using DualDots.PanelButton;
using Audio.AudioClips;

public class GameOverController : ScreenHelper
{


    public UILabel GameOverText;
    public GameObject SuccessGroup;
    public GameObject FailerGroup;
    public UIButton NextButton;
    public SolutionIndicator SolutionIndicator;
    public LevelSelectionController LevelSelectionController;

    /// <summary>
    /// Both groups are hidden before the switch, so only the group that matches Scenario ends up
    /// visible. isFirstTime changes only the success label. A scenario with no case leaves both
    /// groups hidden and the text unchanged, but the screen is still shown.
    /// </summary>
    public void Show(LevelCompleteScenario Scenario, bool isFirstTime = true)
    {
        // Re-initialises every level button before the screen appears.
        LevelSelectionController.Initalize();
        SuccessGroup.SetActive(false);
        FailerGroup.SetActive(false);
        switch (Scenario)
        {
            case LevelCompleteScenario.LevelSuccess:
                if (isFirstTime)
                {
                    GameOverText.text = "Unlocked New";
                }
                else
                {
                    GameOverText.text = "Already Unlocked";
                }
                SuccessGroup.SetActive(true);
                Singleton<AudioPlayerController>.Instance.PlayClip(AudioClipRef.LevelSuccess);
                // The last level has no next, so Next is disabled there; every other success
                // re-enables it because the button may be reused.
                if (Singleton<GameData>.Instance.CurrentLevel == GameData.MaximumLevel)
                {
                    NextButton.isEnabled = false;
                }
                else
                {
                    NextButton.isEnabled = true;
                }
                break;

            // Auto-play success sets NextButton as a plain success does, disabled only on the last level.
            case LevelCompleteScenario.LevelSucessWithAutoPlay:
                if (isFirstTime)
                {
                    GameOverText.text = "Unlocked New";
                }
                else
                {
                    GameOverText.text = "Already Unlocked";
                }

                SuccessGroup.SetActive(true);
                Singleton<AudioPlayerController>.Instance.PlayClip(AudioClipRef.LevelSuccess);
                NextButton.isEnabled = Singleton<GameData>.Instance.CurrentLevel != GameData.MaximumLevel;

				break;
            
            // Failure cases leave NextButton's enabled state untouched.
            case LevelCompleteScenario.LevelFailedCounterComplete:
                GameOverText.text = "No  More  Moves";
                FailerGroup.SetActive(true);
                Singleton<AudioPlayerController>.Instance.PlayClip(AudioClipRef.LevelFailed);
                break;

            case LevelCompleteScenario.LevelFailedMovementStuck:
                GameOverText.text = "No  More  Moves";
                FailerGroup.SetActive(true);
                Singleton<AudioPlayerController>.Instance.PlayClip(AudioClipRef.LevelFailed); 

				break;

			case LevelCompleteScenario.LevelFailedColorMismatch:
				GameOverText.text = "Target  Mismatched";
				FailerGroup.SetActive(true);
				Singleton<AudioPlayerController>.Instance.PlayClip(AudioClipRef.LevelFailed); 
				break;

			case LevelCompleteScenario.LevelFailedTimmerComplete:
				GameOverText.text = "Time  Out";
				FailerGroup.SetActive(true);
				Singleton<AudioPlayerController>.Instance.PlayClip(AudioClipRef.LevelFailed); 
				break;
		}
		// Runs after the groups and text are set, so the content is already in place when the base
		// show runs.
		base.Show();
	}

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }
    public override void HideWithOutDelay()
    {
        base.Hide();
    }

    /// <summary>
    /// Unlocks the button for GameData.CurrentLevel by converting it to an index inside
    /// LevelSelectionController.
    /// </summary>
    public void UnLockCurrentLevel()
    {
        Debug.Log("Iam here Game Over Controller");
        LevelSelectionController.UnLockCurrentLevel();
    }

    public void UnLockAllLevelIndex()
    {
        LevelSelectionController.UnLockAllLevelIndex();
    }

    /// <summary>
    /// levelIndex is 1-based, because LevelSelectionController.UnLockLevelIndex subtracts one
    /// before indexing its button array.
    /// </summary>
    public void UnLockLevelIndex(int levelIndex)
    {
        LevelSelectionController.UnLockLevelIndex(levelIndex);
    }
    public void RefreshSolutionIndicator()
    {
        SolutionIndicator.RefreshSolutionIndicator();
    }


}

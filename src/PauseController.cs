using UnityEngine;

// Class Based on Tweening Screen.
public class PauseController : ScreenHelper
{
    public LevelSelectionController LevelSelectionController;
    public UIButton NextButton;

    // Show this screen.
    public override void Show()
    {
        // The level number and its index within the level group drive whether there is a next
        // level to go to.
        int currentLevel = Singleton<GameData>.Instance.CurrentLevel;
        int currentLevelIndex = Singleton<GameData>.Instance.GetIndexForLevel(currentLevel);

        // Level 72 disables Next whatever its index, so it acts as the last level overall.
        if (Singleton<GameData>.Instance.CurrentLevel == 72)
        {
            NextButton.isEnabled = false;
        }
        else
        {
            // Index 4 is treated as the last slot of a group, so Next is disabled there as well.
            if (currentLevelIndex == 4)
            {
                NextButton.isEnabled = false;
            }
            else
            {
                NextButton.isEnabled = true;
            }
        }

        // The level list is refreshed before the base Show starts the tween and records this
        // screen as current.
        LevelSelectionController.Initalize();
        base.Show();
    }

    // Refresh the Level Indicator on the number of swipe to win the level.
    public void RefreshSolutionIndicator()
    {
    }

    // UnLock Currrent Level All to UnLocked State... only in App Upgrade.
    public void UnLockLevelIndex(int levelIndex)
    {

        LevelSelectionController.UnLockLevelIndex(levelIndex);
    }


    public void UnLockAllLevelIndex()
    {

        LevelSelectionController.UnLockAllLevelIndex();
    }
}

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

        // The last level disables Next whatever its index.
        if (Singleton<GameData>.Instance.CurrentLevel == GameData.MaximumLevel)
        {
            NextButton.isEnabled = false;
        }
        else
        {
            // A group's last slot disables Next as well.
            if (currentLevelIndex == GameData.TotalUnLockLevelIndicator)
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

/*
 * Runs the level-selection scene on top of the shared inventory callbacks. Start shows the screen
 * and subscribes the base handlers to ad, message, purchase, Facebook and inventory events, and
 * OnDestroy removes the same seven handlers. Screen buttons route level taps to ClickedAtLevel,
 * and inventory buttons go to the base listener. The unlock overrides write the opened index to
 * GameData before updating the buttons, and LoadLevel sets the current level and loads the game
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DualDots.PanelButton;

public class LevelSelectionSeenController : InventryCallBackController
{
    private static int HomeSceneIndex = 1;
    private static int GameSceneIndex = 3;

    public LevelSelectionScreenController LevelSelectionScreenController;

    void Start()
    {
        // False here, so the base handlers skip their HUD-only resume and solution steps.
        IsGameScene = false;
		
		Singleton<AddHelper>.Instance.HideBannerAdds ();
		TweeenHelper.IsActive = true;
		
        LevelSelectionScreenController.Initalize();
        LevelSelectionScreenController.ShowWithOutDelayAndDuration ();
		Singleton<AddHelper>.Instance.AddHelperResult += AddResult;
        MessageController.MsgButtonClicked += MsgButtonSelected;
        LevelSelectionScreenController.ButtonClickEvent += ButtonClickEventListener;
		Singleton<InAppPurchaseHelper>.Instance.InAppPurchaseResult += PurchaseResult;
        Singleton<FacebookHelper>.Instance.FacebookHelperResult +=FacebokResult;
        // The unlock inventory's clicks reach the same listener, which routes them by
        // CurrentScreen.
        UnLockLevelInventryController.ButtonClickEvent += ButtonClickEventListener;
        UnLockLevelInventryController.ScreenDismissedEvent += ScreenDismissedEventListener;

    }

    void OnDestroy()
    {
		Singleton<InAppPurchaseHelper>.Instance.InAppPurchaseResult -= PurchaseResult;
        Singleton<FacebookHelper>.Instance.FacebookHelperResult -= FacebokResult;
        Singleton<AddHelper>.Instance.AddHelperResult -= AddResult;
        MessageController.MsgButtonClicked -= MsgButtonSelected;
        LevelSelectionScreenController.ButtonClickEvent -= ButtonClickEventListener;
        UnLockLevelInventryController.ButtonClickEvent -= ButtonClickEventListener;
        UnLockLevelInventryController.ScreenDismissedEvent -= ScreenDismissedEventListener;
    }


    /// <summary>
    /// Stores selectedLevelIndex, set earlier by ClickedAtLevel, as the opened index in GameData
    /// and then unlocks its button.
    /// </summary>
    public override void UnLockSelectedLevel()
    {
        Singleton<GameData>.Instance.SetIndexForOpenedLevel(selectedLevelIndex);
        LevelSelectionScreenController.UnLockLevelIndex(selectedLevelIndex);
    }
    /// <summary>
    /// Records TotalUnLockLevelIndicator as the opened index, then unlocks every button.
    /// </summary>
    public override void UnLockAllLevels()
    {
        Singleton<GameData>.Instance.SetIndexForOpenedLevel(GameData.TotalUnLockLevelIndicator);
        LevelSelectionScreenController.UnLockAllLevelIndex();
    }

    public override void LoadLevel (int levelIndex)
	{
		Singleton<GameData>.Instance.CurrentLevel = levelIndex;
		SceneManager.LoadScene(GameSceneIndex);	
	}

    public void ButtonClickEventListener(object sender, ButtonClickEventArgs eventArgs)
    {
        switch (eventArgs.CurrentScreen)
        {
            case PanelButton.iScreen.LevelSelection:
                switch (eventArgs.CurrentButton)
                {
                    case PanelButton.iButton.Level:
                        // ButtonIndex is treated as the level number, and ClickedAtLevel converts
                        // it to an index.
                        ClickedAtLevel(eventArgs.ButtonIndex);
                        break;

                    case PanelButton.iButton.Home:
                        SceneManager.LoadScene(HomeSceneIndex);
                        break;
					
					case PanelButton.iButton.Restore:
                        RestoreAllPurchase();
						break;

                    default:
                        Debug.Log("Clicked Other Button ");
                        break;
                }
                break;

            case PanelButton.iScreen.Inventry:
                InventryButtonClickEventListener(eventArgs) ;
				break;

            default:
                Debug.Log("Wrong button Assigned..");
                break;
        }
    }

}

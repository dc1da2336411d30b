/*
 * Shared logic for inventory options, in-game messages, and ad, Facebook and purchase results;
 * scene controllers derive from it and subscribe its protected handlers. A level tap or inventory
 * button records the pending action in selectedLevelIndex and currentInventryCallType. A helper
 * result then shows a message, and Ok on that message finishes the unlock or solution refresh
 * through the virtual methods. Screen swaps use ScreenHelper's static CurrentScreenHelper and
 * PreviousScreenHelper, and isGameScene gates the HUD-only steps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DualDots.PanelButton;

public class InventryCallBackController : MonoBehaviour
{
    public MessageController MessageController;
    public InventryController  UnLockLevelInventryController;
    public TweeenHelper UpgradeInfoHelper;

    /// <summary>
    /// 1-based index of the level awaiting unlock, stored by ClickedAtLevel.
    /// </summary>
    [HideInInspector]
    public int  selectedLevelIndex;
    /// <summary>
    /// Says whether the pending flow unlocks a level or grants a solution. The result handlers
    /// branch on it, so it must be set before an ad, share or review starts.
    /// </summary>
    [HideInInspector]
    public InventryCallType  currentInventryCallType;

    /// <summary>
    /// False in the level-selection scene, so the HUD-only resume and solution steps below are
    /// skipped there.
    /// </summary>
    private bool isGameScene;
    public bool IsGameScene
    {
        get
        {
            return isGameScene;
        }
        set
        {
            isGameScene = value;
        }
    }

    /// <summary>
    /// The base versions only write a log line; derived controllers override the ones their scene
    /// reaches.
    /// </summary>
    public virtual void UnLockSelectedLevel()
    {
        Debug.Log("UnLockSelectedLevel Not Inherited ..!");
    }

    public virtual void UnLockAllLevels() 
    {
        Debug.Log("UnLockAllLevels Not Inherited ..!");
    }
    public virtual void RefreshSolutionIndicator() 
    {
        Debug.Log("RefreshSolutionIndicator Not Inherited ..!");
    }
    public virtual void ResumeGamePlay()
    {
        Debug.Log("ResumeGamePlay Not Inherited ..!");
    }

    public virtual void PlaySolution()
    {
        Debug.Log("ApplaySolution Not Inherited ..!");
    }

    public virtual void LoadNextLevel()
    {
        Debug.Log("LoadNextLevel Not Inherited ..!");
    }

    public virtual void LoadLevel(int levelIndex)
    {
        Debug.Log("LoadLevel Not Inherited ..!");
    }
	
	

	/// <summary>
	/// FacebookLike and SolutionAdd only start a helper, and FacebokResult and AddResult handle the
	/// outcomes once a derived controller subscribes them. GameReview records itself at once, and
	/// Ok on its success message finishes the pending action in MsgButtonSelected.
	/// </summary>
	public void InventryButtonClickEventListener(ButtonClickEventArgs eventArgs)
	{
		Debug.Log ("==================================================================    2" );
		switch(eventArgs.CurrentButton)
		{
		case PanelButton.iButton.FacebookLike:
			ScreenHelper.CurrentScreenHelper.Hide();
			Singleton<FacebookHelper>.Instance.FBShareLink();
			break; 
			
		case PanelButton.iButton.GameReview:
			
			Singleton<GameData>.Instance.SetInventry(InventryType.GameReview,DataBool.True);
			
			// A review counts toward solutions only when the inventory was opened for level
			// solutions.
			if(currentInventryCallType == InventryCallType.LevelSolution)
			{
				Singleton<GameData>.Instance.IncrementSolutionCount (InventryType.GameReview);
			}
			
			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(InGameMessage.GameReviewSuccess,InGameMessageButton.Ok);
			break;
			
		case PanelButton.iButton.SolutionAdd:
			
			// Any other call type shows nothing, and the current screen stays up until AddResult
			// reacts.
			switch(currentInventryCallType)
			{
			case InventryCallType.UnLockLevel:
				Singleton<AddHelper>.Instance.ShowAddForUnLockingLevel();
				break;
			case InventryCallType.LevelSolution:
				Singleton<AddHelper>.Instance.ShowAddForLevelSolutions();
				break;
			}
			break;
			
		// Unlocks without an ad or share: the inventory closes, the previous screen returns and
		// the level at selectedLevelIndex opens.
		case PanelButton.iButton.UnLockSelf:
			
			ScreenHelper.CurrentScreenHelper.Hide();
			ScreenHelper.PreviousScreenHelper.Show();
			UnLockSelectedLevel();
			break;

        case PanelButton.iButton.Upgrade:
            ScreenHelper.CurrentScreenHelper.Hide();
            UpgradeInfoHelper.Show();
            break;
       
         default:
			Debug.Log("Wrong button Assigned..");
			break;
		}       
		
	}

    /// <summary>
    /// The prompt is hidden first. Cancel re-shows the current screen, which was hidden when the
    /// prompt opened.
    /// </summary>
    public void UpgradeInfoMessageButtonClick(ButtonInfo  buttonInfo)
    {
        UpgradeInfoHelper.Hide();
        switch (buttonInfo.CurrentButton)
        {
            case PanelButton.iButton.Ok:
                Singleton<InAppPurchaseHelper>.Instance.UpgradeGame();
                break;
            case PanelButton.iButton.Cancel:
                ScreenHelper.CurrentScreenHelper.Show();
                break;
		} 
	}
	
	public void RestoreAllPurchase () 
	{
        ScreenHelper.CurrentScreenHelper.Hide();
        Singleton<InAppPurchaseHelper>.Instance.RestoreAllPurchase ();
	}
	
	/// <summary>
	/// Example with last opened index 4: index 6 shows LockedLevel, and index 5 shows LockedLevel
	/// until the tutorial is complete. Index 4 or lower loads the level, and index 5 after the
	/// tutorial starts the unlock flow. Level numbers above MaximumLevel are caught before any
	/// index test.
	/// </summary>
	public void ClickedAtLevel (int selectedLevel)
	{
        #region Dead End Filter By  Tutorial Complete Information

		int selectedIndex = Singleton<GameData>.Instance.GetIndexForLevel (selectedLevel);
		int  lastlastOpendLevelIndex = Singleton<GameData>.Instance.GetIndexForLastOpenedLevel ();
		Debug.Log ("selectedLevel  :  " + selectedLevel + "  IndexForSelectedLevel    " + selectedIndex);

		// Level numbers above the maximum exceed the final level and lead to the dead-end message.
		if (selectedLevel > GameData.MaximumLevel) {
			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(InGameMessage.DeadEnd,InGameMessageButton.Ok);
        } else if (selectedIndex > lastlastOpendLevelIndex + 1) {


			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(InGameMessage.LockedLevel,InGameMessageButton.Ok);


		} else if (selectedIndex == lastlastOpendLevelIndex + 1 && !Singleton<GameData>.Instance.IsTutorialComplete ()) {

			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(InGameMessage.LockedLevel,InGameMessageButton.Ok);

        } else if (selectedIndex <= lastlastOpendLevelIndex) {
           
			// LoadLevel gets the level number, not its index.
			LoadLevel (selectedLevel);

		} else {
			// Stored so that a later ad, share or review result unlocks this level.
			selectedLevelIndex = selectedIndex;
			currentInventryCallType = InventryCallType.UnLockLevel;

			// If an ad is ready it plays at once; otherwise the unlock inventory replaces the
			// current screen.
			if (Singleton<AddHelper>.Instance.IsReadyForUnLockLevelAdd ()) {
				Singleton<AddHelper>.Instance.ShowAddForUnLockingLevel ();
			} else {
				ScreenHelper.CurrentScreenHelper.Hide();
				UnLockLevelInventryController.ShowUnLockInventry();
			}
        }
        #endregion
    }
	
	/// <summary>
	/// Returns to the previous screen. In the game scene, play resumes only if the HUD is current
	/// after that swap.
	/// </summary>
	protected void ScreenDismissedEventListener(object sender, ScreenDismissedEventArgs eventArgs)
	{
		ScreenHelper.CurrentScreenHelper.Hide ();
		ScreenHelper.PreviousScreenHelper.Show ();
		
		if(isGameScene && ScreenHelper.CurrentScreenHelper.CurrentScreen == PanelButton.iScreen.HUD)
		{
			ResumeGamePlay ();
        }
	}
	
	/// <summary>
	/// If the inventory is current, it is popped with PopUpPreviousScreen and then the current
	/// screen is re-shown. After that only Ok acts, according to the type of the message that sent
	/// it.
	/// </summary>
	protected void MsgButtonSelected(object sender, ButtonClickEventArgs eventArgs)
	{    
		
		if (ScreenHelper.CurrentScreenHelper != null) {
			if (ScreenHelper.CurrentScreenHelper.CurrentScreen == PanelButton.iScreen.Inventry) {
				ScreenHelper.PopUpPreviousScreen ();	
			}
		}
		
		if (ScreenHelper.CurrentScreenHelper != null) {
			
			ScreenHelper.CurrentScreenHelper.Show ();
		}

        switch (eventArgs.CurrentButton)
        {
            case PanelButton.iButton.Ok:
                MessageController.Hide();
                // A sender that is not a MessageController makes this cast throw
                // InvalidCastException.
                MessageController messageController = ((MessageController)sender);
                if (messageController.MessageType == InGameMessage.EnjoyTheGame)
                {
                    LoadNextLevel();
                }
                // A share or review success finishes the pending action: UnLockLevel unlocks the
                // level, and LevelSolution refreshes the indicator.
                if (messageController.MessageType == InGameMessage.FBPostSuccess || messageController.MessageType == InGameMessage.GameReviewSuccess)
                {
                    if (currentInventryCallType == InventryCallType.UnLockLevel)
                    {
                        UnLockSelectedLevel();
                    }
                    if (currentInventryCallType == InventryCallType.LevelSolution)
                    {
                        RefreshSolutionIndicator();
                    }

                }

                // A new or restored upgrade opens every level.
                if (messageController.MessageType == InGameMessage.PurchaseSuccessfully || messageController.MessageType == InGameMessage.AlreadyPurchased)
                {
                    UnLockAllLevels();
                    RefreshSolutionIndicator();
                }

                // On the game HUD, a failed or cancelled share, ad or purchase resumes play. A
                // share or purchase success also plays the solution.
                if (isGameScene && ScreenHelper.CurrentScreenHelper.CurrentScreen == PanelButton.iScreen.HUD)
                {
                    if (messageController.MessageType == InGameMessage.FBLoginError || messageController.MessageType == InGameMessage.FBLoginCanceled
                     || messageController.MessageType == InGameMessage.FBPostError || messageController.MessageType == InGameMessage.FBPostCanceled
                     || messageController.MessageType == InGameMessage.InAppRestructed || messageController.MessageType == InGameMessage.PurchaseFailed
                     || messageController.MessageType == InGameMessage.ItunesNotConnected || messageController.MessageType == InGameMessage.PurchaseCanceled
                     || messageController.MessageType == InGameMessage.AddFailer || messageController.MessageType == InGameMessage.NoInternetConnection)
                    {

                        ResumeGamePlay();
                    }
                }

                if (isGameScene && ScreenHelper.CurrentScreenHelper.CurrentScreen == PanelButton.iScreen.HUD)
                {
                    if (messageController.MessageType == InGameMessage.FBPostSuccess || messageController.MessageType == InGameMessage.AlreadyPurchased || messageController.MessageType == InGameMessage.PurchaseSuccessfully)
                    {
                        PlaySolution();
                    }
                }
                break;
            default:
                Debug.Log("Clicked Other Button ");
                break;
        }
	}
	
	/// <summary>
	/// Failures replace the screen with an Ok message. For solutions, success closes the inventory,
	/// adds a solution and an ad view, and refreshes the indicator. For an unlock, the level at
	/// selectedLevelIndex opens at once with no message.
	/// </summary>
	protected void AddResult(object sender, InGameMessageEventArgs eventArgs)
	{
		
		switch(eventArgs.Result)
		{
		case InGameMessage.NoInternetConnection:
		case InGameMessage.AddFailer:
			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(eventArgs.Result,InGameMessageButton.Ok) ;
			break;
			
		case InGameMessage.AddSuccess:
			
			if(currentInventryCallType == InventryCallType.LevelSolution)
			{
				ScreenHelper.CurrentScreenHelper.Hide();
				ScreenHelper.PreviousScreenHelper.Show();
				Singleton<GameData>.Instance.IncrementSolutionCount (InventryType.Advertisment);
				RefreshSolutionIndicator();
				Singleton<GameData>.Instance.IncrementAddViewCount();
			}
			
			if(currentInventryCallType == InventryCallType.UnLockLevel)
			{
				UnLockSelectedLevel();
			}
			
			// In the game scene, a successful ad also plays the solution when the HUD is current.
			if(isGameScene && ScreenHelper.CurrentScreenHelper.CurrentScreen == PanelButton.iScreen.HUD)
			{
				PlaySolution();
			}
			break; 
			
		default:
			Debug.Log ("Not Catched ..."+eventArgs.Result.ToString());
			break;
		}
	}
	
	
	/// <summary>
	/// A successful post records FBLike and, for solution flows, adds a solution. The unlock itself
	/// waits for Ok on the success message.
	/// </summary>
	protected void FacebokResult(object sender,InGameMessageEventArgs eventArgs)
	{
		
		switch(eventArgs.Result)
		{
		case InGameMessage.FBLoginError:
		case InGameMessage.FBPostError:
		case InGameMessage.FBLoginCanceled:
		case InGameMessage.FBPostCanceled:
		case InGameMessage.NoInternetConnection:
			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(eventArgs.Result,InGameMessageButton.Ok);
			break;
			
		case InGameMessage.FBPostSuccess:
			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(InGameMessage.FBPostSuccess,InGameMessageButton.Ok);
			
			Singleton<GameData>.Instance.SetInventry(InventryType.FBLike,DataBool.True);
			
			if(currentInventryCallType == InventryCallType.LevelSolution)
			{
				Singleton<GameData>.Instance.IncrementSolutionCount (InventryType.FBLike);
			}
			break; 
			
		default:
			Debug.Log ("Not Catched ..."+eventArgs.Result.ToString());
			break;
		}
	}

	/// <summary>
	/// Loading shows its message with InGameMessageButton.None, and it stays until a
	/// MessageDismissed result hides it. Purchase or restore success records the Upgrade inventory
	/// before showing its message, and Ok on that message then unlocks all levels.
	/// </summary>
	protected void PurchaseResult(object sender,InGameMessageEventArgs eventArgs)
	{
		
		switch(eventArgs.Result)
		{
		case InGameMessage.Loading:
			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(eventArgs.Result,InGameMessageButton.None) ;
			break;
		case InGameMessage.PurchaseFailed:
		case InGameMessage.PurchaseCanceled:
		case InGameMessage.InAppRestructed:
		case InGameMessage.NoInternetConnection:
		case InGameMessage.ItunesNotConnected:
			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(eventArgs.Result,InGameMessageButton.Ok);
			break;
			
		case InGameMessage.AlreadyPurchased:
			Singleton<GameData>.Instance.SetInventry(InventryType.Upgrade,DataBool.True);
			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(InGameMessage.AlreadyPurchased,InGameMessageButton.Ok);
			break;
			
		case InGameMessage.PurchaseSuccessfully:
			
			Singleton<GameData>.Instance.SetInventry(InventryType.Upgrade,DataBool.True);
			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(InGameMessage.PurchaseSuccessfully,InGameMessageButton.Ok);
			break;
			
		case InGameMessage.MessageDismissed:
			MessageController.Hide();
			ScreenHelper.CurrentScreenHelper.Show();
			break;
			
        case InGameMessage.NothingToRestore :
            ScreenHelper.CurrentScreenHelper.Hide();
            MessageController.Show(InGameMessage.NothingToRestore,InGameMessageButton.Ok);
            break;

        case InGameMessage.RestoreFailed :
            ScreenHelper.CurrentScreenHelper.Hide();
            MessageController.Show(InGameMessage.RestoreFailed,InGameMessageButton.Ok);
            break;
			
		default:
			Debug.Log ("Not Catched ..."+eventArgs.Result.ToString());
			break;
		}
	}
}

using UnityEngine;
using System.Collections;
using System;

// Class Based on the Button Management.
public class MessageController : MonoBehaviour
{

    // Message Panel
    public GameObject CurrentPanel;

    // Message Tweener for presentation and hide..
    public TweeenHelper CurrentTweener;
    
    // Error Log.
    public UILabel ErrorLog;

    // Ok Button Reference.
    public GameObject Ok;

    // The Hide in Inspector Note  MsgType 
    [HideInInspector]
    public InGameMessage MessageType;

    // Custom event for passing the info for which button was pressed - We will subscribe to it from our calling script...
    // We will pass 'ourselves' as the sender and event specific arguments, which in this case is a ButtonInfo class.
    public event EventHandler<ButtonClickEventArgs> MsgButtonClicked;

    // we should be that the message is active...
    private bool isActive = false;

    // This function will be called from 'our subscribed function'...
    // which in turn fires the event - only to the scripts listening for it :)...
    protected void OnMsgButtonClicked(ButtonClickEventArgs args)
    {
        // Raising through the null check means a message with no subscribers is silently dropped
        // rather than throwing.
        if (MsgButtonClicked != null)
        {
            MsgButtonClicked(this, args);
        }
    }


    /// <summary>
    /// Button clicked event we are subscribed to
    /// this will fire the event...
    /// 1. Passing ourselves as sender 
    /// 2. Passing a class that has info on which button was pressed
    /// </summary>
    /// <param name="buttonInfo">Info on the pressed button</param>
    public void ButtonClicked(ButtonInfo buttonInfo)
    {
        // Clicks are ignored until SelfActivate has run, so a tap during the show animation cannot
        // dismiss or trigger a half-presented message.
        if (this.isActive)
        {
            // since we have to send the info - we need to make sure that we send it through the generic place holder html class...
            ButtonClickEventArgs args = new ButtonClickEventArgs();

            // set the appropriate property...
            args.CurrentScreen = buttonInfo.CurrentScreen;
            // Unlike ScreenHelper.ButtonClicked, the screen comes from the button's own info, not
            // from a field on this controller.
            args.CurrentButton = buttonInfo.CurrentButton;
            args.ButtonIndex = buttonInfo.ButtonIndex;

            // call the function that will fire the actual event...
            OnMsgButtonClicked(args);
        }
    }


    // Show  the Message Panel
    public void Show(InGameMessage msgType, InGameMessageButton buttonType)
    {

        // Set all the button's active state to false for safety.
         Ok.gameObject.SetActive(false); 

        // Set the msg  to the appropriate type and setBtn active.
        switch (msgType)
        {
            case InGameMessage.Loading:

                // Each case only sets the label text; which button appears is decided separately
                // by buttonType below.
                ErrorLog.text = "Loading...";
                break;

            case InGameMessage.ThankYou:
                
                ErrorLog.text = "Thank  You";
                break;

            case InGameMessage.EnjoyTheGame:
                ErrorLog.text = "Enjoy  the rest of game...";
                break;

            case InGameMessage.LockedLevel:

                ErrorLog.text = "Sorry,  It's  Locked";
                break;

            case InGameMessage.DeadEnd:

                ErrorLog.text = "Dead  End";
                break;

		    case InGameMessage.RestoreFailed:

				ErrorLog.text = "Restore Failed";
				break;

		    case InGameMessage.NothingToRestore:

				ErrorLog.text = "Nothing To Restore";
				break;


		    case InGameMessage.PurchaseFailed:

				ErrorLog.text = "Purchase  Failed";
				break;

		    case InGameMessage.PurchaseCanceled:

				// A canceled purchase is shown with the same text as a connection failure.
				ErrorLog.text = "Cannot  Connect";
				break;

		    case InGameMessage.PurchaseSuccessfully:

				ErrorLog.text = "Thank  You";
				break;

		    case InGameMessage.InAppRestructed:	
			
			    ErrorLog.text = "In-App  Restricted";
			    break;

		    case InGameMessage.BillingNotSupported:	

			    ErrorLog.text = "Billing  Not Supported";
			    break;

            case InGameMessage.NoInternetConnection:

                ErrorLog.text = "No  Network";
                break;

		    case InGameMessage.ItunesNotConnected:

			    // Both store cases share one text, so callers cannot tell the platforms apart from
			    // the label.
			    ErrorLog.text = "Store  Not  Connected";
			    break;


            case InGameMessage.PlayStoreNotConnected:

                ErrorLog.text = "Store  Not  Connected";
                break;
		    case InGameMessage.AlreadyPurchased:	

			    ErrorLog.text = "Already  Purchased";
			    break;

            // Only the failure has its own text; AddSuccess and any other value without a case
            // fall through to the default "Thank You".
            case InGameMessage.AddFailer:

                ErrorLog.text = "Failed To Load Ad";
                break;



            case InGameMessage.FBLoginError:

                ErrorLog.text = "FB  Login  Error";
                break;

            case InGameMessage.FBLoginCanceled:

                ErrorLog.text = "FB  Login  Cancelled";
                break;

            case InGameMessage.FBPostError:

                ErrorLog.text = "FB  Post  Error";
                break;

            case InGameMessage.FBPostCanceled:

                ErrorLog.text = "FB  Post  Cancelled";
                break;

            case InGameMessage.FBPostSuccess:

                ErrorLog.text = "Thank  You";
                break;

            case InGameMessage.GameReviewSuccess:

                ErrorLog.text = "Thank  You";
                break;

            case InGameMessage.TestUnlockAddSuccess:

                ErrorLog.text = "TestAddSuccess";
                break;

            case InGameMessage.TestSolutionAddSuccess:

                ErrorLog.text = "TestAddSuccess";
                break;

            case InGameMessage.TestFaceBookSuccess:

                ErrorLog.text = "TestFaceBookSuccess";
                break;

            case InGameMessage.TestUpgradeGameSuccess:

                ErrorLog.text = "TestUpgradeSuccess";
                break;

            default:

				ErrorLog.text = "Thank  You";
                break;
        }

        // Any button type other than Ok leaves every button hidden, because all buttons were
        // switched off above.
        switch (buttonType)
        {
            // Standard Ok Button.
            case InGameMessageButton.Ok:

                // enable the ok button...
                Ok.gameObject.SetActive(true);
                break;
        }

        // Stored so listeners can tell which message was showing when a button event arrives.
        this.MessageType = msgType;
        
        // show this message with animation...
        this.CurrentTweener.Show();

        // coroutine to selfactivate this after the showing is done...
        StartCoroutine(SelfActivate());
    }


    // Hide the Message Panel
    public void Hide()
    {
        // Cleared before hiding so no click is accepted while the panel animates away.
        this.isActive = false;
        // A SelfActivate still waiting would otherwise enable clicks on the hidden panel.
        StopAllCoroutines();
        this.CurrentTweener.Hide();
    }

    IEnumerator SelfActivate()
    {
        // Waits for the tween's delay plus duration plus a 0.1 s margin; for example 0.2 + 0.5 +
        // 0.1 means clicks count after 0.8 s.
        yield return new WaitForSeconds(this.CurrentTweener.ForwardDelay + this.CurrentTweener.ForwardDuration + 0.1f);
        this.isActive = true;
    }
}

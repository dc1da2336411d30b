using UnityEngine;
using System;
using DualDots.PanelButton;

public class ButtonClickEventArgs : EventArgs
{
    iScreen currentScreen;
    private iButton currentButton;
    /// <summary>
    /// The meaning of each index is set by the screen that sends it, not by this class.
    /// </summary>
    private int buttonIndex; // 1-Coin 2-Fish 3-MegaShield

    public iScreen CurrentScreen
    {
        get { return currentScreen; }
        set { currentScreen = value; }
    }

    public iButton CurrentButton
    {
        get { return currentButton; }
        set { currentButton = value; }
    }

    public int ButtonIndex
    {
        get { return buttonIndex; }
        set { buttonIndex = value; }
    }
}

public class ScreenDismissedEventArgs : EventArgs
{
    iScreen currentScreen;
    ScreenHelper currentScreenHelper;

    public iScreen CurrentScreen
    {
        get { return currentScreen; }
        set { currentScreen = value; }
    }

    public ScreenHelper CurrentScreenHelper
    {
        get { return currentScreenHelper; }
        set { currentScreenHelper = value; }
    }
}


/// <summary>
/// Script reponsible for showing and hiding a screen and keeping track of the current and previous screen..
/// </summary>
public class ScreenHelper : MonoBehaviour
{
    // Store the CurrentScreen.
    private static ScreenHelper currentScreenHelper;
    /// <summary>
    /// These two statics hold only one step of history, so going back twice returns to the same
    /// screen.
    /// </summary>
    private static ScreenHelper previousScreenHelper;

    // Keep track of the Tweener.
    public TweeenHelper CurrentTweenHelper;

    // Logs for Screen Actions
    public iScreen CurrentScreen;


    // Custom event for passing the info for which button was pressed - We will subscribe to it from our calling script...
    // We will pass 'ourselves' as the sender and event specific arguments, which in this case is a ButtonInfo class.
    public event EventHandler<ScreenDismissedEventArgs> ScreenDismissedEvent;

    public event EventHandler<ButtonClickEventArgs> ButtonClickEvent;


    public static ScreenHelper CurrentScreenHelper
    {
        get
        {
            return ScreenHelper.currentScreenHelper;
        }

        set
        {
            currentScreenHelper = value;
        }
    }

    public static ScreenHelper PreviousScreenHelper
    {
        get
        {
            return ScreenHelper.previousScreenHelper;
        }
        set
        {
            previousScreenHelper = value;
        }
    }

    // This function will be called from 'our subscribed function'...
    // which in turn fires the event - only to the scripts listening for it :)...
    protected void OnScreenDismissedEvent(ScreenDismissedEventArgs args)
    {
        if (ScreenDismissedEvent != null)
        {
            ScreenDismissedEvent(this, args);
        }
    }


    // This function will be called from 'our subscribed function'...
    // which in turn fires the event - only to the scripts listening for it :)...
    protected void OnButtonClickEvent(ButtonClickEventArgs args)
    {
        if (ButtonClickEvent != null)
        {
            ButtonClickEvent(this, args);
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
        // Clicks count only while the shared static tween flag is on, so one flag gates every
        // screen at once.
        if (TweeenHelper.IsActive)
        {
            // since we have to send the info - we need to make sure that we send it through the generic place holder html class...
            ButtonClickEventArgs args = new ButtonClickEventArgs();
            
            // set the appropriate property...
            args.CurrentScreen = this.CurrentScreen;
            args.CurrentButton = buttonInfo.CurrentButton;
            args.ButtonIndex = buttonInfo.ButtonIndex;
            
            // call the function that will fire the actual event...
            OnButtonClickEvent(args);
        }
    }

    public void ScreenDismissed()
    {
        // The args leave CurrentScreen and CurrentScreenHelper unset, so listeners get nulls for
        // both.
        if (TweeenHelper.IsActive)
        {
            // since we have to send the info - we need to make sure that we send it through the generic place holder html class...
            ScreenDismissedEventArgs args = new ScreenDismissedEventArgs();
            
            // call the function that will fire the actual event...
            OnScreenDismissedEvent(args);        
        }
    }

    private void SetScreenHelper()
    {
        // On the first screen ever shown, previous and current both point to it, so a later pop-up
        // has somewhere to return to.
        if (ScreenHelper.currentScreenHelper == null)
        {
            ScreenHelper.previousScreenHelper = ScreenHelper.currentScreenHelper = this;
        }

        // Showing the screen that is already current changes nothing, so the previous screen is
        // kept.
        if (ScreenHelper.currentScreenHelper != this)
        {
            ScreenHelper.previousScreenHelper = ScreenHelper.currentScreenHelper;
            ScreenHelper.currentScreenHelper = this;
        }
    }


    // Show the Screen with animation.
    public virtual void Show()
    {
        SetScreenHelper();

        CurrentTweenHelper.Show();
    }

    // Show the Screen without Delay.
    public virtual void ShowWithOutDelay()
    {
        SetScreenHelper();

        CurrentTweenHelper.ShowWithOutDelay();

        // This relies on SetScreenHelper above having already set both statics.
        Debug.Log(previousScreenHelper.CurrentScreen+"   ==>  "+ currentScreenHelper.CurrentScreen);

    }

    // Show the Screen without Duration.
    public virtual void ShowWithOutDuration()
    {
        
    }

    // Show the Screen without Dalay And Duration.
    public virtual void ShowWithOutDelayAndDuration()
    {
        // All show variants except ShowWithOutDuration update the current and previous screen
        // before animating.
        SetScreenHelper();
        CurrentTweenHelper.ShowWithOutDelayAndDuration();
    }

    // Hide the screen with animation.
    public virtual void Hide()
    {
        // Hiding a screen leaves the current and previous references as they were.
        CurrentTweenHelper.Hide();
    }

    // Hide the Screen without Delay.
    public virtual void HideWithOutDelay()
    {
         CurrentTweenHelper.HideWithOutDelay();
    }


    // PopUp Previous Screen in memory...
    public static void PopUpPreviousScreen()
    {
        // Only the reference moves; no screen is shown or hidden, and previous stays the same.
        currentScreenHelper = previousScreenHelper;
    }

}

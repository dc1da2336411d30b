/*
 * Drives a level-select button. Initalize caches the button's components into its LevelIndicator,
 * and Refresh uses GameData to decide which level the button shows and whether it is a dead end,
 * open, unlockable or locked. UnLockLevel plays the bubble animation and swaps the icon for the
 * level digits.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour
{
    // Logic
    public Sprite LockedIcon;
    public Sprite UnLockedIcon;
    public Sprite DeadEndIcon;
    public LevelIndicator CureentLevelIndicator;
    public Sprite[] DigitSprites;

    public void Initalize()
    {
        CureentLevelIndicator.CurrentButton = GetComponent<UIButton>();
        CureentLevelIndicator.ButtonHelper = GetComponent<ButtonHelper>();
        CureentLevelIndicator.Tween = GetComponent<TweenScale>();

        Refresh();
    }

    /// <summary>
    /// Only for Locked Button Called
    /// </summary>
    public void Refresh()
    {
        // Stop Unlock Animation if Button is Already In Un-Lock State..
        CureentLevelIndicator.BubbleAnimatior.StopAnimation();

        // Locked Level Only Same Level No Index..
        if (CureentLevelIndicator.IsLockedButton)
        {
            // A locked button takes its level from the GameData slot at its ButtonIndex, so a slot
            // 2 holding level 6 makes this button show 6.
            CureentLevelIndicator.ButtonHelper.ButtonIndex = Singleton<GameData>.Instance.GetLevelAtIndex((CureentLevelIndicator.ButtonIndex)); 
        }

        // Tens and ones digits of the level: 27 uses DigitSprites[2] and [7]. The digits are
        // hidden just below, and only the open case shows them again.
        CureentLevelIndicator.DualDigit.sprite2D = DigitSprites[CureentLevelIndicator.ButtonHelper.ButtonIndex / 10];
        CureentLevelIndicator.SingleDigit.sprite2D = DigitSprites[CureentLevelIndicator.ButtonHelper.ButtonIndex%10];

        // Pushes the new level into ButtonInfo.
        CureentLevelIndicator.ButtonHelper.Refresh();

       //Update Current Button Stated..
        int IndexForLastOpenedLevel = Singleton<GameData>.Instance.GetIndexForLastOpenedLevel();
        int currentButtonLevel = CureentLevelIndicator.ButtonHelper.ButtonIndex;

        CureentLevelIndicator.DualDigit.enabled = false;
        CureentLevelIndicator.SingleDigit.enabled = false;

        // States are checked in order. A level past 72 is a dead end. A slot at or below the last
        // opened index is open, with its digits shown. The next slot is unlockable once the
        // tutorial is done. All others are locked. With a last opened index of 1, slot 2 shows the
        // unlocked icon.
        if (currentButtonLevel > GameData.MaximumLevel)
        {
            CureentLevelIndicator.Icon.sprite2D = DeadEndIcon;
        }
        else if (CureentLevelIndicator.ButtonIndex <= IndexForLastOpenedLevel)
        {
            CureentLevelIndicator.Icon.sprite2D = null;
            CureentLevelIndicator.Tween.enabled = true;
            CureentLevelIndicator.DualDigit.enabled = true;
            CureentLevelIndicator.SingleDigit.enabled = true;
        }
        else if (CureentLevelIndicator.ButtonIndex == (IndexForLastOpenedLevel + 1) && Singleton<GameData>.Instance.IsTutorialComplete())
        {
            CureentLevelIndicator.Icon.sprite2D = UnLockedIcon;
            CureentLevelIndicator.Tween.enabled = true;
        }
        else
        {
            CureentLevelIndicator.Icon.sprite2D = LockedIcon;
        }
    }

    /// <summary>
    /// Only For Locked Button Call
    /// </summary>
    public void UnLockLevel()
    {
        // Dead-end buttons, past the last level, never unlock.
        int currentButtonLevel = CureentLevelIndicator.ButtonHelper.ButtonIndex;
        if (currentButtonLevel > GameData.MaximumLevel)
        {
            return;
        }

        CureentLevelIndicator.BubbleAnimatior.PlayAnimation();
       


        // A null icon means the digits already show, so only a button still showing an icon
        // switches to its digits.
        if (CureentLevelIndicator.Icon.sprite2D != null)
        {
            CureentLevelIndicator.DualDigit.enabled = true;
            CureentLevelIndicator.SingleDigit.enabled = true;
            CureentLevelIndicator.Icon.sprite2D = null;
        }
    }
}

/*
 * Keeps a serializable snapshot of a button's screen, button and index in ButtonInfo, copied from
 * the inspector fields in Awake. Code that changes those fields later, such as LevelButton setting
 * ButtonIndex, must call Refresh so the snapshot follows.
 */
using DualDots.PanelButton;
using UnityEngine;

[System.Serializable]
public class ButtonInfo
{
    public iScreen CurrentScreen;
    public iButton CurrentButton;
    public int ButtonIndex;

    public void Refresh(iScreen currentScreen, iButton currentButton, int buttonIndex)
    {
        CurrentScreen = currentScreen;
        CurrentButton = currentButton;
        ButtonIndex = buttonIndex;
    }
}

public class ButtonHelper : MonoBehaviour
{
    [Range(0, 100)]
    public int ButtonIndex;
    public iScreen CurrentScreen;
    public iButton CurrentButton;

    [HideInInspector]
    public ButtonInfo ButtonInfo;

   

    void Awake()
    {
        ButtonInfo.Refresh(CurrentScreen, CurrentButton, ButtonIndex);
    }

    public void Refresh()
    {
        ButtonInfo.Refresh(CurrentScreen, CurrentButton, ButtonIndex);
    }
}

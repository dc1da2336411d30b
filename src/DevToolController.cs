/*
 * Drives a debug panel whose buttons change saved GameData state. OnButtonClick dispatches each
 * button: Upgrade marks the Upgrade inventory as owned, and the two reset buttons clear inventory
 * data.
 */
using UnityEngine;
using DualDots.PanelButton;

public class DevToolController : MonoBehaviour
{
    public GameObject DevToolPanel;
    public UILabel CurrentLevelText;
    public UILabel TargetLevelText;
    public UIButton DevToolBtn;

    private int
        TargetLevel;
    private int
        MaxLevel = GameData.MaximumLevel;

    public void Show()
    {
        DevToolPanel.SetActive(true);
    }
    public void Hide()
    {
        DevToolPanel.SetActive(false);
    }
    public void Upgrade()
    {
        Singleton<GameData>.Instance.SetInventry(InventryType.Upgrade, DataBool.True);
        Hide();
    }
    /// <summary>
    /// Every branch except DevTool closes the panel before changing any data. Reset passes the
    /// clicked button's ButtonIndex straight to ResetAllInInventry, so each reset button must carry
    /// its own index.
    /// </summary>
    public void OnButtonClick(ButtonInfo buttonInfo)
    {
        switch (buttonInfo.CurrentButton)
        {
            case PanelButton.iButton.DevTool:
                Show();
                break;
            case PanelButton.iButton.Upgrade:
                Upgrade();
                break;
            case PanelButton.iButton.Close:
                Hide();
                break;
            case PanelButton.iButton.DeadEnd:
                Hide();
                Singleton<GameData>.Instance.ResetAllInInventryDeadEnd();
                break;
            case PanelButton.iButton.Reset:
                Hide();
                Singleton<GameData>.Instance.ResetAllInInventry(buttonInfo.ButtonIndex);
                break;
            default:
                Debug.Log("Wrong button Assigned..");
                break;
        }
    }
}

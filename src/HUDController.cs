/*
 * Bottom HUD panel that matches its indicators and buttons to the current play mode. It also swaps
 * the Solution button's sprites depending on whether a solution is available, either from the
 * Upgrade inventory or from stored solutions. Show and Hide both call Refresh before handing over
 * to ScreenHelper, so the counter and the button sprite are current whenever the panel changes
 * state.
 */
using DualDots.PanelButton;
using UnityEngine;

public class HUDController : ScreenHelper
{
    public TimerIndicator TimerIndicator;
    public CounterIndicator CounterIndicator;

    public UIButton PauseBtn;
    public UIButton SolutionButton;

    public UIPanel BottomPanel;
    public GameObject TargetColorIndicator;

    public Sprite SolutionActive;
    public Sprite SolutionInActive;
    public Sprite SolutionDisabled;
    
    /// <summary>
    /// Exactly one indicator is visible: the timer in TimerMode, the counter in CountMode, and the
    /// target colour in every other mode.
    /// </summary>
    public override void Show()
    {

        this.Refresh();
        if (LevelDataHelper.Instance.CurrentPlayMode == GamePlayMode.TimerMode)
        {
            this.TimerIndicator.gameObject.SetActive(true);
            this.TimerIndicator.Enable();
            this.CounterIndicator.gameObject.SetActive(false);
            this.TargetColorIndicator.SetActive(false);

        }
        else if (LevelDataHelper.Instance.CurrentPlayMode == GamePlayMode.CountMode)
        {
            this.CounterIndicator.gameObject.SetActive(true);
            this.TimerIndicator.gameObject.SetActive(false);
            this.TargetColorIndicator.SetActive(false);
        }
        else
        {
            this.TargetColorIndicator.SetActive(true);
            this.CounterIndicator.gameObject.SetActive(false);
            this.TimerIndicator.gameObject.SetActive(false);
        }

        // Buttons are enabled at full opacity in TimerMode, CountMode and DefaultMode, and
        // disabled at half opacity in AutoPlay. TutorialPlay and any other mode leave them as they
        // were.
        switch (LevelDataHelper.Instance.CurrentPlayMode)
        {
            case GamePlayMode.TutorialPlay:
                break;
            case GamePlayMode.TimerMode:
                EnableButtons();
                this.BottomPanel.alpha = 1f;
                break;
            case GamePlayMode.CountMode:
                EnableButtons();
                this.BottomPanel.alpha = 1f;
                break;
            case GamePlayMode.DefaultMode:
                EnableButtons();
                this.BottomPanel.alpha = 1f;
                break;
            case GamePlayMode.AutoPlay:
                DisableButtons();
                this.BottomPanel.alpha = 0.5f;
                break;
            default:
                break;
        }
       
        base.Show();
    }
    public override void Hide()
    {
        // Only TimerMode enables the timer in Show, so only that mode disables it here.
        if (LevelDataHelper.Instance.CurrentPlayMode == GamePlayMode.TimerMode)
        {
            this.TimerIndicator.Disable();
        }

        this.Refresh();

        base.Hide();
    }
    public void DisableButtons()
    {
        this.PauseBtn.isEnabled = false;
        this.SolutionButton.isEnabled = false;
    }
    private void EnableButtons()
    {
        this.PauseBtn.isEnabled = true;
        this.SolutionButton.isEnabled = true;
        
    }
    public void Refresh()
    {
        this.CounterIndicator.Refresh();
        // Uses the same condition that PlaySolution uses to play without opening the inventory.
        // The disabled sprite is the same in both branches.
        if (GameData.Instance.IsInventry(InventryType.Upgrade) || GameData.Instance.GetCurrentLevelSolutionsCount() > 0)
        {
            this.SolutionButton.normalSprite2D = this.SolutionActive;
            this.SolutionButton.hoverSprite2D = this.SolutionActive;
            this.SolutionButton.pressedSprite2D = this.SolutionActive;
            this.SolutionButton.disabledSprite2D = this.SolutionDisabled;

        }
        else
        {
            this.SolutionButton.normalSprite2D = this.SolutionInActive;
            this.SolutionButton.hoverSprite2D = this.SolutionInActive;
            this.SolutionButton.pressedSprite2D = this.SolutionInActive;
            this.SolutionButton.disabledSprite2D = this.SolutionDisabled;
        }
        
    }
}

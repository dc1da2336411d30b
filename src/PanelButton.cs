namespace DualDots.PanelButton
{
    /// <summary>
    /// The screen a button sits on; listeners switch on it first, then on the button.
    /// </summary>
    public enum iScreen
    {
        GameOver,
        HUD,
        Pause,
        Inventry,
        LevelSelection,
    }

    /// <summary>
    /// Every button the screens, messages and the developer panel send.
    /// </summary>
    public enum iButton
    {
        Play,
        Home,
        Level,
        Next,
        Restart,
        Resume,
        Pause,
        Solution,
        SolutionAdd,
        FacebookLike,
        GameReview,
        UnLockSelf,
        Upgrade,
        Restore,
        Ok,
        Cancel,
        DevTool,
        Close,
        DeadEnd,
        Reset,
    }
}

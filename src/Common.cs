namespace Assets.Scripts.Common
{
    /// <summary>
    /// Screen edge or corner ObjectAlignment pins an object to.
    /// </summary>
    public enum Allignment
    {
        MidddleLeft,
        MiddleRight,
        TopCenter,
        BottomCenter,
        BottomLeft,
        BottomRight,
    }

    public enum Offset
    {
        InPixel,
        InUnit,
    }

    /// <summary>
    /// What an inventory offer pays for: unlocking a level counts as one, a solution offer shows
    /// its own count.
    /// </summary>
    public enum InventryModel
    {
        UnLockLevel,
        LevelSolution,
    }
}

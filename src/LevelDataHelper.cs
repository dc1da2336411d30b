/*
 * Singleton holding the current level's play settings in memory: target count, target time, play
 * mode and target tile colour, plus a running move count. Nothing here saves these values or
 * checks their ranges.
 */
using Puralax.TileColour;
using UnityEngine;

public class LevelDataHelper : Singleton<LevelDataHelper>
{
    #region Privates
    private int targetCount;
    private float targetTime;
    private GamePlayMode currentPlayMode;
    private int currentMoveCount;
    private TileColour targetTileColour;
    #endregion

    #region Constructor
    protected LevelDataHelper()
    { }
    #endregion

    #region Initalise
    public void Initalise()
    {

    }
    #endregion

    #region Properties
    public int TargetCount
    {
        get
        {
            return targetCount;
        }
        set
        {
            targetCount = value;
        }
    }

    public float TargetTime
    {
        get { return targetTime; }
        set { targetTime = value; }
    }

    public GamePlayMode CurrentPlayMode
    {
        get { return currentPlayMode; }
        set { currentPlayMode = value; }
    }

    public int CurrentMoveCount
    {
        get { return currentMoveCount; }
        set { currentMoveCount = value; }
    }

    public TileColour TargetTileColour
    {
        get { return targetTileColour; }
        set { targetTileColour = value; }
    }
    #endregion



    #region Current Movement Data
    /// <summary>
    /// Sets the move count back to zero. The two methods below change it by one with no bounds.
    /// </summary>
    public void ResetCurrentMovement()
    {
        CurrentMoveCount = 0;
    }

    public void IncrementMoveCount()
    {
        CurrentMoveCount++;
    }

    public void DecrementMoveCount()
    {
        CurrentMoveCount--;
    }

    #endregion

}

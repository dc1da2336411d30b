/*
 * Runs the tile grid of one puzzle level: it builds tiles from level data, links each tile to its
 * four neighbours, and animates swipes that move the swiped tile into a neighbour and on through
 * every connected tile of that neighbour's colour. SwipeOnTile sets the shared IsTileTweenPlaying
 * flag and starts OnSwipe. OnSwipe builds the ordered move list with GetTargetTileList, hands each
 * move to TileTweenController wave by wave, then checks the board and raises LevelComplete or
 * TileMovementComplete. Initalise must run before any swipe, and Start must have run so the event
 * args and tween controller are cached. After a game over, PlayGameOverAnimation and
 * GameOverSwipeTile call each other until a pass finds no flood to play, and then
 * GameOverAnimationComplete is raised.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Puralax.TileColour;
using UnityEngine;

public class TileController : MonoBehaviour
{
    /// <summary>
    /// Prefab cloned once per LevelMetaData entry in Initalise.
    /// </summary>
    public SimpleTile SimpleTile;
    public TileLayOut TileLayOut;
    /// <summary>
    /// Found in the scene by Start; every tile move in OnSwipe and GameOverSwipeTile goes through
    /// it.
    /// </summary>
    TileTweenController TileTweenController;
    public GameBGSetting GameBGSetting;
    public LevelDataController LevelDataController;
    /// <summary>
    /// Colour every coloured tile must reach to win; Blank and Block tiles are skipped by the board
    /// checks.
    /// </summary>
    public TileColour TargetTileColour;
    /// <summary>
    /// Faded as a group by Hide, Show and ShowWithOutDelay.
    /// </summary>
    public TweenAlphaExtented[] TweenAlphaList;

    /// <summary>
    /// Tiles of the current level in creation order. Every lookup and check scans it linearly, and
    /// this order decides which tile PlayGameOverAnimation picks first.
    /// </summary>
    public List<Tile> TileList;

    [SerializeField]
    public List<SolutionData> SolutionDataList;
    /// <summary>
    /// Player's moves in play order; BackTrackMovement undoes and removes the last one, and
    /// SaveNewSolution copies all of them.
    /// </summary>
    public List<UserPlayingData> UserPlayingDataList;

    /// <summary>
    /// Timings in seconds, static and so shared by every instance; SetTimeIntervals assigns them,
    /// and until it does they stay at zero.
    /// </summary>
    public static float InitalDelay;
    public static float FinalDelay;
    public static float IntermidateDelay ;
    public static float TileTweenFirst;
    public static float TileTweenSecondOnwords;
    /// <summary>
    /// Set by SwipeOnTile and cleared by every outcome branch of OnSwipe. PlaySolutionAtIndex
    /// starts OnSwipe without setting it, but the flag is still cleared at the end.
    /// </summary>
    public static bool IsTileTweenPlaying;
    /// <summary>
    /// Pause after the last tween before the board is checked or the next game-over pass starts.
    /// </summary>
    public static float DeltaDelay = 0.1f;

    public event System.EventHandler<System.EventArgs> TileMovementComplete;
    public event System.EventHandler<LevelCompleteEventArgs> LevelComplete;
    public event System.EventHandler<System.EventArgs> GameOverAnimationComplete;

    /// <summary>
    /// Created once in Start and reused: OnSwipe overwrites Scenario on each outcome, so every
    /// LevelComplete handler receives this same object.
    /// </summary>
    LevelCompleteEventArgs levelCompleteEventArgs;

    /// <summary>
    /// Each raiser skips the call when the event has no subscribers, because invoking a null
    /// delegate would throw.
    /// </summary>
    protected void OnTileMovementComplete(System.EventArgs args)
    {
        if (TileMovementComplete != null)
        {
            TileMovementComplete(this, args);
        }
    }
    protected void OnLevelComplete(LevelCompleteEventArgs args)
    {
        if (LevelComplete != null)
        {
            LevelComplete(this, args);
        }
    }
    protected void OnGameOverAnimationComplete(System.EventArgs args)
    {
        if (GameOverAnimationComplete != null)
        {
            GameOverAnimationComplete(this, args);
        }
    }
    /// <summary>
    /// Linear scan of TileList that returns the first tile at the cell. It returns null when no
    /// tile was created there, which is how holes in the grid reach the neighbour links.
    /// </summary>
    public Tile GetTargetTile(int rowIndex, int colIndex)
    {
        Tile targetTile = null;

        foreach (Tile item in TileList)
        {
            if ((item.RowIndex == rowIndex)&&(item.ColIndex == colIndex))
            {
                targetTile = item;
                break;
            }
        }
        return targetTile;
    }
    /// <summary>
    /// Rebuilds all four neighbour links of every tile from grid coordinates; a link is null on the
    /// grid edge or where no tile exists. Example: in a 3x3 grid the tile at (0,2) gets only
    /// LeftTile (0,1) and BottomTile (1,2). It must run after TileList is filled, because every
    /// swipe check, stuck check and flood walks these links.
    /// </summary>
    void ResetNearTiles(int RowCount, int ColCount)
    {
        foreach (Tile item in TileList)
        {
            item.LeftTile = null;
            item.RightTile = null;
            item.TopTile = null;
            item.BottomTile = null;

            if (item.ColIndex != 0)
            {
                item.LeftTile = GetTargetTile(item.RowIndex, item.ColIndex-1);
            }
            if (item.ColIndex != (ColCount-1))
            {
                item.RightTile = GetTargetTile(item.RowIndex, item.ColIndex + 1);
            }
            if (item.RowIndex != 0)
            {
                item.TopTile = GetTargetTile(item.RowIndex -1, item.ColIndex);
            }
            if (item.RowIndex != (RowCount -1))
            {
                item.BottomTile = GetTargetTile(item.RowIndex+1, item.ColIndex);
            }
            
        }
    }
    /// <summary>
    /// Sets up the level for GameData.CurrentLevel - 1. It copies sizes to the layout and
    /// background, creates and positions the tiles, rebinds the solution to the new tile objects,
    /// links neighbours, and then passes the move limits and target colour to LevelData. The order
    /// matters: solution lookups and neighbour links need TileList filled, and GetMinMovementCount
    /// and GetMaxMovementCount read the lists built above.
    /// </summary>
    public void Initalise()
    {
        CandyLevelData currentlevelData = LevelDataController.GetCurrentLevelData(Singleton<GameData>.Instance.CurrentLevel-1);

        TileLayOut.WidthInUnit = currentlevelData.TileSprite.TileWidthInUnit;
        TileLayOut.NumberOfRows = currentlevelData.NumberOfRows;
        TileLayOut.NumberOfCols = currentlevelData.NumberOfCols;
        TileLayOut.Multiplxer = currentlevelData.Multiplxer;
        TileLayOut.DeltaX = currentlevelData.DeltaX;
        TileLayOut.CurrentTileSprite = currentlevelData.TileSprite;

        GameBGSetting.NumberOfRows = TileLayOut.NumberOfRows;
        GameBGSetting.NumberOfCols = TileLayOut.NumberOfCols;
        GameBGSetting.Refresh();

        TileList.Clear();
        foreach (LevelMetaData item in currentlevelData.LevelMetaDataList)
        {
            Tile newObj = Instantiate(SimpleTile);
            newObj.Initalise(currentlevelData.TileSprite,item.TileColour,item.LinkCount);
            newObj.name = "Tile_" + item.RowIndex + "_" + item.ColIndex;
            newObj.RowIndex = item.RowIndex;
            newObj.ColIndex = item.ColIndex;
            newObj.transform.parent = transform;

            // Level data may carry a material per cell; null keeps whatever the tile already uses.
            if (item.Mat !=  null)
            {
                newObj.RefreshMaterial(item.Mat);
            }

            // Position comes from TileLayOut, which must already hold this level's sizes, assigned
            // at the top of the method.
            newObj.transform.position = TileLayOut.GetTilePos(item.RowIndex, item.ColIndex);
            TileList.Add(newObj);
        }


        SolutionDataList.Clear();
        foreach (SolutionData item in currentlevelData.SolutionDataList)
        {
            // Solution steps in level data carry only coordinates. The matching tile object is
            // looked up so that later checks can compare by reference; a step whose cell has no
            // tile gets a null tile.
            Tile tile = GetTargetTile(item.RowIndex,  item.ColIndex);
            SolutionDataList.Add(new SolutionData(item.RowIndex, item.ColIndex,tile, item.SwipeDirection));
        }

        ResetNearTiles(currentlevelData.NumberOfRows, currentlevelData.NumberOfCols);

        TargetTileColour = currentlevelData.TargetTileColour;
        // LevelData must sit on the same GameObject. It receives the solution length as the
        // minimum and the total link count as the maximum.
        GetComponent<LevelData>().Initalise(GetMinMovementCount(), GetMaxMovementCount(), TargetTileColour);
        SetTimeIntervals();
    }
    /// <summary>
    /// Undoes the most recent recorded move and drops it from UserPlayingDataList; nothing happens
    /// when the list is empty. For a move into a Blank cell, the selected tile gets back its
    /// recorded colour and link count, the first target loses its links, and the targets turn Blank
    /// again. For a colour move, the selected tile regains one link and every recorded target gets
    /// back the colour it had before.
    /// </summary>
    public void BackTrackMovement()
    {
        if (UserPlayingDataList.Count <= 0)
        {
            return;
        }

        UserPlayingData userPlayingData = UserPlayingDataList[UserPlayingDataList.Count-1];

        Tile selectedTile = userPlayingData.SelectedTile;
        TileColour selectTileColour = userPlayingData.SelectedTileColour;
        int selectedTileLinkCount = userPlayingData.SelectedTileLinkCount;

        if (userPlayingData.TargetTileColour == TileColour.Blank)
        {
            selectedTile.RefreshTile(selectTileColour,selectedTileLinkCount);
            // Only the first target's link count is reset, so a Blank-case record needs at least
            // one target.
            userPlayingData.TargetTileList[0].ChangeLinkCount(0);
        }
        else
        {
            // A colour move costs the swiped tile one link in OnSwipe, so one is added back here;
            // the colour passed is the tile's recorded own colour.
            selectedTile.RefreshTile(selectTileColour, selectedTile.LinkCount + 1);
        }
        
        // Runs after the selected tile is restored. In the Blank case it turns the moved-into cell
        // back to Blank.
        foreach (Tile item in userPlayingData.TargetTileList)
        {
            item.ChangeColour(userPlayingData.TargetTileColour);
        }

        UserPlayingDataList.Remove(userPlayingData);
    }
    /// <summary>
    /// Sum of LinkCount over all tiles, since each move uses one link of the swiped tile; tiles
    /// with 2, 1 and 0 links give 3. Initalise reads it before any move is made.
    /// </summary>
    public int GetMaxMovementCount()
    {
        int moveCount = 0;
        foreach (var item in TileList)
        {
            moveCount += item.LinkCount;
        }
        return moveCount;
    }
    /// <summary>
    /// One move for each solution step.
    /// </summary>
    public int GetMinMovementCount()
    {
        return SolutionDataList.Count;
    }
    /// <summary>
    /// True when every tile that is neither Blank nor Block has TargetTileColour; a board with no
    /// coloured tiles also counts as achieved. The scan keeps going after a mismatch but the result
    /// cannot turn back to true.
    /// </summary>
    public bool IsTargetAchived()
    {
        bool isTargetAchivedSuccess = true;
        foreach (Tile item in TileList)
        {
            if (item.TileColour == TileColour.Blank)
            {
                continue;
            }
            else if (item.TileColour == TileColour.Block)
            {
                continue;
            }
            else if (!(item.TileColour == TargetTileColour))
            {
                isTargetAchivedSuccess = false;
            }
        }
        return isTargetAchivedSuccess;
    }
    /// <summary>
    /// True when all coloured tiles (those not Blank or Block) share one colour, taken from the
    /// first tile whose colour differs from TargetTileColour. OnSwipe calls it only after
    /// IsTargetAchived has failed, so there true means the board has settled on a single wrong
    /// colour. Called on a board already all in the target colour it also returns true. Example
    /// with a red target: blue, blue and Blank gives true; blue and green gives false.
    /// </summary>
    public bool IsColorMismatched()
    {
        // Stays the target colour when no other colour is found.
        TileColour mismatchedtileColour = TargetTileColour;
        foreach (Tile item in TileList)
        {
            if (item.TileColour == TileColour.Blank)
            {
                continue;
            }
            else if (item.TileColour == TileColour.Block)
            {
                continue;
            }
            else if (item.TileColour == TargetTileColour)
            {
                continue;
            }
            else {
                mismatchedtileColour = item.TileColour;
                break;
            }
        }

        // Any coloured tile that differs from the reference colour means more than one colour
        // remains.
        bool isColorMisMatched = true;
        foreach (Tile item in TileList)
        {
            if (item.TileColour == TileColour.Blank)
            {
                continue;
            }
            else if (item.TileColour == TileColour.Block)
            {
                continue;
            }
            else if (!(item.TileColour == mismatchedtileColour))
            {
                isColorMisMatched = false;
                break;
            }
        }
        return isColorMisMatched;
    }
    /// <summary>
    /// True only when the solution step at index names the same tile object and the same direction.
    /// The index must be inside SolutionDataList or the List indexer throws.
    /// </summary>
    public bool SwipeMovementMatchWithSolutionAtIndex(int index, Tile selectedTile, SwipeDirection swipeDirection)
    {

        bool flag = false;
        if (SolutionDataList[index].Tile == selectedTile)
        {
            if (SolutionDataList[index].SwipeDirection == swipeDirection)
            {
                flag = true;
            }
        }
        return flag;
    }
    /// <summary>
    /// True when at least one tile with a nonzero LinkCount has a neighbour that exists, is not
    /// Block and has another colour; Blank neighbours count. This is the test CanSwipeOnTile
    /// applies to one direction. OnSwipe treats false as the stuck failure. The scan stops at the
    /// first tile that can move.
    /// </summary>
    bool CanCandyMove()
    {
        bool flag = false;
        foreach (Tile item in TileList)
        {
            if (item.LinkCount == 0)
            {
                continue;
            }
            if (item.RightTile != null)
            {
                if ((item.RightTile.TileColour != TileColour.Block) && 
                    (item.RightTile.TileColour != item.TileColour))
                {
                    flag = true;
                }
            }
            if (item.LeftTile != null)
            {
                if ((item.LeftTile.TileColour != TileColour.Block) &&
                    (item.LeftTile.TileColour != item.TileColour))
                {
                    flag = true;
                }
            }
            if (item.TopTile != null)
            {
                if ((item.TopTile.TileColour != TileColour.Block) &&
                    (item.TopTile.TileColour != item.TileColour))
                {
                    flag = true;
                }
            }
            if (item.BottomTile != null)
            {
                if ((item.BottomTile.TileColour != TileColour.Block) &&
                    (item.BottomTile.TileColour != item.TileColour))
                {
                    flag = true;
                }
            }
            if (flag)
            {
                break;
            }
        }
        return flag;
    }
    /// <summary>
    /// Only tiles with links left can be swiped.
    /// </summary>
    public bool CanSwipeOnTile(Tile selectedTile)
    {
        bool flag = false;
        if (selectedTile.LinkCount > 0)
        {
            flag = true;
        }
        return flag;
    }
    /// <summary>
    /// True when the neighbour in swipeDirection exists, is not Block and differs in colour from
    /// the swiped tile, so a Blank neighbour passes. A direction outside the four cases leaves no
    /// target and gives false.
    /// </summary>
    public bool CanSwipeOnTile(Tile selectedTile, SwipeDirection swipeDirection)
    {
        bool flag = false;

        Tile targetTile = null;
        switch (swipeDirection)
        {
            case SwipeDirection.SwipeRight:
                targetTile = selectedTile.RightTile;
                break;
            case SwipeDirection.SwipeLeft:
                targetTile = selectedTile.LeftTile;
                break;
            case SwipeDirection.SwipeTop:
                targetTile = selectedTile.TopTile;
                break;
            case SwipeDirection.SwipeBottom:
                targetTile = selectedTile.BottomTile;
                break;
            default:
                break;
        }

        
        if ((targetTile != null)&&(targetTile.TileColour != selectedTile.TileColour)
            && (targetTile.TileColour != TileColour.Block))
        {
            flag = true;
        }
        else
        {
            flag = false;
        }
        return flag;
    }
    /// <summary>
    /// Applies the same rule as the directional CanSwipeOnTile but returns the neighbour, or null
    /// when the swipe is not allowed.
    /// </summary>
    public Tile GetTargetTile(Tile selectedTile, SwipeDirection swipeDirection)
    {
        Tile targetTile = null;
        switch (swipeDirection)
        {
            case SwipeDirection.SwipeRight:
                targetTile = selectedTile.RightTile;
                break;
            case SwipeDirection.SwipeLeft:
                targetTile = selectedTile.LeftTile;
                break;
            case SwipeDirection.SwipeTop:
                targetTile = selectedTile.TopTile;
                break;
            case SwipeDirection.SwipeBottom:
                targetTile = selectedTile.BottomTile;
                break;
            default:
                break;
        }

        if ((targetTile == null) || (targetTile.TileColour == selectedTile.TileColour) || (targetTile.TileColour == TileColour.Block))
        {
            targetTile = null;
        }
        return targetTile;
    }
    /// <summary>
    /// Builds the ordered move list for a swipe. Entry 0 moves from the swiped tile into its
    /// neighbour. A flood fill then adds every tile connected to that neighbour through its colour,
    /// and each entry records the tile it spreads from and the pass (ExeOrder) it was found in. A
    /// Blank neighbour gives a one-entry list.
    /// </summary>
    public List<TargetTileGroupData> GetTargetTileList(Tile selectedTile, SwipeDirection swipeDirection)
    {
        int executionOrder = 0;
        List<TargetTileGroupData> l_targetTileList = new List<TargetTileGroupData>();
        Tile targetTile = GetTargetTile(selectedTile, swipeDirection);
        l_targetTileList.Add(new TargetTileGroupData(selectedTile, targetTile, executionOrder));
        // The swipe must be allowed: GetTargetTile returns null otherwise, and the neighbour's
        // colour is read here.
        TileColour addingTileColour = targetTile.TileColour;
        if (addingTileColour == TileColour.Blank)
        {
            return l_targetTileList;
        }
        else
        {
            // The outer loop runs while the list keeps growing. Each pass rescans every entry
            // found before it started (up to j) and tags new finds with the pass number, so
            // ExeOrder rises by one per ring of distance. Example: red swiped right into blue at
            // (0,1), with blue at (0,2) and (1,1): pass 1 adds both with ExeOrder 1, and a blue at
            // (1,2) is added in pass 2 with ExeOrder 2.
            for (int i = 0; i < l_targetTileList.Count; i++)
            {
                int j = l_targetTileList.Count;
                executionOrder++;
                for (int k = 0; k < j; k++)
                {
                    Tile currentTile = l_targetTileList[k].ToTile;
                    // The Exists check on ToTile keeps a tile from being added twice when two
                    // listed tiles border it. The swiped tile never matches because its colour
                    // differs from addingTileColour.
                    if ((currentTile.RightTile != null) && (currentTile.RightTile.TileColour == addingTileColour) && (!l_targetTileList.Exists((TargetTileGroupData element) => element.ToTile == currentTile.RightTile)))
                    {
                        l_targetTileList.Add(new TargetTileGroupData(currentTile, currentTile.RightTile, executionOrder));
                    }

                    if ((currentTile.LeftTile != null) && (currentTile.LeftTile.TileColour == addingTileColour) && (!l_targetTileList.Exists((TargetTileGroupData element) => element.ToTile == currentTile.LeftTile)))
                    {
                        l_targetTileList.Add(new TargetTileGroupData(currentTile, currentTile.LeftTile, executionOrder));
                    }

                    if ((currentTile.TopTile != null) && (currentTile.TopTile.TileColour == addingTileColour) && (!l_targetTileList.Exists((TargetTileGroupData element) => element.ToTile == currentTile.TopTile)))
                    {
                        l_targetTileList.Add(new TargetTileGroupData(currentTile, currentTile.TopTile, executionOrder));
                    }

                    if ((currentTile.BottomTile != null) && (currentTile.BottomTile.TileColour == addingTileColour) && (!l_targetTileList.Exists((TargetTileGroupData element) => element.ToTile == currentTile.BottomTile)))
                    {
                        l_targetTileList.Add(new TargetTileGroupData(currentTile, currentTile.BottomTile, executionOrder));

                    }
                }
            }
            return l_targetTileList;
        }
    }
    /// <summary>
    /// Game-over variant of the flood. It starts at the neighbour in swipeDirection without testing
    /// its colour, then spreads through tiles that are Blank or Block, using the same pass-numbered
    /// ExeOrder as GetTargetTileList. That neighbour must not be null, since its links are read in
    /// the first pass.
    /// </summary>
    public List<TargetTileGroupData> GetTargetBlankTileList(Tile selectedTile, SwipeDirection swipeDirection)
    {
        int executionOrder = 0;
        Tile targetTile = null;
        switch (swipeDirection)
        {
            case SwipeDirection.SwipeRight:
                targetTile = selectedTile.RightTile;
                break;
            case SwipeDirection.SwipeLeft:
                targetTile = selectedTile.LeftTile;
                break;
            case SwipeDirection.SwipeTop:
                targetTile = selectedTile.TopTile;
                break;
            case SwipeDirection.SwipeBottom:
                targetTile = selectedTile.BottomTile;
                break;
            default:
                break;
        }
        List<TargetTileGroupData> l_targetTileList = new List<TargetTileGroupData>();
        l_targetTileList.Add(new TargetTileGroupData(selectedTile, targetTile, executionOrder));

        for (int i = 0; i < l_targetTileList.Count; i++)
        {
            int j = l_targetTileList.Count;
            executionOrder++;
            for (int k = 0; k < j; k++)
            {
                Tile currentTile = l_targetTileList[k].ToTile;
                if (currentTile.RightTile != null)
                {
                    if ((currentTile.RightTile.TileColour == TileColour.Blank) ||
                        (currentTile.RightTile.TileColour == TileColour.Block))
                    {
                        if (!(l_targetTileList.Exists((TargetTileGroupData element) => element.ToTile == currentTile.RightTile)))
                        {
                            l_targetTileList.Add(new TargetTileGroupData(currentTile, currentTile.RightTile, executionOrder));
                        }

                    }
                }
                if (currentTile.LeftTile != null)
                {
                    if ((currentTile.LeftTile.TileColour == TileColour.Blank) ||
                        (currentTile.LeftTile.TileColour == TileColour.Block))
                    {
                        if (!(l_targetTileList.Exists((TargetTileGroupData element) => element.ToTile == currentTile.LeftTile)))
                        {
                            l_targetTileList.Add(new TargetTileGroupData(currentTile, currentTile.LeftTile, executionOrder));
                        }
                    }
                }
                if (currentTile.TopTile != null)
                {
                    if ((currentTile.TopTile.TileColour == TileColour.Blank) ||
                        (currentTile.TopTile.TileColour == TileColour.Block))
                    {
                        if (!(l_targetTileList.Exists((TargetTileGroupData element) => element.ToTile == currentTile.TopTile)))
                        {
                            l_targetTileList.Add(new TargetTileGroupData(currentTile, currentTile.TopTile, executionOrder));
                        }
                    }
                }
                if (currentTile.BottomTile != null)
                {
                    if ((currentTile.BottomTile.TileColour == TileColour.Blank) ||
                        (currentTile.BottomTile.TileColour == TileColour.Block))
                    {
                        if (!(l_targetTileList.Exists((TargetTileGroupData element) => element.ToTile == currentTile.BottomTile)))
                        {
                            l_targetTileList.Add(new TargetTileGroupData(currentTile, currentTile.BottomTile, executionOrder));
                        }
                    }
                }
            }
        }
        return l_targetTileList;
    }
    /// <summary>
    /// Plays one swipe after InitalDelay and then settles the result. A move into a lone Blank cell
    /// is tweened with the blank flag; any other move takes one link from the swiped tile and plays
    /// the list wave by wave. The board checks run in a fixed order (win, single wrong colour, move
    /// limit, stuck), so a winning move that also reaches the move limit counts as success. Every
    /// branch clears IsTileTweenPlaying before raising its event.
    /// </summary>
    public IEnumerator OnSwipe(Tile selectedTile, SwipeDirection swipeDirection)
    {
        yield return new WaitForSeconds(InitalDelay);
        List<TargetTileGroupData> targetTileList = GetTargetTileList(selectedTile, swipeDirection);

        if (targetTileList.Count == 1)
        {
            Tile targetTile = targetTileList[0].ToTile;
            if (targetTile.TileColour == TileColour.Blank)
            {
                // The blank flag lets the tween empty the swiped tile and carry its links across.
                // Clearing the list then skips both the link decrement and the wave loop.
                TileTweenController.MoveTile(selectedTile, targetTile,true,0,TileTweenFirst);
                targetTileList.Clear();
                Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.TileMovement, 0f, false);
                yield return new WaitForSeconds(TileTweenFirst);
            }
        }
        if (targetTileList.Count != 0)
        {
            // Clamped at zero so the link count never goes negative.
            selectedTile.RefreshTile(selectedTile.TileColour,(selectedTile.LinkCount == 0) ? 0 : selectedTile.LinkCount - 1);

        }

        // m_executionOrder is the wave now playing. Entry 0 plays alone and is waited for in full.
        // Entries of the current wave start together without waiting. The first entry of the next
        // wave first waits out the previous wave and then advances the counter, and the last entry
        // always waits. With the default timings, ExeOrders 0,1,1,2 give: wait 0.2, start both 1s,
        // wait 0.11, start the 2, wait 0.11.
        int m_executionOrder = 0;
        int index = 0;
        foreach (TargetTileGroupData targetTileData in targetTileList)
        {
            if (targetTileData.ExeOrder == 0)
            {
                m_executionOrder++;
                float tTimeDelay = 0;
                TileTweenController.MoveTile(targetTileData.FromTile, targetTileData.ToTile, false, tTimeDelay,TileTweenFirst);
                Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.TileMovement, 0f, false);
                yield return new WaitForSeconds(tTimeDelay + TileTweenFirst);
            }
            else if (targetTileData.ExeOrder == m_executionOrder)
            {
                TileTweenController.MoveTile(targetTileData.FromTile, targetTileData.ToTile, false, IntermidateDelay, TileTweenSecondOnwords);
                if (index == targetTileList.Count - 1 )
                {
                    Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.TileMovement, 0f, false);
                    yield return new WaitForSeconds(IntermidateDelay + TileTweenSecondOnwords);
                }
            }
            else
            {
                yield return new WaitForSeconds(IntermidateDelay+ TileTweenSecondOnwords);
                m_executionOrder++;
                TileTweenController.MoveTile(targetTileData.FromTile, targetTileData.ToTile, false, IntermidateDelay, TileTweenSecondOnwords);
                Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.TileMovement, 0f, false);
                if (index == targetTileList.Count - 1)
                {
                    yield return new WaitForSeconds(IntermidateDelay + TileTweenSecondOnwords);
                }
            }
            index++;
        }
        yield return new WaitForSeconds(DeltaDelay);
        if (IsTargetAchived())
        {
            yield return new WaitForSeconds(FinalDelay);
            levelCompleteEventArgs.Scenario = LevelCompleteScenario.LevelSuccess;
            IsTileTweenPlaying = false;
            OnLevelComplete(levelCompleteEventArgs);
        }
        else if (IsColorMismatched())
        {
            levelCompleteEventArgs.Scenario = LevelCompleteScenario.LevelFailedColorMismatch;
            yield return new WaitForSeconds(FinalDelay);
            IsTileTweenPlaying = false;
            OnLevelComplete(levelCompleteEventArgs);
        }
        else if (Singleton<LevelDataHelper>.Instance.CurrentMoveCount == Singleton<LevelDataHelper>.Instance.TargetCount)
        {
            levelCompleteEventArgs.Scenario = LevelCompleteScenario.LevelFailedCounterComplete;
            yield return new WaitForSeconds(FinalDelay);
            IsTileTweenPlaying = false;
            OnLevelComplete(levelCompleteEventArgs);
        }
        else if (!CanCandyMove())
        {
            levelCompleteEventArgs.Scenario = LevelCompleteScenario.LevelFailedMovementStuck;
            yield return new WaitForSeconds(FinalDelay);
            IsTileTweenPlaying = false;
            OnLevelComplete(levelCompleteEventArgs);
        }
        else
        {
            
            IsTileTweenPlaying = false;
            OnTileMovementComplete(EventArgs.Empty);
        }
    }
    /// <summary>
    /// Entry point for a player swipe. The flag is set before the coroutine starts, so it is
    /// already true when this returns.
    /// </summary>
    public void SwipeOnTile(Tile selectedTile, SwipeDirection swipeDirection)
    {
        IsTileTweenPlaying = true;
        StartCoroutine(OnSwipe(selectedTile, swipeDirection));
    }
    /// <summary>
    /// Plays a game-over flood with the same wave timing as OnSwipe but over
    /// GetTargetBlankTileList, with no link, win or event handling. It then calls
    /// PlayGameOverAnimation again to look for the next tile to spread from.
    /// </summary>
    public IEnumerator GameOverSwipeTile(Tile selectedTile, SwipeDirection swipeDirection)
    {
        yield return new WaitForSeconds(InitalDelay);
        List<TargetTileGroupData> targetTileList = GetTargetBlankTileList(selectedTile, swipeDirection);

        int m_executionOrder = 0;
        int index = 0;

        foreach (TargetTileGroupData targetTileData in targetTileList)
        {
            if (targetTileData.ExeOrder == 0)
            {
                m_executionOrder++;
                float tTimeDelay = 0;
                TileTweenController.MoveTile(targetTileData.FromTile, targetTileData.ToTile, false, tTimeDelay, TileTweenFirst);
                Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.TileMovement, 0f, false);
                yield return new WaitForSeconds(tTimeDelay + TileTweenFirst);
            }
            else if (targetTileData.ExeOrder == m_executionOrder)
            {
                TileTweenController.MoveTile(targetTileData.FromTile, targetTileData.ToTile, false, IntermidateDelay, TileTweenSecondOnwords);
                if (index == targetTileList.Count - 1)
                {
                    Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.TileMovement, 0f, false);
                    yield return new WaitForSeconds(IntermidateDelay + TileTweenSecondOnwords);
                }
            }
            else
            {
                yield return new WaitForSeconds(IntermidateDelay + TileTweenSecondOnwords);
                m_executionOrder++;
                TileTweenController.MoveTile(targetTileData.FromTile, targetTileData.ToTile, false, IntermidateDelay, TileTweenSecondOnwords);
                Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.TileMovement, 0f, false);
                if (index == targetTileList.Count - 1)
                {
                    yield return new WaitForSeconds(IntermidateDelay + TileTweenSecondOnwords);
                }
            }
            index++;
        }
        yield return new WaitForSeconds(DeltaDelay);
        PlayGameOverAnimation();
    }

    /// <summary>
    /// All five listed modes share one set of timings; any other mode leaves the static timings
    /// unchanged. Example: the first wave waits 0.2 s and each later wave 0.01 + 0.1 = 0.11 s.
    /// </summary>
    public void SetTimeIntervals()
    {
        GamePlayMode currentPlayMode = Singleton<LevelDataHelper>.Instance.CurrentPlayMode;
        switch (currentPlayMode)
        {
            case GamePlayMode.DefaultMode:
            case GamePlayMode.CountMode:
            case GamePlayMode.TimerMode:
            case GamePlayMode.AutoPlay:
            case GamePlayMode.TutorialPlay:
                InitalDelay = 0.1f;
                FinalDelay = 0.1f;
                IntermidateDelay = 0.01f;
                TileTweenFirst = 0.2f;
                TileTweenSecondOnwords = 0.1f;
                break;
            default:
                break;
        }
    }

    public void ResetTile()
    {
        foreach (Tile item in TileList)
        {
            item.ResetTile();
        }
    }
    
    /// <summary>
    /// True once Initalise has created at least one tile.
    /// </summary>
    public bool CanPlaySolution()
    {
        if (TileList.Count > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Replaces the solution with the player's recorded moves in play order, so GetMinMovementCount
    /// then returns the player's move count.
    /// </summary>
    public void SaveNewSolution()
    {
        SolutionDataList.Clear();
        foreach (UserPlayingData item in UserPlayingDataList)
        {
            SolutionDataList.Add(new SolutionData(item.SelectedTile, item.SwipeDirection));
        }
    }
    /// <summary>
    /// Replays one solution step through OnSwipe only if the step exists, its tile still has links
    /// and its direction is allowed; otherwise it only logs.
    /// </summary>
    public void PlaySolutionAtIndex(int index)
    {
        if (SolutionDataList.Count <= index)
        {
            Debug.Log("============ No more moves remaining in solution list ==========");
        }
        else {
            SolutionData solutionData = SolutionDataList[index];
            if (CanSwipeOnTile(solutionData.Tile) && CanSwipeOnTile(solutionData.Tile, solutionData.SwipeDirection))
            {
                StartCoroutine(OnSwipe(solutionData.Tile, solutionData.SwipeDirection));
            }
            else
            {
                Debug.Log("============ Movement not posible ==========");
            }
        }
    }
    /// <summary>
    /// Has no bounds check; an index past the end throws from the List indexer.
    /// </summary>
    public SolutionData GetSolutionDataForindex(int index)
    {
        return SolutionDataList[index];
    }
    /// <summary>
    /// Finds the first tile in TileList order that has TargetTileColour and a Blank or Block
    /// neighbour, checking right, left, top and then bottom, and starts GameOverSwipeTile from it.
    /// The break leaves the whole tile loop, so only one flood plays at a time. That coroutine
    /// calls back here when it ends, so passes repeat until none is found, and only then is
    /// GameOverAnimationComplete raised.
    /// </summary>
    public void PlayGameOverAnimation()
    {
        bool isGameOverAnimationDone = true;
        foreach (Tile item in TileList)
        {
            if (item.TileColour == TargetTileColour)
            {
                if (item.RightTile != null)
                {
                    if ((item.RightTile.TileColour == TileColour.Blank) ||
                        (item.RightTile.TileColour == TileColour.Block))
                    {
                        isGameOverAnimationDone = false;
                        StartCoroutine(GameOverSwipeTile(item, SwipeDirection.SwipeRight));
                        break;
                    }
                }
                if (item.LeftTile != null)
                {
                    if ((item.LeftTile.TileColour == TileColour.Blank) ||
                        (item.LeftTile.TileColour == TileColour.Block))
                    {
                        isGameOverAnimationDone = false;
                        StartCoroutine(GameOverSwipeTile(item, SwipeDirection.SwipeLeft));
                        break;
                    }
                }
                if (item.TopTile != null)
                {
                    if ((item.TopTile.TileColour == TileColour.Blank) ||
                        (item.TopTile.TileColour == TileColour.Block))
                    {
                        isGameOverAnimationDone = false;
                        StartCoroutine(GameOverSwipeTile(item, SwipeDirection.SwipeTop));
                        break;
                    }
                }
                if (item.BottomTile != null)
                {
                    if ((item.BottomTile.TileColour == TileColour.Blank) ||
                        (item.BottomTile.TileColour == TileColour.Block))
                    {
                        isGameOverAnimationDone = false;
                        StartCoroutine(GameOverSwipeTile(item, SwipeDirection.SwipeBottom));
                        break;
                    }
                }
            }
        }
        if (isGameOverAnimationDone)
        {
            OnGameOverAnimationComplete(EventArgs.Empty);
        }
    }
    /// <summary>
    /// Must run before any swipe, since OnSwipe writes Scenario on the cached args and both
    /// coroutines move tiles through the controller found here.
    /// </summary>
    void Start()
    {
        levelCompleteEventArgs = new LevelCompleteEventArgs(LevelCompleteScenario.LevelSuccess);
        TileTweenController = (TileTweenController)FindObjectOfType(typeof(TileTweenController));
    }
    /// <summary>
    /// Hide, Show and ShowWithOutDelay differ only in the arguments they pass to every
    /// TweenAlphaExtented: Hide passes 0 first where Show passes 1, and ShowWithOutDelay passes 0
    /// last instead of 1.
    /// </summary>
    public void Hide()
    {
        foreach (TweenAlphaExtented item in TweenAlphaList)
        {
            item.Refresh(0, 0, 1);
        }
    }
    public void Show()
    {
        foreach (TweenAlphaExtented item in TweenAlphaList)
        {
            item.Refresh(1, 0, 1);
        }
    }
    public void ShowWithOutDelay()
    {
        foreach (TweenAlphaExtented item in TweenAlphaList)
        {
            item.Refresh(1, 0,0);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Puralax.TileColour;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boards of the game's own parts (Scenes.Board: TileController, TileTweenController and their
/// prefabs) on a level written as text, run by the engine stand-in's frames. A row is a line of
/// cells split by '/': a colour's letter and its links ("R1"), '.' Blank, '#' Block.
/// </summary>
public class Board
{
    public readonly TileController Tiles;
    public readonly List<LevelCompleteScenario> Endings = new List<LevelCompleteScenario>();
    public int MovesCompleted;

    public Board(string rows, TileColour target) : this(level => new[] { null, null, null, null, Level(rows, target) }, 5)
    {
    }

    /// <summary>
    /// The board of that level among the levels made after the engine has restarted.
    /// </summary>
    public Board(Func<int, CandyLevelData[]> levels, int level)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", System.IO.Path.GetTempFileName());
        Engine.Restart();
        GameData.Instance.CurrentLevel = level;
        Tiles = Scenes.Board(levels(level));
        Tiles.Initalise();
        Tiles.LevelComplete += (sender, args) => Endings.Add(args.Scenario);
        Tiles.TileMovementComplete += (sender, args) => MovesCompleted++;
        Engine.Frame(Player.FrameTime);
    }

    static readonly Dictionary<char, TileColour> Colours = new Dictionary<char, TileColour>
    {
        { '.', TileColour.Blank }, { '#', TileColour.Block }, { 'R', TileColour.Red }, { 'G', TileColour.Green },
        { 'B', TileColour.Blue }, { 'Y', TileColour.Yellow }, { 'P', TileColour.Pink },
    };

    public static CandyLevelData Level(string rows, TileColour target)
    {
        CandyLevelData level = ScriptableObject.CreateInstance<CandyLevelData>();
        string[][] cells = rows.Split('/').Select(r => r.Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToArray();
        level.NumberOfRows = cells.Length;
        level.NumberOfCols = cells[0].Length;
        level.Multiplxer = Math.Max(4, level.NumberOfCols);
        level.DeltaX = 0.3f;
        level.TargetTileColour = target;
        level.TileSprite = Scenes.TileSpriteAsset();
        for (int r = 0; r < cells.Length; r++)
        {
            for (int c = 0; c < cells[r].Length; c++)
            {
                string cell = cells[r][c];
                TileColour colour = Colours[cell[0]];
                level.LevelMetaDataList.Add(new LevelMetaData(colour, r, c, cell.Length > 1 ? cell[1] - '0' : 0));
            }
        }
        return level;
    }

    public Tile this[int row, int col]
    {
        get { return Tiles.GetTargetTile(row, col); }
    }

    /// <summary>
    /// A swipe as the game makes it once the swipe is allowed, run until it has ended.
    /// </summary>
    public void Swipe(int row, int col, SwipeDirection direction)
    {
        Tiles.SwipeOnTile(this[row, col], direction);
        LevelDataHelper.Instance.IncrementMoveCount();
        for (int frame = 0; frame < 300 && TileController.IsTileTweenPlaying; frame++)
        {
            Engine.Frame(Player.FrameTime);
        }
        Engine.Run(0.2f);
    }

    /// <summary>
    /// The board as the player prints it, one line a row, single-spaced.
    /// </summary>
    public string Text
    {
        get { return string.Join("/", Player.Board(Tiles).Split('\n').Select(r => string.Join(" ", r.Split(' ', StringSplitOptions.RemoveEmptyEntries))).Where(r => r.Length > 0)); }
    }
}

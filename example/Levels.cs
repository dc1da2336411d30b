using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

/// <summary>
/// Loads the level file (data/levels.json) into CandyLevelData assets, as the engine loads the
/// level assets the scene's LevelDataController lists, and sets the one TileSprite on each.
/// </summary>
public static class Levels
{
    public static string FilePath = Path.Combine(AppContext.BaseDirectory, "levels.json");

    public static CandyLevelData[] Load(TileSprite tileSprite)
    {
        var options = new JsonSerializerOptions { IncludeFields = true };
        options.Converters.Add(new JsonStringEnumConverter());
        List<CandyLevelData> levels = JsonSerializer.Deserialize<List<CandyLevelData>>(File.ReadAllText(FilePath), options);
        foreach (CandyLevelData level in levels)
        {
            level.name = "Level_" + level.LevelIndex;
            level.TileSprite = tileSprite;
        }
        return levels.ToArray();
    }
}

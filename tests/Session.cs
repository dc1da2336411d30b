using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// A launch of the player, with its settings, driven by the player's own typed lines.
/// </summary>
public class Session
{
    static readonly Dictionary<SwipeDirection, string> Words = new Dictionary<SwipeDirection, string>
    {
        { SwipeDirection.SwipeLeft, "left" }, { SwipeDirection.SwipeRight, "right" },
        { SwipeDirection.SwipeTop, "up" }, { SwipeDirection.SwipeBottom, "down" },
    };

    public Session(bool online = true, bool adFill = true, string savedProgress = "")
    {
        string prefs = Path.GetTempFileName();
        File.WriteAllText(prefs, savedProgress);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Environment.SetEnvironmentVariable("NETWORK_REACHABILITY", online ? null : "offline");
        Environment.SetEnvironmentVariable("AD_FILL", adFill ? null : "off");
        Player.Launch();
    }

    /// <summary>
    /// Types the lines; each must be one the player can do. Returns what the screen shows then.
    /// </summary>
    public string Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Assert.Null(Player.Command(line));
        }
        return Player.Describe();
    }

    /// <summary>
    /// From the splash to level selection, after the developer panel's reset to a level if one is
    /// given.
    /// </summary>
    public string ToLevelSelection(int resetTo = 0)
    {
        Do("wait 2", "click Play");
        return resetTo == 0 ? Player.Describe() : Do("click DevTool", "click Reset" + resetTo, "click Home", "click Play");
    }

    /// <summary>
    /// The level's stored solution, swiped as a finger would.
    /// </summary>
    public string PlaySolution(int level)
    {
        return Do(Scenes.LevelAssets[level - 1].SolutionDataList.Select(s => "swipe " + s.RowIndex + " " + s.ColIndex + " " + Words[s.SwipeDirection]).ToArray());
    }

    /// <summary>
    /// Swipes where the hint arrow points until it points no more, then waits out the level's end.
    /// </summary>
    public string FollowHints()
    {
        string screen = Player.Describe();
        for (int step = 0; step < 10 && screen.Contains("hint: swipe"); step++)
        {
            screen = Do(screen.Split('\n').First(l => l.StartsWith("hint: ")).Substring("hint: ".Length).Trim());
        }
        return Do("wait 2");
    }
}

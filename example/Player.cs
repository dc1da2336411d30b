/*
 * Drives the game from text input. Launch restarts the engine, installs Scenes.Build as its scene
 * builder, loads the splash scene and runs one frame, so it must be called before any command.
 * Command parses a line into a swipe, tap, click or wait. Swipes and taps become Input presses and
 * releases one frame apart, and clicks run a button's handlers directly. The game then runs on
 * until the board settles. Describe reads the live objects to build a text snapshot: scene,
 * screen, music, message, level state, board grid, hint, labels and buttons.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Puralax.TileColour;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part: launches the game at the splash scene, runs its frames, turns typed
/// commands into touches and clicks, and tells what the screen shows.
/// </summary>
public static class Player
{
    /// <summary>
    /// One frame is a thirtieth of a second of game time; each simulated touch frame and each
    /// run-on step advances the engine by this much.
    /// </summary>
    public const float FrameTime = 1f / 30f;
    public const float RunOn = 1.25f;
    /// <summary>
    /// Caps the wait for a running board coroutine: at FrameTime steps, 10 seconds allows about 300
    /// extra frames, so a coroutine that never ends cannot stall a command forever.
    /// </summary>
    const float MaxSwipeRunOn = 10f;
    /// <summary>
    /// Swipe distance in world units; with the one-unit tile width that TileSpriteAsset sets, a
    /// swipe drags 0.6 of a tile away from the tile's centre.
    /// </summary>
    const float SwipeLengthInUnit = 0.6f;

    public static void Launch()
    {
        Engine.Restart();
        Engine.SceneBuilder = Scenes.Build;
        // The builder is set before the load so that Scenes.Build makes the splash scene's
        // objects; the single frame after it lets that scene start before the first Describe.
        SceneManager.LoadScene(Scenes.Splash);
        Engine.Frame(FrameTime);
    }

    /// <summary>
    /// Runs one typed command, then lets the game run on for about a second (RunOn) and on while the
    /// board's swipe is running, for at most MaxSwipeRunOn more. Returns null, or why the command
    /// could not be done.
    /// </summary>
    public static string Command(string line)
    {
        // Splits on spaces and drops empty entries, so extra spaces are ignored; a blank line
        // yields no words and falls to the default case, which lists the commands.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string error = null;
        switch (words.Length == 0 ? string.Empty : words[0])
        {
            case "swipe":
                error = words.Length == 4 ? Swipe(words[1], words[2], words[3]) : "usage: swipe ROW COL left|right|up|down";
                break;
            case "tap":
                // A tap presses and releases at the same fixed screen point (10, 10), a touch with
                // no movement.
                Touch(new Vector3(10, 10, 0), new Vector3(10, 10, 0));
                break;
            case "click":
                error = words.Length == 2 ? Click(words[1]) : "usage: click NAME";
                break;
            case "wait":
                float seconds;
                // Parsed with the invariant culture, so "wait 1.5" works on any locale and "wait
                // 1,5" gives the usage message.
                if (words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    Engine.Run(seconds, FrameTime);
                }
                else
                {
                    error = "usage: wait SECONDS";
                }
                break;
            default:
                error = "commands: swipe ROW COL left|right|up|down, tap, click NAME, wait SECONDS, quit";
                break;
        }
        // This runs for every line, errors included, so even a rejected command advances timers by
        // RunOn seconds.
        Engine.Run(RunOn, FrameTime);
        TileController board = UnityEngine.Object.FindObjectOfType<TileController>();
        // The board is looked up after the run-on. Single frames are stepped until there is no
        // board, it has no coroutine running, or MaxSwipeRunOn seconds have passed.
        for (float t = 0; board != null && Engine.HasCoroutine(board) && t < MaxSwipeRunOn; t += FrameTime)
        {
            Engine.Frame(FrameTime);
        }
        return error;
    }

    static string Swipe(string row, string col, string direction)
    {
        TileController board = UnityEngine.Object.FindObjectOfType<TileController>();
        int r, c;
        // r and c are read only when both parse, by short-circuiting. A missing board, a
        // non-number or a cell where GetTargetTile returns null all give the same message.
        Tile tile = board != null && int.TryParse(row, out r) && int.TryParse(col, out c) ? board.GetTargetTile(r, c) : null;
        if (tile == null)
        {
            return "no tile at " + row + " " + col;
        }
        Vector3 delta;
        switch (direction)
        {
            case "left": delta = new Vector3(-SwipeLengthInUnit, 0, 0); break;
            case "right": delta = new Vector3(SwipeLengthInUnit, 0, 0); break;
            case "up": delta = new Vector3(0, SwipeLengthInUnit, 0); break;
            case "down": delta = new Vector3(0, -SwipeLengthInUnit, 0); break;
            default: return "direction is left, right, up or down";
        }
        Camera camera = Camera.main;
        Vector3 from = tile.transform.position;
        // Start and end become screen points through the main camera, so the touch lands where the
        // tile is drawn; swiping right from a tile at world (2, 3) ends at (2.6, 3).
        Touch(camera.WorldToScreenPoint(from), camera.WorldToScreenPoint(from + delta));
        return null;
    }

    /// <summary>
    /// A finger down at one point in one frame, up at another in the next.
    /// </summary>
    static void Touch(Vector3 down, Vector3 up)
    {
        // Press and release fall in separate frames so the game sees the finger go down before it
        // lifts.
        Input.Press(down);
        Engine.Frame(FrameTime);
        Input.Release(up);
        Engine.Frame(FrameTime);
    }

    static string Click(string name)
    {
        // Takes the first active button with that name, in Engine.Objects order. Names such as
        // Next, Home, Restart and Solution repeat across screens, so the first active one wins.
        UIButton button = OnScreen<UIButton>().FirstOrDefault(b => b.name == name);
        if (button == null)
        {
            return "no button " + name + " on screen";
        }
        if (!button.isEnabled)
        {
            return name + " is disabled";
        }
        // Runs the button's onClick delegates directly, without hit-testing.
        EventDelegate.Execute(button.onClick);
        return null;
    }

    static T[] OnScreen<T>() where T : Component
    {
        // activeInHierarchy leaves out objects under an inactive parent, so buttons inside closed
        // panels or groups do not count as on screen.
        return Engine.Objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).Where(c => c != null).ToArray();
    }

    #region What the screen shows
    public static string Describe()
    {
        var text = new StringBuilder();
        int scene = Engine.ActiveScene;
        text.Append("scene: ").Append(scene >= 0 ? Scenes.Names[scene] : "-");
        ScreenHelper screen = ScreenHelper.CurrentScreenHelper;
        text.Append(" | screen: ").Append(screen != null && screen.gameObject.activeInHierarchy ? screen.name : "-");
        text.Append(" | banner: ").Append(GoogleMobileAds.Api.BannerView.IsOnScreen ? "shown" : "hidden");
        AudioSource music = UnityEngine.Object.FindObjectOfType<AudioPlayerController>()?.GetComponent<AudioSource>();
        text.Append(" | music: ").Append(music != null && music.isPlaying ? music.clip.name : "-").AppendLine();

        MessageController message = UnityEngine.Object.FindObjectOfType<MessageController>();
        if (message != null && message.CurrentPanel.activeInHierarchy)
        {
            text.Append("message: ").AppendLine(message.ErrorLog.text);
        }
        TileController board = UnityEngine.Object.FindObjectOfType<TileController>();
        if (scene == Scenes.Game && board != null)
        {
            LevelDataHelper level = LevelDataHelper.Instance;
            text.Append("level ").Append(GameData.Instance.CurrentLevel).Append(" | ").Append(level.CurrentPlayMode)
                .Append(" | target ").Append(level.TargetTileColour)
                .Append(" | moves ").Append(level.CurrentMoveCount).Append('/').Append(level.TargetCount);
            TimerIndicator timer = UnityEngine.Object.FindObjectOfType<TimerIndicator>();
            if (timer != null)
            {
                // Time left is the slider fraction times TargetTime: a value of 0.5 with a
                // TargetTime of 60 prints "30.0s".
                text.Append(" | time left ").Append((timer.TimeSlider.value * timer.TargetTime).ToString("0.0", CultureInfo.InvariantCulture)).Append('s');
            }
            text.AppendLine();
            // The count check keeps Board from calling Max on an empty list, which throws; the
            // grid is printed only once its first tile is active.
            if (board.TileList.Count > 0 && board.TileList[0].gameObject.activeInHierarchy)
            {
                text.Append(Board(board));
            }
            DirectionIndicator hint = UnityEngine.Object.FindObjectOfType<DirectionIndicator>();
            if (hint != null)
            {
                text.Append("hint: ").AppendLine(Hint(board, hint.DirectionSpriteTween));
            }
        }
        // Empty labels are skipped, and the message's ErrorLog is left out because its text is
        // already on the message line.
        string[] labels = OnScreen<UILabel>().Where(l => l.text.Length > 0 && (message == null || l != message.ErrorLog)).Select(l => l.text).ToArray();
        if (labels.Length > 0)
        {
            text.Append("text: ").AppendLine(string.Join(" | ", labels));
        }
        // Disabled buttons get "(off)"; level slot buttons also get their slot and icon, for
        // example "Level2[2 Locked]".
        string[] buttons = OnScreen<UIButton>().Select(b => b.name + (b.isEnabled ? string.Empty : "(off)") + LevelOf(b)).ToArray();
        text.Append("buttons: ").Append(buttons.Length == 0 ? "-" : string.Join(", ", buttons));
        return text.ToString();
    }

    static string LevelOf(UIButton button)
    {
        LevelButton level = button.GetComponent<LevelButton>();
        if (level == null)
        {
            return string.Empty;
        }
        Sprite icon = level.CureentLevelIndicator.Icon.sprite2D;
        return "[" + level.CureentLevelIndicator.ButtonHelper.ButtonIndex + (icon == null ? string.Empty : " " + icon.name) + "]";
    }

    /// <summary>
    /// Rows of the board: a tile is its colour's letter and its links, '.' is Blank, '#' a Block.
    /// </summary>
    public static string Board(TileController board)
    {
        var text = new StringBuilder();
        // Grid size comes from the largest indices, so tiles up to RowIndex 4 give five rows. A
        // cell with no tile prints blank, and every cell is padded to four characters so the
        // columns line up.
        int rows = board.TileList.Max(t => t.RowIndex) + 1;
        int cols = board.TileList.Max(t => t.ColIndex) + 1;
        for (int r = 0; r < rows; r++)
        {
            text.Append("  ");
            for (int c = 0; c < cols; c++)
            {
                Tile tile = board.GetTargetTile(r, c);
                // A coloured tile prints the first letter of its colour's name and its LinkCount;
                // a colour whose name starts with G, with a LinkCount of 2, prints "G2".
                string cell = tile == null ? "" : tile.TileColour == TileColour.Blank ? "." : tile.TileColour == TileColour.Block ? "#"
                    : tile.TileColour.ToString().Substring(0, 1) + tile.LinkCount;
                text.Append(cell.PadRight(4));
            }
            text.AppendLine();
        }
        return text.ToString();
    }

    static string Hint(TileController board, TweenPosition arrow)
    {
        // The hint tile is the one whose position matches the arrow tween's start within 0.01 in x
        // and y; the Vector2 cast ignores z.
        Tile from = board.TileList.FirstOrDefault(t => ((Vector2)(t.transform.position - arrow.from)).magnitude < 0.01f);
        Vector3 step = arrow.to - arrow.from;
        // The larger axis of to minus from picks the direction, and ties go vertical: a step of
        // (0.6, 0.2) reads right, and (0.3, -0.3) reads down.
        string direction = Mathf.Abs(step.x) > Mathf.Abs(step.y) ? (step.x > 0 ? "right" : "left") : (step.y > 0 ? "up" : "down");
        return from == null ? "-" : "swipe " + from.RowIndex + " " + from.ColIndex + " " + direction;
    }
    #endregion
}

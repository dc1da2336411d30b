/*
 * Builds each scene's objects in code when the engine asks for a scene index. Build dispatches to
 * one builder, which creates objects through Obj and the small helpers, sets their fields and
 * hooks each button's click to a controller method. Every root object is created inactive and
 * queued in the shared roots list. Activate switches the roots to their wanted state only after
 * all wiring is done, so it must follow each build. Assets reused across scenes are cached in
 * static fields through Asset, and level data is cached in LevelAssets after Levels.Load.
 */
using System;
using System.Collections.Generic;
using DualDots.PanelButton;
using Puralax.TileColour;
using UnityEngine;

/// <summary>
/// The game's scenes by build index, built as the scene files hold them: the objects, their
/// inspector fields, which start active, and what each button calls when clicked. Art is a blank
/// placeholder sprite named after what it shows.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These indices are what Build switches on and what Player compares Engine.ActiveScene
    /// against.
    /// </summary>
    public const int Splash = 0;
    public const int Home = 1;
    public const int LevelSelection = 2;
    public const int Game = 3;
    /// <summary>
    /// Positions must match the constants above, because Player indexes this array with the active
    /// scene number.
    /// </summary>
    public static readonly string[] Names = { "Splash", "Home", "LevelSelection", "Game" };

    /// <summary>
    /// The level assets the game scene's LevelDataController lists.
    /// </summary>
    public static CandyLevelData[] LevelAssets;

    /// <summary>
    /// One entry per tutorial level, one string per panel: four levels of two panels give panels
    /// named Tutorial1_1 through Tutorial4_2.
    /// </summary>
    static readonly string[][] TutorialTexts =
    {
        new[] { "Swipe a tile onto a tile of another colour", "The whole group takes the swiped tile's colour" },
        new[] { "Each dot on a tile is one swipe it can make", "Paint every tile with the target colour" },
        new[] { "A tile can move into an empty cell", "It takes one of its dots with it" },
        new[] { "Grey blocks stop every swipe", "Follow the arrow to finish the tutorial" },
    };

    /// <summary>
    /// Each root object paired with the active state it should get; filled by Obj, emptied by
    /// Activate, and shared by every build.
    /// </summary>
    static readonly List<KeyValuePair<GameObject, bool>> roots = new List<KeyValuePair<GameObject, bool>>();
    /// <summary>
    /// Cached assets built once through Asset and handed to every later scene that needs them.
    /// </summary>
    static TileSprite tileSpriteAsset;
    static SimpleTile simpleTileAsset;
    static TileTween userTweenAsset;
    static TileTween tutorialTweenAsset;
    static UI2DSprite counterAsset;

    public static void Build(int index)
    {
        // An index outside the four scenes builds nothing, but Activate still runs and flushes any
        // roots already queued.
        switch (index)
        {
            case Splash:
                BuildSplash();
                break;
            case Home:
                BuildHome();
                break;
            case LevelSelection:
                BuildLevelSelection();
                break;
            case Game:
                BuildGame();
                break;
        }
        // Runs last so that every field and click handler is in place before any root goes active.
        Activate();
    }

    #region Scenes
    static void BuildSplash()
    {
        Obj("Main Camera").AddComponent<Camera>();
        GameVersionController version = Obj("GameVersion").AddComponent<GameVersionController>();
        // The version and in-app id are fixed values here, and the splash delay is set to 2.
        version.GameVersion = GameVersion.iOS_Free;
        version.InAppID = "upgrade_game";
        Obj("Splash").AddComponent<SplashSceenController>().DelayToLoad = 2f;
    }

    static void BuildHome()
    {
        Obj("Main Camera").AddComponent<Camera>();
        GameObject ui = Obj("UI Root");
        // Screen makes an inactive panel carrying the controller; the Play button reports its
        // ButtonInfo to home.ButtonClicked.
        HomeScreenController home = Screen<HomeScreenController>("Home", ui, iScreen.LevelSelection);
        Button("Play", home.gameObject, iScreen.LevelSelection, iButton.Play, 0, home.ButtonClicked);
        Obj("HomeSeen").AddComponent<HomeSeenController>().HomeScreenController = home;
    }

    static void BuildLevelSelection()
    {
        Obj("Main Camera").AddComponent<Camera>();
        GameObject ui = Obj("UI Root");
        LevelSelectionSeenController scene = Obj("LevelSelectionSeen").AddComponent<LevelSelectionSeenController>();
        LevelSelectionScreenController screen = Screen<LevelSelectionScreenController>("LevelSelection", ui, iScreen.LevelSelection);
        // The level slots sit under the screen, so they show and hide with it.
        screen.LevelSelectionController = LevelSlots(screen);
        Button("Home", screen.gameObject, iScreen.LevelSelection, iButton.Home, 0, screen.ButtonClicked);
        // The Restore button's object is kept on the screen controller, which holds it for its own
        // use.
        screen.Restore = Button("Restore", screen.gameObject, iScreen.LevelSelection, iButton.Restore, 0, screen.ButtonClicked).gameObject;
        scene.LevelSelectionScreenController = screen;
        scene.MessageController = Message(ui);
        scene.UnLockLevelInventryController = Inventry("UnLockInventry", ui);
        scene.UpgradeInfoHelper = UpgradeInfo(ui, scene);

        // The dev panel starts inactive, while the DevTool button sits on the level selection
        // screen, so the button stays reachable with the panel closed.
        DevToolController dev = Obj("DevTool", ui).AddComponent<DevToolController>();
        dev.DevToolPanel = Obj("DevToolPanel", dev.gameObject, false);
        dev.CurrentLevelText = Label("CurrentLevelText", dev.DevToolPanel);
        dev.TargetLevelText = Label("TargetLevelText", dev.DevToolPanel);
        dev.DevToolBtn = Button("DevTool", screen.gameObject, iScreen.LevelSelection, iButton.DevTool, 0, dev.OnButtonClick);
        foreach (int level in new[] { 1, 5, 8, 21, 70 })
        {
            // Each Reset button carries its level number as ButtonIndex, so Reset21 reports index
            // 21 to OnButtonClick.
            Button("Reset" + level, dev.DevToolPanel, iScreen.LevelSelection, iButton.Reset, level, dev.OnButtonClick);
        }
        Button("DeadEnd", dev.DevToolPanel, iScreen.LevelSelection, iButton.DeadEnd, 0, dev.OnButtonClick);
        Button("Close", dev.DevToolPanel, iScreen.LevelSelection, iButton.Close, 0, dev.OnButtonClick);
        // Left unwired: it would grant the upgrade without a purchase.
        Button("Upgrade", dev.DevToolPanel, iScreen.LevelSelection, iButton.Upgrade, 0, null);
    }

    static void BuildGame()
    {
        Obj("Main Camera").AddComponent<Camera>();
        GameObject ui = Obj("UI Root");
        GameSceneController scene = Obj("GameScene").AddComponent<GameSceneController>();
        // The board is built first, with the level assets loaded or taken from the cache.
        scene.TileController = TileBoard(LoadLevelAssets());

        HUDController hud = Screen<HUDController>("HUD", ui, iScreen.HUD);
        // Timer, counter and target colour objects start inactive under the HUD.
        hud.TimerIndicator = Obj("Timer", hud.gameObject, false).AddComponent<TimerIndicator>();
        hud.TimerIndicator.TimeSlider = hud.TimerIndicator.gameObject.AddComponent<UISlider>();
        hud.CounterIndicator = Obj("Counter", hud.gameObject, false).AddComponent<CounterIndicator>();
        // The counter sprite is a prefab with the target colour parts, built once and reused by
        // later game scenes.
        hud.CounterIndicator.Counter = Asset(ref counterAsset, () => TargetColour(Prefab("CounterItem")).GetComponent<UI2DSprite>());
        hud.TargetColorIndicator = TargetColour(Obj("TargetColour", hud.gameObject, false));
        hud.TargetColorIndicator.GetComponent<TargetColourSetUp>().InfoLabel = Label("TargetInfo", hud.TargetColorIndicator);
        hud.PauseBtn = Button("Pause", hud.gameObject, iScreen.HUD, iButton.Pause, 0, hud.ButtonClicked);
        hud.SolutionButton = Button("Solution", hud.gameObject, iScreen.HUD, iButton.Solution, 0, hud.ButtonClicked);
        hud.BottomPanel = Obj("BottomPanel", hud.gameObject).AddComponent<UIPanel>();
        // Three sprites, one for each state of the solution button.
        hud.SolutionActive = new Sprite("SolutionActive");
        hud.SolutionInActive = new Sprite("SolutionInActive");
        hud.SolutionDisabled = new Sprite("SolutionDisabled");
        scene.HUDController = hud;
        scene.TimerIndicator = hud.TimerIndicator;

        PauseController pause = Screen<PauseController>("Pause", ui, iScreen.Pause);
        // The pause screen gets its own set of level slots, separate from the ones on the game
        // over screen.
        pause.LevelSelectionController = LevelSlots(pause);
        pause.NextButton = Button("Next", pause.gameObject, iScreen.Pause, iButton.Next, 0, pause.ButtonClicked);
        foreach (iButton button in new[] { iButton.Resume, iButton.Restart, iButton.Home, iButton.Solution })
        {
            // Button names come from the enum, so these are Resume, Restart, Home and Solution.
            Button(button.ToString(), pause.gameObject, iScreen.Pause, button, 0, pause.ButtonClicked);
        }
        scene.PauseController = pause;

        GameOverController over = Screen<GameOverController>("GameOver", ui, iScreen.GameOver);
        over.GameOverText = Label("GameOverText", over.gameObject);
        // Both outcome groups start inactive; Next lives under SuccessGroup and Solution under
        // FailerGroup, so each is clickable only while its group is active.
        over.SuccessGroup = Obj("SuccessGroup", over.gameObject, false);
        over.NextButton = Button("Next", over.SuccessGroup, iScreen.GameOver, iButton.Next, 0, over.ButtonClicked);
        over.FailerGroup = Obj("FailerGroup", over.gameObject, false);
        Button("Solution", over.FailerGroup, iScreen.GameOver, iButton.Solution, 0, over.ButtonClicked);
        over.SolutionIndicator = Obj("SolutionIndicator", over.FailerGroup).AddComponent<SolutionIndicator>();
        over.SolutionIndicator.Indicator = over.SolutionIndicator.gameObject.AddComponent<UI2DSprite>();
        // Eleven digit sprites: 0 to 9, then "Unlimited" at index 10.
        over.SolutionIndicator.DigitSprites = Digits(11);
        over.SolutionIndicator.CurrentInventryModel = Assets.Scripts.Common.InventryModel.LevelSolution;
        over.SolutionIndicator.Effect = Obj("Effect", over.SolutionIndicator.gameObject, false).AddComponent<Animator>();
        Button("Restart", over.gameObject, iScreen.GameOver, iButton.Restart, 0, over.ButtonClicked);
        Button("Home", over.gameObject, iScreen.GameOver, iButton.Home, 0, over.ButtonClicked);
        over.LevelSelectionController = LevelSlots(over);
        scene.GameOverController = over;

        // Two separate popups are built from the same layout, one for solutions and one for
        // unlocking levels.
        scene.SolutionInventryController = Inventry("SolutionInventry", ui);
        scene.UnLockLevelInventryController = Inventry("UnLockInventry", ui);
        scene.MessageController = Message(ui);
        scene.UpgradeInfoHelper = UpgradeInfo(ui, scene);

        scene.IntroController = Obj("Intro", ui).AddComponent<IntroController>();
        scene.IntroController.IntroTweenHelper = Panel("IntroPanel", scene.IntroController.gameObject);
        Label("IntroText", scene.IntroController.IntroTweenHelper.gameObject).text = "Touch to start";
        scene.TouchIndicator = Obj("TouchIndicator", ui, false).AddComponent<TouchIndicator>();
        // A single touch indicator entry, with both its tweens still.
        scene.TouchIndicator.TouchIndicatorList = new[]
        {
            new TouchIndicatorData { TweenScale = Still<TweenScale>(scene.TouchIndicator.gameObject), TweenAlpha = Still<TweenAlpha>(scene.TouchIndicator.gameObject) },
        };

        // The arrow is a root outside the UI that stays inactive through Activate. Player reads
        // its position tween's from and to to describe the hint.
        GameObject arrow = Obj("DirectionIndicator", null, false);
        arrow.AddComponent<SpriteRenderer>();
        scene.DirectionIndicator = arrow.AddComponent<DirectionIndicator>();
        scene.DirectionIndicator.DirectionSpriteTween = Still<TweenPosition>(arrow);
        // The arrow moves over 0.6 seconds and fades in from alpha 0 to 1.
        scene.DirectionIndicator.DirectionSpriteTween.duration = 0.6f;
        scene.DirectionIndicator.CurrentTweenAlpha = Still<TweenAlpha>(arrow);
        scene.DirectionIndicator.CurrentTweenAlpha.to = 1f;
        scene.DirectionIndicator.CurrentTweenAlpha.from = 0f;
        scene.InteractionController = Obj("InteractionController").AddComponent<InteractionController>();

        TutorialScreenController tutorial = Obj("Tutorial", ui).AddComponent<TutorialScreenController>();
        tutorial.CurrentTweeenHelper = Panel("TutorialPanel", tutorial.gameObject);
        tutorial.TouchIndicator = scene.TouchIndicator;
        tutorial.DirectionIndicator = scene.DirectionIndicator;
        // One TutorialScreenData per TutorialTexts entry, each holding one panel per text line,
        // with a label showing that line.
        tutorial.TutorialScreenDataList = new TutorialScreenData[TutorialTexts.Length];
        for (int level = 0; level < TutorialTexts.Length; level++)
        {
            var screens = new TweeenHelper[TutorialTexts[level].Length];
            for (int i = 0; i < screens.Length; i++)
            {
                screens[i] = Panel("Tutorial" + (level + 1) + "_" + (i + 1), tutorial.CurrentTweeenHelper.gameObject);
                Label("Text", screens[i].gameObject).text = TutorialTexts[level][i];
            }
            tutorial.TutorialScreenDataList[level] = new TutorialScreenData { TweeenHelperList = screens };
        }
        scene.TutorialScreenController = tutorial;

        CurrentLevel digits = Obj("CurrentLevel", ui).AddComponent<CurrentLevel>();
        // Two digit slots and ten digit sprites for showing the current level number.
        digits.DualDigit = Sprite2D("DualDigit", digits.gameObject);
        digits.SingleDigit = Sprite2D("SingleDigit", digits.gameObject);
        digits.DigitSprites = Digits(10);
    }
    #endregion

    #region Board
    /// <summary>
    /// The board's part of the game scene: TileController with LevelData, its layout, background,
    /// level list and the tile tweens, built and woken.
    /// </summary>
    public static TileController Board(CandyLevelData[] levels)
    {
        // Builds the board on its own and activates at once; this also wakes any other roots still
        // queued.
        TileController tiles = TileBoard(levels);
        Activate();
        return tiles;
    }

    static TileController TileBoard(CandyLevelData[] levels)
    {
        GameObject board = Obj("TileController");
        TileController tiles = board.AddComponent<TileController>();
        // LevelData sits on the same object as the TileController.
        board.AddComponent<LevelData>();
        // The tile prefab, with its collider and Animation, is built once and shared by every
        // board.
        tiles.SimpleTile = Asset(ref simpleTileAsset, () =>
        {
            GameObject tile = Prefab("SimpleTile");
            tile.AddComponent<BoxCollider2D>();
            tile.AddComponent<Animation>();
            return tile.AddComponent<SimpleTile>();
        });
        tiles.TileLayOut = Obj("TileLayOut").AddComponent<TileLayOut>();
        tiles.GameBGSetting = Obj("GameBG").AddComponent<GameBGSetting>();
        tiles.GameBGSetting.TopOverLay = Obj("TopOverLay", tiles.GameBGSetting.gameObject).transform;
        tiles.GameBGSetting.BottomOverLay = Obj("BottomOverLay", tiles.GameBGSetting.gameObject).transform;
        tiles.LevelDataController = Obj("LevelDataController").AddComponent<LevelDataController>();
        // The controller gets the whole level list, the same array cached in LevelAssets.
        tiles.LevelDataController.CandyLevelDataList = levels;

        TileTweenController tweens = Obj("TileTweenController").AddComponent<TileTweenController>();
        tweens.UserPlayTileTween = Asset(ref userTweenAsset, () => TileTweenPrefab("UserPlayTileTween"));
        tweens.TutorialPlayTileTween = Asset(ref tutorialTweenAsset, () => TileTweenPrefab("TutorialPlayTileTween"));
        return tiles;
    }

    static TileTween TileTweenPrefab(string name)
    {
        GameObject go = Prefab(name);
        // The tween object's renderer is switched off.
        go.AddComponent<SpriteRenderer>().enabled = false;
        TweenPosition move = Still<TweenPosition>(go);
        TileTween tileTween = go.AddComponent<TileTween>();
        // The finish callback names MovementComplete by string, so renaming that method on
        // TileTween breaks the callback without a compile error.
        move.onFinished.Add(new EventDelegate(tileTween, "MovementComplete"));
        return tileTween;
    }

    /// <summary>
    /// The one tile sprite set: a tile a unit wide, a sprite for each colour, and the link dot.
    /// </summary>
    public static TileSprite TileSpriteAsset()
    {
        // Built once. The link indicator is a prefab with its own sprite.
        return Asset(ref tileSpriteAsset, () =>
        {
            TileSprite sprite = Prefab("TileSprite").AddComponent<TileSprite>();
            sprite.TileWidthInUnit = 1f;
            sprite.IndicatorBreak = 4;
            sprite.IndicatorStartX = 0.15f;
            sprite.IndicatorDeltaX = 0.2f;
            sprite.IndicatorStartY = 0.15f;
            sprite.IndicatorDeltaY = 0.2f;
            sprite.LinkIndicator = Prefab("LinkIndicator");
            sprite.LinkIndicator.AddComponent<SpriteRenderer>().sprite = new Sprite("Link");
            // Every TileColour value, Blank and Block included, gets a sprite named after it.
            foreach (TileColour colour in Enum.GetValues(typeof(TileColour)))
            {
                sprite.TileColourSpriteList.Add(new TileColourSprite { TileColour = colour, TileSprite = new Sprite(colour.ToString()) });
            }
            return sprite;
        });
    }

    static CandyLevelData[] LoadLevelAssets()
    {
        // Levels are loaded when none are cached, or again when the first asset's TileSprite
        // compares equal to null; the fresh load gets the current sprite set.
        if (LevelAssets == null || LevelAssets[0].TileSprite == null)
        {
            LevelAssets = Levels.Load(TileSpriteAsset());
        }
        return LevelAssets;
    }
    #endregion

    #region Parts
    static MessageController Message(GameObject ui)
    {
        MessageController message = Obj("MessageController", ui).AddComponent<MessageController>();
        // The message panel fades in after 0.2 seconds over 0.3, slower to start than the 0.1
        // default.
        message.CurrentTweener = Panel("Message", message.gameObject, 0.2f, 0.3f);
        message.CurrentPanel = message.CurrentTweener.gameObject;
        message.ErrorLog = Label("ErrorLog", message.CurrentPanel);
        // The Ok button reports to the message controller, and its object is stored on it.
        message.Ok = Button("Ok", message.CurrentPanel, iScreen.Inventry, iButton.Ok, 0, message.ButtonClicked).gameObject;
        return message;
    }

    /// <summary>
    /// The unlock and solution popup: the option objects its code switches on hold their buttons.
    /// </summary>
    static InventryController Inventry(string name, GameObject ui)
    {
        InventryController inventry = Screen<InventryController>(name, ui, iScreen.Inventry);
        // Each option is an inactive child of the popup holding the given buttons, so a button
        // appears only when the controller switches its option on.
        Func<string, iButton[], GameObject> option = (optionName, buttons) =>
        {
            GameObject go = Obj(optionName, inventry.gameObject, false);
            foreach (iButton button in buttons)
            {
                Button(button.ToString(), go, iScreen.Inventry, button, 0, inventry.ButtonClicked);
            }
            return go;
        };
        // The eight upgrade options hold no buttons of their own; the shared Upgrade button below
        // covers them.
        inventry.Upgrade_Only = option("Upgrade_Only", new iButton[0]);
        inventry.Upgrade_FB = option("Upgrade_FB", new iButton[0]);
        inventry.Upgrade_Review = option("Upgrade_Review", new iButton[0]);
        inventry.Upgrade_Add = option("Upgrade_Add", new iButton[0]);
        inventry.Upgrade_FB_Review = option("Upgrade_FB_Review", new iButton[0]);
        inventry.Upgrade_FB_Add = option("Upgrade_FB_Add", new iButton[0]);
        inventry.Upgrade_Review_Add = option("Upgrade_Review_Add", new iButton[0]);
        inventry.Upgrade_FB_Review_Add = option("Upgrade_FB_Review_Add", new iButton[0]);
        inventry.Add_Only = option("Add_Only", new[] { iButton.SolutionAdd });
        inventry.Add_FB = option("Add_FB", new[] { iButton.SolutionAdd, iButton.FacebookLike });
        inventry.Add_Review = option("Add_Review", new[] { iButton.SolutionAdd, iButton.GameReview });
        inventry.Add_FB_Review = option("Add_FB_Review", new[] { iButton.SolutionAdd, iButton.FacebookLike, iButton.GameReview });
        inventry.FB_Only = option("FB_Only", new[] { iButton.FacebookLike });
        inventry.Review_Only = option("Review_Only", new[] { iButton.GameReview });
        inventry.Self_Claim = option("Self_Claim", new[] { iButton.UnLockSelf });
        Button("Upgrade", inventry.gameObject, iScreen.Inventry, iButton.Upgrade, 0, inventry.ButtonClicked);
        // Close ignores the ButtonInfo and calls ScreenDismissed directly.
        Button("Close", inventry.gameObject, iScreen.Inventry, iButton.Close, 0, info => inventry.ScreenDismissed());
        return inventry;
    }

    static TweeenHelper UpgradeInfo(GameObject ui, InventryCallBackController controller)
    {
        TweeenHelper panel = Panel("UpgradeInfo", ui);
        Label("Text", panel.gameObject).text = "Upgrade to open every level and every solution";
        // Ok and Cancel call the same method, which tells them apart by the CurrentButton in their
        // ButtonInfo.
        Button("Ok", panel.gameObject, iScreen.Inventry, iButton.Ok, 0, controller.UpgradeInfoMessageButtonClick);
        Button("Cancel", panel.gameObject, iScreen.Inventry, iButton.Cancel, 0, controller.UpgradeInfoMessageButtonClick);
        return panel;
    }

    /// <summary>
    /// The four level slots; each button's index is its slot, which LevelButton turns into the
    /// level it stands for.
    /// </summary>
    static LevelSelectionController LevelSlots(ScreenHelper screen)
    {
        LevelSelectionController slots = Obj("Levels", screen.gameObject).AddComponent<LevelSelectionController>();
        // The slot count comes from GameData.TotalUnLockLevelIndicator. The loop counts from 1, so
        // ButtonIndex and the name are 1-based: slot i is Level i and sits at array index i - 1.
        slots.LevelButtonList = new LevelButton[GameData.TotalUnLockLevelIndicator];
        for (int i = 1; i <= slots.LevelButtonList.Length; i++)
        {
            GameObject go = Button("Level" + i, slots.gameObject, screen.CurrentScreen, iButton.Level, i, screen.ButtonClicked).gameObject;
            // Each slot's tween scales it up to 1.1 when played.
            Still<TweenScale>(go).to = new Vector3(1.1f, 1.1f, 1f);
            LevelButton levelButton = go.AddComponent<LevelButton>();
            levelButton.LockedIcon = new Sprite("Locked");
            levelButton.UnLockedIcon = new Sprite("UnLocked");
            levelButton.DeadEndIcon = new Sprite("DeadEnd");
            levelButton.DigitSprites = Digits(10);
            LevelIndicator indicator = levelButton.CureentLevelIndicator;
            // Every slot starts out marked as locked, with its 1-based slot index.
            indicator.IsLockedButton = true;
            indicator.ButtonIndex = i;
            indicator.Icon = Sprite2D("Icon", go);
            indicator.DualDigit = Sprite2D("DualDigit", go);
            indicator.SingleDigit = Sprite2D("SingleDigit", go);
            GameObject bubble = Obj("Bubble", go);
            bubble.AddComponent<UI2DSprite>();
            bubble.AddComponent<UI2DSpriteAnimation>();
            indicator.BubbleAnimatior = bubble.AddComponent<BubbleAnimatior>();
            slots.LevelButtonList[i - 1] = levelButton;
        }
        return slots;
    }

    static GameObject TargetColour(GameObject go)
    {
        go.AddComponent<UI2DSprite>();
        var sprites = new List<Sprite>();
        foreach (TileColour colour in Enum.GetValues(typeof(TileColour)))
        {
            // Sprites follow the enum's order, so a colour's sprite is at its enum position; Blank
            // is shown by a sprite named White.
            sprites.Add(new Sprite(colour == TileColour.Blank ? "White" : colour.ToString()));
        }
        go.AddComponent<TargetColourSetUp>().TargetSet = sprites.ToArray();
        return go;
    }
    #endregion

    #region Helpers
    /// <summary>
    /// A scene object; a root waits inactive until the scene is built, as the engine wakes a scene
    /// only once every field is set.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        // A root is created inactive and queued with its wanted state. A child gets its state at
        // once, since an inactive root already keeps its children from waking.
        var go = new GameObject(name);
        if (parent == null)
        {
            go.SetActive(false);
            roots.Add(new KeyValuePair<GameObject, bool>(go, active));
        }
        else
        {
            go.transform.parent = parent.transform;
            go.SetActive(active);
        }
        return go;
    }

    static void Activate()
    {
        foreach (KeyValuePair<GameObject, bool> root in roots)
        {
            // Each root gets the state recorded in Obj, then the list is cleared so the next build
            // starts empty.
            root.Key.SetActive(root.Value);
        }
        roots.Clear();
    }

    static GameObject Prefab(string name)
    {
        return Engine.Prefab(new GameObject(name));
    }

    /// <summary>
    /// Assets outlive scenes; one is made again only after the engine has restarted.
    /// </summary>
    static T Asset<T>(ref T asset, Func<T> make) where T : UnityEngine.Object
    {
        // UnityEngine.Object's equality makes a destroyed asset compare equal to null, so it is
        // made again on the next call.
        if (asset == null)
        {
            asset = make();
        }
        return asset;
    }

    static TweeenHelper Panel(string name, GameObject parent, float delay = 0.1f, float duration = 0.3f)
    {
        // Panels start inactive and fade in from alpha 0, waiting ForwardDelay seconds and lasting
        // ForwardDuration seconds.
        GameObject go = Obj(name, parent, false);
        go.AddComponent<UIPanel>();
        Still<TweenAlpha>(go).from = 0f;
        TweeenHelper helper = go.AddComponent<TweeenHelper>();
        helper.ForwardDelay = delay;
        helper.ForwardDuration = duration;
        return helper;
    }

    static T Screen<T>(string name, GameObject parent, iScreen screen) where T : ScreenHelper
    {
        TweeenHelper panel = Panel(name, parent);
        T helper = panel.gameObject.AddComponent<T>();
        // The controller sits on the panel object and keeps its tween helper and the screen id it
        // stands for.
        helper.CurrentTweenHelper = panel;
        helper.CurrentScreen = screen;
        return helper;
    }

    static UIButton Button(string name, GameObject parent, iScreen screen, iButton button, int index, Action<ButtonInfo> click)
    {
        GameObject go = Obj(name, parent);
        UIButton uiButton = go.AddComponent<UIButton>();
        ButtonHelper helper = go.AddComponent<ButtonHelper>();
        helper.CurrentScreen = screen;
        helper.CurrentButton = button;
        helper.ButtonIndex = index;
        if (click != null)
        {
            // The closure reads helper.ButtonInfo at click time, so changes made to the helper
            // after building are seen. With a null click the button gets no handler at all.
            uiButton.onClick.Add(new EventDelegate(() => click(helper.ButtonInfo)));
        }
        return uiButton;
    }

    /// <summary>
    /// A tween that waits, disabled, until the game plays it.
    /// </summary>
    static T Still<T>(GameObject go) where T : UITweener
    {
        T tween = go.AddComponent<T>();
        // Disabled at once, so the tween does not run on its own when its object wakes.
        tween.enabled = false;
        return tween;
    }

    static UILabel Label(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<UILabel>();
    }

    static UI2DSprite Sprite2D(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<UI2DSprite>();
    }

    static Sprite[] Digits(int count)
    {
        var digits = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            // Index equals the digit shown; any index from 10 up is named "Unlimited".
            digits[i] = new Sprite(i < 10 ? i.ToString() : "Unlimited");
        }
        return digits;
    }
    #endregion
}

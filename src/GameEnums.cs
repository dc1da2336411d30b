public enum SwipeDirection
{
    SwipeRight,
    SwipeLeft,
    SwipeTop,
    SwipeBottom,
}

public enum GamePlayMode
{
    DefaultMode,
    CountMode,
    TimerMode,
    AutoPlay,
    TutorialPlay,
}

public enum DifficultyMode
{
    Easy,
    Medium,
    Hard,
}

public enum LevelCompleteScenario
{
    LevelSuccess,
    LevelSucessWithAutoPlay,
    LevelFailedCounterComplete,
    LevelFailedMovementStuck,
    LevelFailedColorMismatch,
    LevelFailedTimmerComplete,
}

/// <summary>
/// Every message MessageController shows and the ad, share and purchase helpers report.
/// </summary>
public enum InGameMessage
{
    Loading,
    ThankYou,
    EnjoyTheGame,
    LockedLevel,
    DeadEnd,
    RestoreFailed,
    NothingToRestore,
    PurchaseFailed,
    PurchaseCanceled,
    PurchaseSuccessfully,
    InAppRestructed,
    BillingNotSupported,
    NoInternetConnection,
    ItunesNotConnected,
    PlayStoreNotConnected,
    AlreadyPurchased,
    AddSuccess,
    AddFailer,
    FBLoginError,
    FBLoginCanceled,
    FBPostError,
    FBPostCanceled,
    FBPostSuccess,
    GameReviewSuccess,
    MessageDismissed,
    TestUnlockAddSuccess,
    TestSolutionAddSuccess,
    TestFaceBookSuccess,
    TestUpgradeGameSuccess,
}

public enum InGameMessageButton
{
    None,
    Ok,
}

/// <summary>
/// Stored in PlayerPrefs under its name; Default stands for the solutions the player already has.
/// </summary>
public enum InventryType
{
    Default,
    FBLike,
    GameReview,
    Advertisment,
    Upgrade,
    SelfUnLock,
}

public enum DataBool
{
    False = 0,
    True = 1,
}

/// <summary>
/// What the open inventory or ad is for, so its result unlocks a level or adds solutions.
/// </summary>
public enum InventryCallType
{
    UnLockLevel,
    LevelSolution,
}

/// <summary>
/// Screen type.
/// </summary>
public enum ScreenType
{
    /// <summary>
    /// ScreenManager treats None as a no-op.
    /// </summary>
    None,
    GameScreen,
    MenuScreen,
    CoinScreen,
    CorrectScreen,
    GameCompleteScreen,
    PurchaseSuccessScreen,
    PurchaseFailScreen,
    RewardScreen
}

/// <summary>
/// Tween type.
/// </summary>
public enum TweenType
{
    /// <summary>
    /// WrongAnswer has no per-frame behaviour; it is driven only through TweenUI.WrongAnswer.
    /// </summary>
    None,
    AlphaPingPong,
    WrongAnswer,
    Rotate,
    ScalePingPong,
    Shake
}

/// <summary>
/// Screen animation.
/// </summary>
public enum ScreenAnimation
{
    None,
    EaseInOut,
    ScaleInOut
}

/// <summary>
/// Game action type.
/// </summary>
public enum GameActionType
{
    /// <summary>
    /// GameScreen raises the first three values through SendMessageToGameManager.
    /// </summary>
    SHOW_ANSWER_BY_COINS,
    SHOW_ANSWER_BY_ADS,
    SHOW_HINT_BY_COINS,
    FREE_COINS,
    DOUBLE_COINS
}

public enum VideoAdType
{
    None,
    FreeCoin,
    DoubleCoin,
    ShowAnswer
}

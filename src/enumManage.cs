/// <summary>
/// Enumerations for object kind, four directions and game flow states.
/// </summary>
public enum Type
{
    Shot,
    Throw,
    Other
}

public enum direCtion
{
    Left,
    Right,
    Up,
    Down
}

public enum gameStatus
{
    Start,
    Run,
    ReLive,
    WatchAD,
    Over,
    OvertoShop,
    StarttoShop,
    Shop
}

/// <summary>
/// Game-wide enums for game flow, player animations, player power-up states and swipe directions,
/// each numbered explicitly from zero.
/// </summary>
public enum GameState
{
    GameReady=0,
    GameRunning=1,
    GamePaused=2,
    GameOver=3,
    
}
public enum PlayerAnimations
{
    Run=0,
    Roll=1,
    Jump=2,
    Hit=3,
    DeadOne=4,
    DeadTwo=5,
    LeftStep=6,
    RightStep=7,
    /// <summary>
    /// None comes after the eight animation values.
    /// </summary>
    None=8,
}
public enum PlayerState
{
    Ordinary=0,
    Magnetron=1,
    Invincible=2,
    Sprinter=3,
    CoinDoubler=4,
    DoubleScorer=5,
}
public enum SwipeDirection
{
    RIGHT=0,
    LEFT=1,
    UP=2,
    DOWN=3,
    NO_SWIPE=4,
}

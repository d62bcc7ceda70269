public enum GameModeLc
{
    One,
    Two,
    Timer,
    No
}

public enum GameTypeLc
{
    Car,
    Moto
}

/// <summary>
/// Values 0 and 1 are the two views ChangeCamera cycles through.
/// </summary>
public enum CameraCarLc
{
    Inside,
    Back
}

public enum ControlLc
{
    Gyro,
    Button,
    SteeringWheel
}

/// <summary>
/// 面板状态：每个面板一个值
/// </summary>
public enum GameState
{
    PLAY_PANEL,
    OVER_PANEL,
    PAUSE_PANEL
}

public enum GameStateLc
{
    MENU,
    EXIT,
    PAUSE,
    GAMEPLAY,
    GAMEOVER
}

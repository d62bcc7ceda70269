/// <summary>
/// 游戏设置：模式、音量、相机、操控方式
/// </summary>
public class GamesLc
{
    public GameModeLc gameMode = GameModeLc.One;
    public float Volume = 1;
    public CameraCarLc CameraCar = CameraCarLc.Back;
    public ControlLc Control = ControlLc.Button;
    public float Sensitivity = 1;
    /// <summary>
    /// Seconds on the clock when a Timer run starts.
    /// </summary>
    public float gameModeTimerRunTime = 60;
}

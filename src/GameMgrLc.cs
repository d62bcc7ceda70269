public class GameMgrLc
{
    private static GameMgrLc instance = null;

    public static GameMgrLc Instance()
    {
        if (instance == null)
        {
            instance = new GameMgrLc();
        }
        return instance;
    }

    public GamesLc game = new GamesLc();

    /// <summary>
    /// The state of the panel shown last.
    /// </summary>
    public static GameState GameState = GameState.PLAY_PANEL;

    public static GameTypeLc gameType = GameTypeLc.Moto;
}

/// <summary>
/// The play scene's context, made before the play managers start: it hands the game's
/// GameInterface (a GameImp) to the ad layer, which readies Ads.ads.
/// </summary>
public class GameContextLc
{
    private static GameContextLc instance = null;

    public static GameContextLc Instance()
    {
        if (instance == null)
        {
            instance = new GameContextLc();
        }
        return instance;
    }

    private GameContextLc()
    {
        GameImp imp = new GameImp();
        imp.SetInterface(imp);
    }
}

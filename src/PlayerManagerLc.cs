using PreviewLabs;

public class PlayerManagerLc
{
    private static PlayerManagerLc instance = null;

    public static PlayerManagerLc Instance()
    {
        if (instance == null)
        {
            instance = new PlayerManagerLc();
        }
        return instance;
    }

    public PlayerLc player = new PlayerLc();
}

/// <summary>
/// 玩家的标记，保存在 PlayerPrefs
/// </summary>
public class PlayerLc
{
    public bool IsPlayed
    {
        get { return PlayerPrefs.GetBool("IsPlayed", false); }
        set { PlayerPrefs.SetBool("IsPlayed", value); }
    }

    public bool IsVipClub
    {
        get { return PlayerPrefs.GetBool("IsVipClub", false); }
        set { PlayerPrefs.SetBool("IsVipClub", value); }
    }

    public bool IsGetedSuperGift
    {
        get { return PlayerPrefs.GetBool("IsGetedSuperGift", false); }
        set { PlayerPrefs.SetBool("IsGetedSuperGift", value); }
    }
}

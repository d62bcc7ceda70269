using System;

/// <summary>
/// What the ad and billing layer calls back into the game with (GameImp fills it).
/// </summary>
public abstract class GameInterface
{
    public static GameInterface gameInterface;
    public static Action rewardAction;
    public static Action payAction;

    /// <summary>
    /// Hands the game's interface to the ad layer and readies Ads.ads, which answers to it.
    /// </summary>
    public void SetInterface(GameInterface gi)
    {
        gameInterface = gi;
        Ads.ads = new Ads();
    }

    public abstract void Reward(string rewardItem);

    public abstract void Payed(string payItem);

    public abstract void Pay(string payItem);

    public abstract void Owned(string ownedItem);
}

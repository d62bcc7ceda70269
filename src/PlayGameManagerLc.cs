/*
 * Resets and starts a play round. Init recreates the AI, player and add-time managers, discarding
 * any earlier instances. StartGame marks the round started, sets time scale to 1 and hands off to
 * the scene's GameUpdateLc, whose Awake must already have run.
 */
using UnityEngine;

public class PlayGameManagerLc
{
    public static bool isGameStarted = false;

    private static PlayGameManagerLc instance = null;

    public static PlayGameManagerLc Instance()
    {
        if (instance == null)
        {
            instance = new PlayGameManagerLc();
        }
        return instance;
    }

    public void Init()
    {
        // AI traffic is set up before the player car and the add-time manager.
        AiCarsInPlayLc.NewInstance().Init();
        PlayerCarsInPlayLc.NewInstance().Init(false);
        AddTimeInPlayLc.NewInstance().Init();
    }

    public void StartGame()
    {
        isGameStarted = true;
        Time.timeScale = 1;
        GameUpdateLc.Instance.StartGame();
    }
}

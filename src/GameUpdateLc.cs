/*
 * Scene host for a play round. Its Awake resets the in-play managers through PlayGameManagerLc.
 * StartGame then runs the spawning and movement coroutines on this MonoBehaviour, because those
 * managers are plain classes that cannot run coroutines themselves.
 */
using UnityEngine;

public class GameUpdateLc : MonoBehaviour
{
    public static GameUpdateLc Instance;

    private PlayGameManagerLc playGameManager;
    
    void Awake()
    {
        // Set before anything else, since PlayGameManagerLc.StartGame reaches this object through
        // the static field.
        Instance = this;

        GameContextLc.Instance();
        playGameManager = PlayGameManagerLc.Instance();

        playGameManager.Init();
    }

    void Start()
    {
        
    }

    public void StartGame()
    {
        if (!PlayerManagerLc.Instance().player.IsPlayed)
        {
            PlayerManagerLc.Instance().player.IsPlayed = true;
        }

        StartCoroutine(AiCarsInPlayLc.Instance().SpawnAiCars());
        StartCoroutine(AiCarsInPlayLc.Instance().CheckCanMove());
        if (GameMgrLc.Instance().game.gameMode == GameModeLc.Timer)
        {
            // Add-time pickups are spawned only in timer mode.
            StartCoroutine(AddTimeInPlayLc.Instance().SpawnAddTimes());
        }
    }
    
}

/*
 * Checks every frame whether the current run has ended and switches from the play panel to the
 * matching over panel. The mode is read once in Start, so a mode change later in the round is not
 * picked up.
 */
using UnityEngine;

public class GameOverLc : MonoBehaviour
{
    private GameModeLc gameMode;
    private CarControllerLineLc playerCar;

    void Start()
    {
        gameMode = GameMgrLc.Instance().game.gameMode;
        playerCar = PlayerCarsInPlayLc.Instance().playerCar;
    }

    void Update()
    {
        switch (gameMode)
        {
            case GameModeLc.One:
            case GameModeLc.Two:
                // In modes One and Two only a destroyed car ends the run. The PLAY_PANEL check
                // limits this to while the play panel state is active.
                if (playerCar.isDestroyed && GameMgrLc.GameState == GameState.PLAY_PANEL)
                {
                    BasePanel<PlayPanel>.Instance.HidePanel();
                    BasePanel<OverPanel>.Instance.ShowBrokenPanel();
                }
                break;
            case GameModeLc.Timer:
                if (GameMgrLc.GameState == GameState.PLAY_PANEL)
                {
                    // The timeout is tested before destruction, so a car that is destroyed as time
                    // hits zero gets the continue panel rather than the broken panel.
                    if (playerCar.gameModeTimerRunTime <= 0)
                    {
                        // Only the timeout path disables the car before swapping panels.
                        playerCar.DisableCar();
                        BasePanel<PlayPanel>.Instance.HidePanel();
                        BasePanel<OverPanel>.Instance.ShowContinuePanel();
                    }
                    else if (playerCar.isDestroyed)
                    {
                        BasePanel<PlayPanel>.Instance.HidePanel();
                        BasePanel<OverPanel>.Instance.ShowBrokenPanel();
                    }
                }
                break;
            case GameModeLc.No:
                break;
            default:
                break;
        }
    }

}

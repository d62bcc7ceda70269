/*
 * Drives the start-up animation scene. It rebuilds an auto-driving player car and the AI traffic,
 * then sets time scale back to 1 once the player car reports that its camera move is complete.
 */
using UnityEngine;

public class GameUpdateUiAnimLc : MonoBehaviour
{
    private CarControllerLineLc playerCar;
    private bool isCompleteMoveCamera;
    
    void Awake()
    {
        // Passing true keeps the scene's player spawn x and makes the car drive itself.
        PlayerCarsInPlayLc.NewInstance().Init(true);
        AiCarsInPlayLc.NewInstance().Init();
        StartCoroutine(AiCarsInPlayLc.Instance().SpawnAiCarsForStartUpAnim());
        StartCoroutine(AiCarsInPlayLc.Instance().CheckCanMove());

        playerCar = PlayerCarsInPlayLc.Instance().playerCar;
    }

    void Update()
    {
        // The local flag latches the change, so the time scale is written only once.
        if (!isCompleteMoveCamera && playerCar.isCompleteMoveCamera)
        {
            Time.timeScale = 1f;
            isCompleteMoveCamera = true;
        }
    }
}

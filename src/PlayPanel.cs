/*
 * Runs the in-game HUD. Start takes the player car, attaches HoldBtnLc to the five held buttons,
 * shows the Time text only in Timer mode, shows the panel and starts the run. Update copies speed,
 * score, distance and remaining time from the car every frame. Held buttons feed the car's inputs
 * through OnBtnHold, while clicks pause, change the camera or sound the horn. ShowScore pops up a
 * side score for one second, and the AddTime pair shows or hides the time icon along with the
 * ticking sound.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 游戏界面：开始游戏，显示速度、分数、距离和剩余时间，按钮控制车辆
/// Buttons are named after ViewEvent members. Throttle, Brake, Full, Left and Right act while held.
/// </summary>
public class PlayPanel : BasePanel<PlayPanel>
{
    /// <summary>
    /// 首次游戏的提示
    /// </summary>
    public GameObject fristTs;
    private CarControllerLineLc playerCar;

    public PlayPanel()
    {
        gameState = GameState.PLAY_PANEL;
    }

    void Start()
    {
        // Every later method uses this reference, so the player car must exist by the time Start
        // runs.
        playerCar = PlayerCarsInPlayLc.Instance().playerCar;
        foreach (string name in new string[] { "Throttle", "Brake", "Full", "Left", "Right" })
        {
            BtnDict[name].gameObject.AddComponent<HoldBtnLc>().onHold = OnBtnHold;
        }
        TxtDict["Time"].gameObject.SetActive(GameMgrLc.Instance().game.gameMode == GameModeLc.Timer);

        // IsPlayed is read before ShowPanel and StartGame run, so the tip decision uses the value
        // from before this run.
        bool isFirst = !PlayerManagerLc.Instance().player.IsPlayed;
        ShowPanel();
        PlayGameManagerLc.Instance().StartGame();
        if (isFirst)
        {
            fristTs.SetActive(true);
        }
    }

    void Update()
    {
        // The int cast truncates, so a speed of 87.9 shows as 87.
        TxtDict["Speed"].text = ((int)playerCar.speed).ToString();
        TxtDict["Score"].text = ((int)playerCar.score).ToString();
        TxtDict["Distance"].text = ((int)playerCar.Distance).ToString();
        // Remaining time rounds up, so 12.1 seconds shows as 13; the text is updated even while it
        // is hidden.
        TxtDict["Time"].text = Mathf.CeilToInt(playerCar.gameModeTimerRunTime).ToString();
    }

    protected override void OnBtnClick(GameObject obj)
    {
        base.OnBtnClick(obj);
        // Any button whose name is not a ViewEvent member makes Enum.Parse throw; held buttons
        // parse fine and match no case here.
        switch ((ViewEvent)Enum.Parse(typeof(ViewEvent), obj.name))
        {
            case ViewEvent.Pause:
                BasePanel<PauseViewPresenter>.Instance.Pause();
                break;
            case ViewEvent.CameraChange:
                playerCar.ChangeCamera();
                break;
            case ViewEvent.Horn:
                playerCar.GetComponent<CarControllerLineAudioLc>().PlayCarHorn0ClipAudio();
                break;
        }
    }

    /// <summary>
    /// value is 1 while the button is held and 0 once it is let go.
    /// </summary>
    void OnBtnHold(GameObject obj, float value)
    {
        switch ((ViewEvent)Enum.Parse(typeof(ViewEvent), obj.name))
        {
            case ViewEvent.Throttle:
                playerCar.gasInput = value;
                break;
            case ViewEvent.Brake:
                playerCar.brakeInput = value;
                break;
            case ViewEvent.Full:
                playerCar.fuelInput = value;
                break;
            case ViewEvent.Left:
                // Left sends the negated value, giving -1 while held and 0 on release; Right sends
                // the value unchanged.
                playerCar.SteerBtnInput = -value;
                break;
            case ViewEvent.Right:
                playerCar.SteerBtnInput = value;
                break;
        }
    }

    public void ShowLeftScore(int score)
    {
        StartCoroutine(ShowScore(TxtDict["LeftScore"], score));
    }

    public void ShowRightScore(int score)
    {
        StartCoroutine(ShowScore(TxtDict["RightScore"], score));
    }

    IEnumerator ShowScore(Text text, int score)
    {
        text.text = "+" + score;
        text.gameObject.SetActive(true);
        // WaitForSeconds uses scaled time, so a pop-up stays on while the game is paused; a second
        // pop-up within the second is hidden by the first one's timer.
        yield return new WaitForSeconds(1f);
        text.gameObject.SetActive(false);
    }

    /// <summary>
    /// Timer mode: the clock ticks while the time pickup adds time.
    /// </summary>
    public void ShowAddTime()
    {
        ImgDict["AddTime"].gameObject.SetActive(true);
        AudioManagerInPlayLc.Instance.PlayLockTickingAudio();
    }

    public void HideAddTime()
    {
        ImgDict["AddTime"].gameObject.SetActive(false);
        AudioManagerInPlayLc.Instance.StopLockTickingAudio();
    }
}

/// <summary>
/// Tells its panel when its button is pressed (1) and let go (0).
/// </summary>
public class HoldBtnLc : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Action<GameObject, float> onHold;

    public void OnPointerDown(PointerEventData eventData)
    {
        onHold(gameObject, 1);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        onHold(gameObject, 0);
    }
}

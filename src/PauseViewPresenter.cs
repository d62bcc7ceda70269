/*
 * Pause sets Time.timeScale to 0 and swaps the play panel for this one. The Resume button first
 * plays the PauseAniLc countdown, which runs on real time; only then does Resume restore a time
 * scale of 1 and the play panel.
 */
using UnityEngine;

/// <summary>
/// 暂停界面：暂停游戏时间；Resume 先播放倒计时（pauseAni）再继续
/// </summary>
public class PauseViewPresenter : BasePanel<PauseViewPresenter>
{
    public PauseAniLc pauseAni;

    public PauseViewPresenter()
    {
        gameState = GameState.PAUSE_PANEL;
    }

    public void Pause()
    {
        Time.timeScale = 0;
        BasePanel<PlayPanel>.Instance.HidePanel();
        ShowPanel();
    }

    public void Resume()
    {
        Time.timeScale = 1;
        HidePanel();
        BasePanel<PlayPanel>.Instance.ShowPanel();
    }

    protected override void OnBtnClick(GameObject obj)
    {
        base.OnBtnClick(obj);
        if (obj.name == ViewEvent.Resume.ToString())
        {
            pauseAni.Show(Resume);
        }
    }
}

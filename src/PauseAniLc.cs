using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The countdown before a paused run goes on. It runs on real time, as game time is stopped.
/// </summary>
public class PauseAniLc : MonoBehaviour
{
    public Text countText;
    public float seconds = 3;

    public void Show(Action onComplete)
    {
        gameObject.SetActive(true);
        DOTween.To(() => seconds, x => countText.text = Mathf.CeilToInt(x).ToString(), 0f, seconds).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
            onComplete();
        });
    }
}

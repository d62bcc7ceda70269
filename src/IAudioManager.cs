/*
 * Abstract base for button-click sounds, reached through its static Instance.
 */
using UnityEngine;

/// <summary>
/// 音效管理的基类：面板按钮的点击音效
/// </summary>
public abstract class IAudioManager : MonoBehaviour
{
    public static IAudioManager Instance;

    public abstract void OnBtnClick(GameObject obj);
}

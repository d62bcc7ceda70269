/*
 * Defines one enumeration whose forty-two members take implicit integer values from zero in
 * declaration order, so Sign is 0 and Horn is 41.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public enum ViewEvent
{
    /// <summary>
    /// Inserting or reordering members shifts every later value, changing what any stored integer
    /// form maps back to.
    /// </summary>
    Sign,
    MoreGame,
    Game3,
    Back,
    Next,
    LoadScene,
    Exit,
    Rate,
    Share,
    Rank,
    Level,
    Achievement,
    Set,
    FreeCoins,
    Game1,
    Game2,
    PreCar,
    NextCar,
    BuyCar,
    ShowColor,
    ChangeColor,
    ColorRest,
    ApplyColor,
    Upgrade,
    Bonus,
    Sound,
    Mirrors,
    CameraChange,
    ControlChange,
    Locked,
    SelectedMap,
    SelectedType,
    Resume,
    Restart,
    Menu,
    Left,
    Right,
    Brake,
    Throttle,
    Pause,
    Full,
    Horn
}

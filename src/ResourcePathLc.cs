/*
 * Collects asset path strings, without file extensions, for engine and effect sounds, UI sounds
 * and prefabs, all as compile-time constants.
 */
using UnityEngine;

/// <summary>
/// 文件路径总类
/// </summary>
public class ResourcePathLc
{
    /// <summary>
    /// 普通音乐
    /// </summary>
    public const string Bugatti_Veyron_Clip = "Audio/Engine/BugattiVeyron";
    /// <summary>
    /// Const values are copied into every use site, so a renamed asset needs its matching string
    /// changed here.
    /// </summary>
    public const string Gear_Shift_Clip = "Audio/GearShift";
    public const string Moca_Clip = "Audio/Moca";
    public const string NearMiss_Clip = "Audio/NearMiss";
    public const string Brake_Clip = "Audio/Skid";
    public const string Crash_Clip = "Audio/Crash";
    public const string FuelSpeedUp_Clip = "Audio/FuelSpeedUp";
    public const string CarHorn0_Clip = "Audio/CarHorn0";
    public const string CarHorn1_Clip = "Audio/CarHorn1";
    /// <summary>
    /// UI交互音乐
    /// </summary>
    public const string Bg_Clip = "Audio/UI/BGM0";
    public const string Btn_Clip = "Audio/UI/ButtonClick";
    public const string ClockTicking_Clip = "Audio/UI/ClockTicking";
    /// <summary>
    /// 预制体
    /// </summary>
    public const string AiCar_Pref = "AiCars/CarAI";
    public const string PlayerCar_Pref = "Cars/CarOK";
    public const string PlayerMoto_Pref = "Motos/Moto";
    public const string AddTime_Pref = "Props/AddTime";
}

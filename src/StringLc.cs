/*
 * Holds the player-facing English texts. Some are plain messages; others are templates whose
 * numbered placeholders are filled by string formatting, many of them wrapping the value in
 * rich-text color tags.
 */
using UnityEngine;

public class StringLc
{
    /// <summary>
    /// These are static but neither const nor readonly, so any code can reassign them at runtime.
    /// </summary>
    public static string NotEnoughCoins = "Not Enough Coins.";
    public static string NotEnoughDiamond = "Not Enough diamond.";
    /// <summary>
    /// Example: formatting with the value "Red" gives "Success Unlock Red Car."
    /// </summary>
    public static string SuccessUnlockNewCar = "Success Unlock {0} Car.";
    public static string SuccessUnlockNewColor = "Success Unlock New Color.";
    public static string SuccessUpgrade = "Success Upgrade.";
    public static string LimitedTime = "Limited Time";
    public static string RacingMode = "Racing Mode:";
    /// <summary>
    /// Color tags render only in a Text with rich text enabled; otherwise the tags show literally.
    /// </summary>
    public static string DriftDistanceThisTime = "Drift Distance : <color=#0900FFFF>{0}</color>";
    public static string SafeDriftCount = "Safe Drift Count <color=#0900FFFF>x {0}</color>";
    public static string PerfectNitroCount = "Perfect Nitro Count <color=#0900FFFF>x {0}</color> ";
    public static string BreakCount = "Break Count <color=#0900FFFF>x {0}</color>";
    /// <summary>
    /// Only the number goes into the placeholder; the seconds suffix is fixed text.
    /// </summary>
    public static string FlyTime = "Fly Time : <color=#0900FFFF>{0}s</color>";
    public static string Day7AllGot = "All Day 7 Gifts Collected.";
    public static string CanGetDay7 = "Can Collect Day {0}";
    public static string FirstPassReward = "First Pass";
    public static string StarsReward = "Stars";
    public static string NewRecordReward = "New Record";
    public static string SafeDriveReward = "Safe Drive";
    public static string PerfectNitroReward = "Perfect N20";
    public static string BreakReward = "Break";
    public static string KnockDownReward = "Knock Down";
    public static string FlyTimeReward = "Fly Time";
    public static string SkillLevelExamFor = "SKILL LEVEL EXAM FOR <color=#FFFF00FF>{0}</color>";
    public static string ForRassingTheExam = "<color=#FFFF00FF>{0}</color> for Passing the Exam";
    /// <summary>
    /// Takes three arguments in order: a highlighted cost, a plain currency word such as Coins or
    /// Diamonds below, and a highlighted value.
    /// </summary>
    public static string CostForChapterExam = "Cost <color=#FFFF00FF>{0}</color> {1} for <color=#FFFF00FF>{2}</color> Exam";
    public static string UnlockChapter = "Unlock {0} <color=#FFFF00FF>{1}</color>";
    public static string SuperN20Upto = "Super N20 upto <color=#FFFF00FF>+{0}</color> km/h";
    public static string Coins = "coins";
    public static string Diamonds = "Diamonds";
    public static string DestroyAiCar = "Destroy {0} Car";
    public static string CarSelection = "Car Selection";
    public static string MapSelection = "Map Selection";
    public static string ModeSelection = "Mode Selection";
    public static string MaxLevel = "Max Level!";
    public static string SuccessUnlockNewMap = "Success Unlock New Map.";
    public static string WatchAnAdComplete = "Watch an Ad Complete.";
    /// <summary>
    /// Matches the last segment of ResourcePathLc.Bg_Clip, so renaming one means changing both.
    /// </summary>
    public static string MusicClipName = "BGM0";
    public static string PlayOnce = "Get Play {0} Moto Once";
    public static string BuyCar = "Buy {0} Moto";
}

/*
 * Tag name strings; each works only if the same tag exists in the project's tag list.
 */
using UnityEngine;

public class TagLc
{
    public const string Player = "Player";
    public const string AI = "AI";
    public const string Wall = "Wall";
    public const string AddTime = "AddTime";
    public const string Police = "Police";
    public const string HideAddTime = "HideAddTime";
}

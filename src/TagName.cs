/*
 * Tag names as string constants: Unity's built-in tags plus three game tags. The game tags must
 * also exist in the project's tag list, because tag lookups throw on unknown tags.
 */
using UnityEngine;

public static class TagName
{
    public const string Untagged = "Untagged";
    public const string Respawn = "Respawn";
    public const string Finish = "Finish";
    public const string EditorOnly = "EditorOnly";
    public const string MainCamera = "MainCamera";
    public const string Player = "Player";
    public const string GameController = "GameController";

    // オリジナル
    public const string CircleSimple = "CircleSimple";
    public const string CircleDirection = "CircleDirection";
    public const string Cell = "Cell";
}

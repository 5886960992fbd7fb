using UnityEngine;

/// <summary>
/// What a trap does when it fires. Unity saves these as integers; reordering changes saved traps.
/// </summary>
public enum TrapTypes
{
    None,
    Falling,
    InvisibleBox,
    MoveTo,
}

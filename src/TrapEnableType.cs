using UnityEngine;

/// <summary>
/// What fires a trap by itself. None is for a trap that a Switch on the same object fires.
/// </summary>
public enum TrapEnableType
{
    None,
    Collision,
    Trigger,
}

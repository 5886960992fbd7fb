/*
 * Names the kinds of buttons; None is the default zero value.
 */
using UnityEngine;

public enum ButtonTypes
{
    None,
    Start,
    Pause,
    Quit,
    Reload,
    Ads,
    Leaderboard,
    Achievement,
    MoreOption,
    OtherGames,
    HideAlert,
}

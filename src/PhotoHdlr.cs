using UnityEngine;

/// <summary>
/// Called with a Facebook id and its photo once PhotoSet has it.
/// </summary>
public delegate void PhotoHdlr(string fbId, Sprite photo);

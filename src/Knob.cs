using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The marker shown by a player who makes the user an offer or a challenge (knobCanvas).
/// </summary>
public class Knob : MonoBehaviour
{
    public Image knobImage;
}

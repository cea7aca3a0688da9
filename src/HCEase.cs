/// <summary>
/// Maps the fraction of a tween's time gone (0 to 1) to the fraction of the way travelled.
/// </summary>
public delegate float HCEase(float t);

/// <summary>
/// Tells whether an emotor may be chosen.
/// </summary>
public delegate bool EmotorFilterDelegate(Emotor e);

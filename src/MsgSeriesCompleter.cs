/// <summary>
/// Runs when the last page of an interstitial series is continued.
/// </summary>
public delegate void MsgSeriesCompleter();

/// <summary>
/// A step's callback, run by HCActionDelegate.
/// </summary>
public delegate void ActionDelegate();

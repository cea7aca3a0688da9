/// <summary>
/// Runs once a server call has succeeded, when the reply itself is not needed (Success.doDelegate).
/// </summary>
public delegate void AfterSuccess();

/// <summary>
/// Runs after a message form is okayed (or after a step that a message waits on).
/// </summary>
public delegate void AfterMsg();

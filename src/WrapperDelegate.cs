/// <summary>
/// Builds the runner tree that an HCActionWrapper runs.
/// </summary>
public delegate HCRunnable WrapperDelegate();

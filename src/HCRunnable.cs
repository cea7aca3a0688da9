/// <summary>
/// A step of an animation tree. The executor ticks it once a frame until Tick returns true.
/// </summary>
public interface HCRunnable
{
    string Name();

    /// <summary>
    /// A best estimate of the seconds the step takes at the current play speed.
    /// </summary>
    float TimeNeeded();

    /// <summary>
    /// Advances one frame; returns true when the step has finished (or given up).
    /// </summary>
    bool Tick();

    bool Finished();
};

using UnityEngine;
using TMPro;

/// <summary>
/// Counts a number up (or down) from one value to another over a duration, shown between a prefix
/// and a suffix.
/// </summary>
public class CounterDisplay : MonoBehaviour
{
    public TextMeshProUGUI counterText;
    protected string prefix;
    protected string suffix;
    protected float duration;
    protected float elapsed;
    protected int from;
    protected int to;

    public bool isDone { get; protected set; }

    public void Reset(string prefix, string suffix, HCDuration duration, int from, int to)
    {
        this.prefix = prefix;
        this.suffix = suffix;
        this.duration = duration.TimeNeeded();
        this.from = from;
        this.to = to;
        elapsed = 0;
        isDone = false;
        ShowValue(from);
    }

    void Update()
    {
        if (isDone) return;
        elapsed += Time.deltaTime;
        float done = duration > 0 ? Mathf.Min(1f, elapsed / duration) : 1f;
        ShowValue(Mathf.RoundToInt(from + (to - from) * done));
        if (done >= 1f) isDone = true;
    }

    protected void ShowValue(int value)
    {
        counterText.text = prefix + Utils.Romanize(value) + suffix;
    }
}

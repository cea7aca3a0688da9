using UnityEngine;

/// <summary>
/// A named sound effect on its own object in a TrashBin, so clearing the bin ends it. No audio is
/// played here: a sound starts after its delay and, having no length, ends at once unless it loops;
/// a looping one lasts until Stop.
/// </summary>
public class HCSound : MonoBehaviour
{
    public static bool mute = false;

    protected string soundName;
    protected float delay;
    protected bool loop;
    protected float volume = 1f;
    protected float waited = 0f;
    protected bool playing = false;

    public static HCSound Make(string soundName, TrashBin trash, float delay = 0f, bool loop = false)
    {
        GameObject go = new GameObject("Sound " + soundName);
        trash.Add(go);
        HCSound sound = go.AddComponent<HCSound>();
        sound.soundName = soundName;
        sound.delay = delay;
        sound.loop = loop;
        return sound;
    }

    public HCSound Play()
    {
        waited = 0f;
        playing = true;
        return this;
    }

    public void Stop()
    {
        playing = false;
    }

    /// <summary>
    /// Sets the volume to the given fraction of full volume.
    /// </summary>
    public void ReduceVolume(float factor)
    {
        volume = factor;
    }

    void Update()
    {
        if (!playing) return;
        waited += Time.deltaTime;
        if (waited >= delay && !loop) playing = false;
    }
}

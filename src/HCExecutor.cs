using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the trees added to it one after another, one tick a frame, once Run is called and while it
/// is not paused. Every live executor is reached by ClearAll, PauseAll and ResumeAll.
/// </summary>
public class HCExecutor : MonoBehaviour
{
    protected static List<HCExecutor> executors = new List<HCExecutor>();

    protected List<HCRunnable> queue = new List<HCRunnable>();
    protected bool running = false;
    protected bool paused = false;

    void Awake()
    {
        executors.Add(this);
    }

    void OnDestroy()
    {
        executors.Remove(this);
    }

    public void Add(HCRunnable runnable)
    {
        queue.Add(runnable);
    }

    public void Run()
    {
        running = true;
    }

    public void Clear()
    {
        queue.Clear();
    }

    public void Pause()
    {
        paused = true;
    }

    public void Resume()
    {
        paused = false;
    }

    public static void ClearAll()
    {
        foreach (HCExecutor e in executors) e.Clear();
    }

    public static void PauseAll()
    {
        foreach (HCExecutor e in executors) e.Pause();
    }

    public static void ResumeAll()
    {
        foreach (HCExecutor e in executors) e.Resume();
    }

    void Update()
    {
        while (running && !paused && queue.Count > 0)
        {
            HCRunnable current = queue[0];
            if (!current.Tick()) break;
            // A step may have cleared the queue, or cleared and refilled it, while it ran.
            if (queue.Count > 0 && queue[0] == current) queue.RemoveAt(0);
        }
    }
};

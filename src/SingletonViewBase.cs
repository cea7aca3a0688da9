/*
 * The same singleton scheme as Singleton, built on ViewBase: Awake publishes the T component
 * through i and, with retain set, keeps the object across scene loads.
 */
using UnityEngine;

public class SingletonViewBase<T> : ViewBase where T : Component
{
    protected bool retain = true;

    /// <summary>
    /// initCycles is passed unchanged to ViewBase.
    /// </summary>
    public SingletonViewBase(int initCycles) : base(initCycles) {
        
    }

    public SingletonViewBase(int initCycles, bool retain) : base(initCycles) {
        this.retain = retain;
    }

    public static T instance { get; set; }

    public static T i {
        get { return instance; }
    }

    protected virtual void Awake() {
        instance = this.gameObject.GetComponent<T>();
        if (retain) {
            DontDestroyOnLoad(this.gameObject);
        }
    }

    protected virtual void Start() { }
}

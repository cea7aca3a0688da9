/*
 * A generic MonoBehaviour singleton: Awake stores this GameObject's T component in a static slot
 * read through i, and keeps the object across scene loads unless retain is false.
 */
using UnityEngine;

// simple, static class, unless the individual interface requires object
public class Singleton<T> : MonoBehaviour where T : Component
{
    protected bool retain = true;

    public Singleton() {
        
    }

    public Singleton(bool retain) {
        this.retain = retain;
    }

    public static T instance { get; set; }
    
    public static T i {
        get { return instance; }        
    }
        
    protected virtual void Awake() {
        // Each Awake overwrites instance, so the object that woke last is the one i returns.
        instance = this.gameObject.GetComponent<T>();
        if (retain)
        {
            DontDestroyOnLoad(this.gameObject);
        }
    }

    protected virtual void Start() { }
}

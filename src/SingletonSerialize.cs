using FullInspector;
using UnityEngine;

// singleton mechanism with serialization capabilities
// looks like consumer must be a subclass of BaseBehavior<FullInspector.FullSerializerSerializer>,
// and it inherits this method to do the serialization work
public class SingletonSerialize<T> : BaseBehavior<FullInspector.FullSerializerSerializer> where T : Component {
    /// <summary>
    /// Same pattern as Singleton, but based on the FullInspector behaviour so fields get
    /// serialized.
    /// </summary>
    protected bool retain = true;

    public static T instance { get; set; }

    public static T i {
        get { return instance; }
    }

    // since BaseBehavior does override this, it needs to call the base class here, to do its work
    protected override void Awake() {
        // base.Awake must run before use, since the base class does its serialization work there.
        base.Awake();

        // The last instance to wake replaces the static reference.
        instance = this.gameObject.GetComponent<T>();
        if (retain) {
            DontDestroyOnLoad(this.gameObject);
        }
    }

    protected virtual void Start() { }
}

using System.Collections.Generic;
using FullInspector;
using UnityEngine;

/// <summary>
/// Like SingletonSerialize, but every instance is kept, in the order they woke, for classes whose
/// data is spread over several scene objects.
/// </summary>
public class MultipleSerialize<T> : BaseBehavior<FullInspector.FullSerializerSerializer> where T : Component {
    protected bool retain = true;

    public static List<T> instances = new List<T>();

    protected override void Awake() {
        // base.Awake does the serialization work, so it runs first.
        base.Awake();

        instances.Add(this as T);
        if (retain) {
            DontDestroyOnLoad(this.gameObject);
        }
    }

    protected virtual void Start() { }
}

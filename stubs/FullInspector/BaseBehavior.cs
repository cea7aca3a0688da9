// Stand-in for the Full Inspector asset (FullInspector.BaseBehavior<TSerializer>, FullSerializerSerializer)
// and its FullSerializer library, named here only by a using line. Full Inspector restores the fields that
// Unity cannot serialize in Awake; here AssetLoader fills every field from the data files, so the base
// Awake has nothing left to restore.
using UnityEngine;

namespace FullInspector
{
    public class FullSerializerSerializer { }

    public class BaseBehavior<TSerializer> : MonoBehaviour
    {
        protected virtual void Awake() { }
    }
}

namespace FullSerializer { internal static class NamespaceMarker { } }   // kept in the assembly by a type

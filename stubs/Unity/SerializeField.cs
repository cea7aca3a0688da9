// Stand-in for Unity's UnityEngine.SerializeField attribute (engine not available here); also the
// empty UnityEngine.SceneManagement and UnityEngine.Networking namespaces that src names in using lines.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}

// A namespace exists for other assemblies only through a type in it.
namespace UnityEngine.SceneManagement { internal static class NamespaceMarker { } }

namespace UnityEngine.Networking { internal static class NamespaceMarker { } }

// Stand-in for Unity's Instantiate (engine not available here): a deep copy of a GameObject tree with
// its components' serialized field values; references into the copied tree point at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform) };

        internal static Object Clone(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var go = original as GameObject;
            var comp = original as Component;
            if (go == null && comp == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pending = new List<Component>();
            GameObject root = CopyNode(go ?? comp.gameObject, null, map, pending);
            foreach (var c in pending) CopyFields(c, (Component)map[c], map);
            root.name = root.name + "(Clone)";
            EngineLoop.MakeLive(root);
            return go != null ? root : (Object)map[comp];
        }

        static GameObject CopyNode(GameObject src, Transform parent, Dictionary<object, object> map, List<Component> pending)
        {
            var dst = new GameObject(src.name, false, src.transform is RectTransform);
            dst.SetActiveRaw(src.activeSelf);
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.CopyValues(src.transform);
            if (parent != null) dst.transform.AttachRaw(parent);
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                dst.Attach(copy);
                if (c is Behaviour) ((Behaviour)copy).enabled = ((Behaviour)c).enabled;
                map[c] = copy;
                pending.Add(c);
            }
            foreach (Transform child in src.transform) CopyNode(child.gameObject, dst.transform, map, pending);
            return dst;
        }

        // Unity's rule for scripts: public or [SerializeField] fields, not static, readonly or
        // [NonSerialized]. Engine stand-in classes keep their state in private fields, so all of
        // theirs are copied. Delegates (runtime listeners) are never copied.
        static FieldInfo[] Fields(Type t)
        {
            FieldInfo[] result;
            if (fieldCache.TryGetValue(t, out result)) return result;
            var list = new List<FieldInfo>();
            for (Type k = t; k != null && k != typeof(object) && Array.IndexOf(engineBases, k) < 0; k = k.BaseType)
            {
                bool engine = k.Assembly == typeof(Object).Assembly;
                foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || IsDelegate(f.FieldType)) continue;
                    if (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
                }
            }
            result = list.ToArray();
            fieldCache[t] = result;
            return result;
        }

        static bool IsDelegate(Type t)
        {
            if (typeof(Delegate).IsAssignableFrom(t)) return true;
            if (t.IsArray) return IsDelegate(t.GetElementType());
            if (t.IsGenericType) foreach (var a in t.GetGenericArguments()) if (IsDelegate(a)) return true;
            return false;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (var f in Fields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            // A null field stays null here, while Unity's serializer turns a null field of a
            // serializable plain class, array or list type into a new, empty instance when it
            // instantiates.
            if (v == null) return null;
            object mapped;
            if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal || v is Type) return v;
            if (t.IsValueType)
            {
                if (Fields(t).Length == 0) return v;
                object box = RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, box, map);
                return box;
            }
            // This stub keeps two fields that share one plain object sharing one copy, through the
            // map. Unity's serializer, without [SerializeReference], stores plain objects inline,
            // so after Instantiate those two fields hold separate copies.
            if (map.TryGetValue(v, out mapped)) return mapped;
            if (v is Array)
            {
                var a = (Array)v;
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                return na;
            }
            // Dictionaries are deep-copied here. Unity does not serialize dictionary fields, so in
            // Unity the clone keeps whatever its constructor and field initializers set.
            if (v is IDictionary)
            {
                var nd = (IDictionary)Activator.CreateInstance(t);
                map[v] = nd;
                foreach (DictionaryEntry e in (IDictionary)v) nd[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
                return nd;
            }
            // This stub copies any generic IList, and below it any class, whether or not the class
            // is marked [Serializable]. Unity serializes List<T> only, and serializes plain
            // classes only when they are marked [Serializable].
            if (v is IList && t.IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (var e in (IList)v) nl.Add(CopyValue(e, map));
                return nl;
            }
            // The constructor runs first (as Unity's does), so fields left uncopied keep their defaults.
            object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            map[v] = copy;
            CopyFields(v, copy, map);
            return copy;
        }
    }
}

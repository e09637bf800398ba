// Stand-in for the Unity engine's Instantiate (its serialization-based copy). Not the real engine:
// a reflection copy of a GameObject hierarchy with the references inside it pointing at the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>Copies a hierarchy the way the engine's Instantiate does.</summary>
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Assembly s_Stubs = typeof(Object).Assembly;

        /// <summary>Clones the original's whole GameObject (returning the clone of the original itself), then wakes it.</summary>
        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var go = original as GameObject ?? (original as Component)?.gameObject;
            if (go == null) return (T)original.ShallowCopy();
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = Build(go, map);
            root.m_Name = go.m_Name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c) CopyComponent(c, (Component)pair.Value, map);
            var rt = root.m_Transform;
            if (parent != null)
            {
                rt.m_Parent = parent;
                parent.m_Children.Add(rt);
            }
            else
            {
                rt.m_Pos = go.m_Transform.position;
                rt.m_Rot = go.m_Transform.rotation;
            }
            Engine.SyncTree(root);
            return (T)map[original];
        }

        /// <summary>Makes the objects and components (initialisers run), with no messages yet.</summary>
        static GameObject Build(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.m_Name, src.m_Transform.GetType())
            {
                layer = src.layer, tag = src.tag, m_ActiveSelf = src.m_ActiveSelf
            };
            map[src] = go;
            map[src.m_Transform] = go.m_Transform;
            var t = go.m_Transform;
            t.m_Pos = src.m_Transform.m_Pos; t.m_Rot = src.m_Transform.m_Rot; t.m_Scale = src.m_Transform.m_Scale;
            foreach (var c in src.m_Components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in src.m_Transform.m_Children)
            {
                var ct = Build(child.m_GameObject, map).m_Transform;
                ct.m_Parent = t;
                t.m_Children.Add(ct);
            }
            return go;
        }

        static void CopyComponent(Component src, Component dst, Dictionary<object, object> map)
        {
            if (src is Transform) return;
            if (src is Behaviour b) ((Behaviour)dst).m_Enabled = b.m_Enabled;
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                CopyFields(t, src, dst, map, 0);
        }

        /// <summary>Stand-in types: every field. Game types: public and [SerializeField] fields, not [NonSerialized].</summary>
        static void CopyFields(Type t, object src, object dst, Dictionary<object, object> map, int depth)
        {
            bool all = t.Assembly == s_Stubs;
            foreach (var f in t.GetFields(Fields))
            {
                if (!all && (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || !(f.IsPublic || HasSerializeField(f)) || !Serializable(f.FieldType))) continue;
                f.SetValue(dst, Copy(f.GetValue(src), map, all, depth));
            }
        }

        static bool HasSerializeField(FieldInfo f)
        {
            foreach (var a in f.GetCustomAttributes(false)) if (a.GetType().Name == "SerializeField") return true;
            return false;
        }

        /// <summary>Types the engine's serializer keeps: values, strings, Objects, arrays and lists of them, [Serializable] classes.</summary>
        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.IsValueType) return t.Assembly == s_Stubs || Marked(t);
            return Marked(t) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType && !t.IsAbstract;
        }

        /// <summary>Marked [Serializable].</summary>
        static bool Marked(Type t) { return t.IsDefined(typeof(SerializableAttribute), false); }

        /// <summary>A copy of one value: Objects remapped, containers and plain objects copied deep.</summary>
        static object Copy(object v, Dictionary<object, object> map, bool all, int depth)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object o) return map.TryGetValue(o, out var clone) ? clone : o;
            if (v is Delegate d) return CopyDelegate(d, map);
            // Past ten levels of nesting, this stub puts the original's own object into the clone,
            // so the original and the clone share it; Unity's serializer copies plain serializable
            // objects by value, so its clones never share them with the original.
            if (depth > 10) return v;
            var type = v.GetType();
            if (v is Array arr)
            {
                var copy = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(Copy(arr.GetValue(i), map, all, depth + 1), i);
                return copy;
            }
            if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(Dictionary<,>)))
            {
                var copy = Activator.CreateInstance(type);
                if (v is IDictionary dict)
                    foreach (DictionaryEntry e in dict) ((IDictionary)copy)[e.Key] = Copy(e.Value, map, all, depth + 1);
                else
                    foreach (var e in (IList)v) ((IList)copy).Add(Copy(e, map, all, depth + 1));
                return copy;
            }
            bool stub = type.Assembly == s_Stubs;
            if (!stub && (!Marked(type) || (type.Namespace ?? "").StartsWith("System"))) return v;
            var dst = type.IsValueType ? RuntimeHelpers.GetUninitializedObject(type) : Activator.CreateInstance(type, true);
            for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType) CopyFields(t, v, dst, map, depth + 1);
            return dst;
        }

        /// <summary>A delegate whose target is a cloned Object, or a closure holding some, is pointed at the clones.</summary>
        static Delegate CopyDelegate(Delegate d, Dictionary<object, object> map)
        {
            var parts = d.GetInvocationList();
            if (parts.Length > 1)
            {
                Delegate all = null;
                foreach (var p in parts) all = Delegate.Combine(all, CopyDelegate(p, map));
                return all;
            }
            var target = d.Target;
            if (target == null) return d;
            object newTarget = target;
            if (target is Object o) newTarget = map.TryGetValue(o, out var clone) ? clone : o;
            else newTarget = CopyClosure(target, map, 0);
            return ReferenceEquals(newTarget, target) ? d : Delegate.CreateDelegate(d.GetType(), newTarget, d.Method);
        }

        /// <summary>A lambda's captured variables (nested ones too) with cloned Objects swapped in; the same closure when none.</summary>
        static object CopyClosure(object closure, Dictionary<object, object> map, int depth)
        {
            if (depth > 5 || !closure.GetType().IsDefined(typeof(CompilerGeneratedAttribute), false)) return closure;
            bool changed = false;
            var copy = RuntimeHelpers.GetUninitializedObject(closure.GetType());
            foreach (var f in closure.GetType().GetFields(Fields))
            {
                var val = f.GetValue(closure);
                var now = val is Object fo ? (map.TryGetValue(fo, out var fc) ? fc : fo) : val != null ? CopyClosure(val, map, depth + 1) : null;
                changed |= !ReferenceEquals(now, val);
                f.SetValue(copy, now);
            }
            return changed ? copy : closure;
        }
    }
}

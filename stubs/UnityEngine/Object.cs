// Stand-in for UnityEngine.Object (Unity engine): base of every engine object. Destroyed objects compare equal to
// null; Instantiate deep-copies a GameObject hierarchy (serialized fields, in-hierarchy references remapped) or clones
// any other object through CloneObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        private static int s_nextInstanceId;

        internal int m_instanceId;
        internal string m_name;
        internal bool m_destroyed;

        public Object()
        {
            m_instanceId = Interlocked.Increment(ref s_nextInstanceId);
        }

        public string name
        {
            get => GetObjectName();
            set => SetObjectName(value);
        }

        internal virtual string GetObjectName() => m_name;

        internal virtual void SetObjectName(string value)
        {
            m_name = value;
        }

        public override int GetHashCode() => m_instanceId;

        public override bool Equals(object other)
        {
            if (other is Object obj)
            {
                return this == obj;
            }
            return other == null && m_destroyed;
        }

        public override string ToString()
        {
            return m_destroyed ? "null" : (name ?? string.Empty) + " (" + GetType().FullName + ")";
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null);
            bool bNull = ReferenceEquals(b, null);
            if (aNull && bNull)
            {
                return true;
            }
            if (bNull)
            {
                return a.m_destroyed;
            }
            if (aNull)
            {
                return b.m_destroyed;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null) && !exists.m_destroyed;

        // Copy of a non-GameObject, non-Component object for Instantiate; overrides copy their arrays and collections.
        protected internal virtual Object CloneObject()
        {
            var copy = (Object)MemberwiseClone();
            copy.m_instanceId = Interlocked.Increment(ref s_nextInstanceId);
            copy.m_destroyed = false;
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)ObjectCloner.Instantiate(original, null, false, false, default, default);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)ObjectCloner.Instantiate(original, parent, worldPositionStays, false, default, default);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)ObjectCloner.Instantiate(original, null, false, true, position, rotation);
        }

        // Takes effect at the end of the current frame (after LateUpdate), or t seconds of game time later.
        public static void Destroy(Object obj)
        {
            EngineLoop.QueueDestroy(obj, 0f);
        }

        // Only for root objects (or components on them), as in Unity.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (ReferenceEquals(go, null) && target is Component component)
            {
                go = component.m_gameObject;
            }
            if (ReferenceEquals(go, null) || go.m_destroyed)
            {
                return;
            }
            if (!ReferenceEquals(go.m_transform.m_parent, null))
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.m_dontDestroyOnLoad = true;
        }

        // First active live object of the type (component or GameObject), in creation order.
        public static T FindObjectOfType<T>() where T : Object
        {
            // This stub returns matches in creation order. Unity promises no order among several
            // matches, so code that depends on which one comes back may behave differently in
            // Unity.
            foreach (GameObject go in EngineLoop.LiveObjects())
            {
                if (go.m_destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (go is T found)
                {
                    return found;
                }
                foreach (Component c in go.m_components)
                {
                    if (c is T t && !c.m_destroyed)
                    {
                        return t;
                    }
                }
            }
            return null;
        }
    }

    // Instantiate's deep copy. A copied component (game or engine stand-in type) gets the fields Unity serializes:
    // public or [SerializeField], not static/readonly/[NonSerialized], of a serializable type; other fields keep the
    // values the constructor gives (runtime state starts afresh). [Serializable] values, arrays and List<T> are
    // copied; in game fields nulls become what Unity's serializer makes of them (empty array/list/string, a new
    // [Serializable] instance). Engine values that are not Objects (AnimationCurve, UnityEvent, ...) are copied whole:
    // every field but delegates and [NonSerialized] ones. References to GameObjects/components inside the copied
    // hierarchy are remapped to the copies; other references (assets, outside objects) are kept.
    internal static class ObjectCloner
    {
        private static readonly Assembly s_engineAssembly = typeof(Object).Assembly;
        private static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, bool> s_hasReferences = new Dictionary<Type, bool>();
        private static readonly object s_lock = new object();
        private const int MaxUserDepth = 10;

        private sealed class Context
        {
            internal readonly Dictionary<Object, Object> Map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            internal readonly Dictionary<object, object> Memo = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            internal readonly List<(Component, Component)> Pairs = new List<(Component, Component)>();
        }

        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, bool hasPose, Vector3 position, Quaternion rotation)
        {
            if (ReferenceEquals(original, null) || original.m_destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (!ReferenceEquals(parent, null) && parent.m_destroyed)
            {
                parent = null;
            }
            GameObject sourceGo = original as GameObject;
            if (ReferenceEquals(sourceGo, null) && original is Component component)
            {
                sourceGo = component.m_gameObject;
            }
            if (ReferenceEquals(sourceGo, null))
            {
                Object clone = original.CloneObject();
                clone.name = original.name + "(Clone)";
                return clone;
            }

            var ctx = new Context();
            GameObject copy = CloneNode(sourceGo, null, ctx);
            foreach ((Component src, Component dst) in ctx.Pairs)
            {
                CopyFields(src, dst, src.GetType(), ctx, 0);
            }
            copy.m_name = sourceGo.m_name + "(Clone)";

            Transform srcTf = sourceGo.m_transform;
            Transform dstTf = copy.m_transform;
            if (hasPose)
            {
                dstTf.SetParentCore(parent, false);
                dstTf.position = position;
                dstTf.rotation = rotation;
            }
            else if (ReferenceEquals(parent, null) || worldPositionStays)
            {
                // Same world pose as the original (the local scale is kept when there is no parent).
                dstTf.m_localPosition = srcTf.position;
                dstTf.m_localRotation = srcTf.rotation;
                if (!ReferenceEquals(parent, null))
                {
                    dstTf.m_localScale = srcTf.lossyScale;
                    dstTf.SetParentCore(parent, true);
                }
            }
            else
            {
                dstTf.SetParentCore(parent, false);
            }

            if (ReferenceEquals(parent, null) || !parent.m_gameObject.m_isAsset)
            {
                copy.MakeLiveTree();
                copy.RefreshActivationTree();
            }
            return original is GameObject ? copy : ctx.Map[original];
        }

        private static GameObject CloneNode(GameObject src, Transform parent, Context ctx)
        {
            Transform srcTf = src.m_transform;
            GameObject dst = GameObject.CreateAsset(src.m_name);
            if (srcTf.GetType() != typeof(Transform))
            {
                dst.ReplaceTransform(srcTf.GetType());
                ctx.Pairs.Add((srcTf, dst.m_transform));
            }
            Transform dstTf = dst.m_transform;
            dst.m_activeSelf = src.m_activeSelf;
            dst.m_layer = src.m_layer;
            dst.m_tag = src.m_tag;
            dstTf.m_localPosition = srcTf.m_localPosition;
            dstTf.m_localRotation = srcTf.m_localRotation;
            dstTf.m_localScale = srcTf.m_localScale;
            if (!ReferenceEquals(parent, null))
            {
                dstTf.m_parent = parent;
                parent.m_children.Add(dstTf);
            }
            ctx.Map[src] = dst;
            ctx.Map[srcTf] = dstTf;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed)
                {
                    continue;
                }
                Component copy = GameObject.CreateComponentInstance(c.GetType());
                dst.AttachComponent(copy);
                if (c is Behaviour behaviour)
                {
                    ((Behaviour)copy).m_enabled = behaviour.m_enabled;
                }
                ctx.Map[c] = copy;
                ctx.Pairs.Add((c, copy));
            }
            foreach (Transform child in srcTf.m_children)
            {
                if (!child.m_gameObject.m_destroyed)
                {
                    CloneNode(child.m_gameObject, dstTf, ctx);
                }
            }
            return dst;
        }

        private static void CopyFields(object src, object dst, Type type, Context ctx, int depth)
        {
            foreach (FieldInfo field in GetFields(type))
            {
                bool engine = field.DeclaringType.Assembly == s_engineAssembly;
                field.SetValue(dst, CopyValue(field.GetValue(src), field.FieldType, engine, ctx, depth));
            }
        }

        private static object CopyValue(object value, Type declared, bool engine, Context ctx, int depth)
        {
            if (value == null)
            {
                return engine ? null : DefaultFor(declared, ctx, depth);
            }
            if (value is Object obj)
            {
                return ctx.Map.TryGetValue(obj, out Object mapped) ? mapped : obj;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is decimal || value is Delegate || value is MemberInfo)
            {
                return value;
            }
            if (!engine && depth > MaxUserDepth)
            {
                return null;
            }
            if (type.IsValueType)
            {
                if (!HasReferences(type))
                {
                    return value;
                }
                object boxed = RuntimeHelpers.GetObjectValue(value);
                CopyFields(value, boxed, type, ctx, depth + 1);
                return boxed;
            }
            if (engine && ctx.Memo.TryGetValue(value, out object done))
            {
                return done;
            }
            if (value is Array array)
            {
                return CopyArray(array, engine, ctx, depth);
            }
            if (IsList(type))
            {
                var list = (IList)Activator.CreateInstance(type);
                if (engine)
                {
                    ctx.Memo[value] = list;
                }
                Type element = type.GetGenericArguments()[0];
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, element, engine, ctx, depth + 1));
                }
                return list;
            }
            if (!engine && type.Assembly == s_engineAssembly)
            {
                // An engine value (AnimationCurve, UnityEvent, ...) in a game field.
                return CopyValue(value, declared, true, ctx, depth);
            }
            if (engine && value is IDictionary dictionary && type.IsGenericType && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = (IDictionary)Activator.CreateInstance(type);
                ctx.Memo[value] = copy;
                Type[] args = type.GetGenericArguments();
                foreach (DictionaryEntry entry in dictionary)
                {
                    copy[CopyValue(entry.Key, args[0], true, ctx, depth + 1)] = CopyValue(entry.Value, args[1], true, ctx, depth + 1);
                }
                return copy;
            }
            if (IsSystemType(type))
            {
                return value;
            }
            object result = NewInstance(type);
            if (engine)
            {
                ctx.Memo[value] = result;
            }
            CopyFields(value, result, type, ctx, depth + 1);
            return result;
        }

        private static Array CopyArray(Array array, bool engine, Context ctx, int depth)
        {
            if (array.Rank != 1)
            {
                return (Array)array.Clone();
            }
            Type element = array.GetType().GetElementType();
            Array copy = Array.CreateInstance(element, array.Length);
            if (engine)
            {
                ctx.Memo[array] = copy;
            }
            if (element.IsPrimitive || element.IsEnum || element == typeof(string) || (element.IsValueType && !HasReferences(element)))
            {
                Array.Copy(array, copy, array.Length);
                return copy;
            }
            for (int i = 0; i < array.Length; i++)
            {
                copy.SetValue(CopyValue(array.GetValue(i), element, engine, ctx, depth + 1), i);
            }
            return copy;
        }

        // What Unity's serializer makes of a null in a game field.
        private static object DefaultFor(Type declared, Context ctx, int depth)
        {
            if (declared == typeof(string))
            {
                return string.Empty;
            }
            if (depth > 6)
            {
                return null;
            }
            if (declared.IsArray)
            {
                return Array.CreateInstance(declared.GetElementType(), 0);
            }
            if (IsList(declared))
            {
                return Activator.CreateInstance(declared);
            }
            if (declared.IsClass && !declared.IsAbstract && !typeof(Object).IsAssignableFrom(declared)
                && declared.Assembly != s_engineAssembly && !IsSystemType(declared)
                && declared.IsDefined(typeof(SerializableAttribute), false))
            {
                object instance = NewInstance(declared);
                CopyFields(instance, instance, declared, ctx, depth + 1);
                return instance;
            }
            return null;
        }

        private static FieldInfo[] GetFields(Type type)
        {
            lock (s_lock)
            {
                if (s_fields.TryGetValue(type, out FieldInfo[] cached))
                {
                    return cached;
                }
            }
            var fields = new List<FieldInfo>();
            for (Type t = type; t != null && !IsBoundary(t); t = t.BaseType)
            {
                // Engine values that are not Objects (AnimationCurve, UnityEvent, ...) are copied whole.
                bool wholesale = t.Assembly == s_engineAssembly && !typeof(Object).IsAssignableFrom(t);
                // A non-public field marked only with [SerializeReference] is not picked up here,
                // so it is not copied. Unity serializes such fields, including interface- and
                // abstract-typed ones, and keeps their nulls and the references they share.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsLiteral || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType) || f.FieldType.IsPointer)
                    {
                        continue;
                    }
                    if (wholesale)
                    {
                        fields.Add(f);
                    }
                    else if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializableType(f.FieldType))
                    {
                        fields.Add(f);
                    }
                }
            }
            FieldInfo[] result = fields.ToArray();
            lock (s_lock)
            {
                s_fields[type] = result;
            }
            return result;
        }

        // Where the field walk stops: the engine's own bases (their state is copied by CloneNode) and framework types.
        private static bool IsBoundary(Type t)
        {
            return t == typeof(object) || t == typeof(ValueType) || t == typeof(Object) || t == typeof(Component)
                || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform) || IsSystemType(t);
        }

        private static bool IsSerializableType(Type t)
        {
            if (t.IsPointer || t.IsByRef || typeof(Delegate).IsAssignableFrom(t))
            {
                return false;
            }
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && IsSerializableElement(t.GetElementType());
            }
            if (IsList(t))
            {
                return IsSerializableElement(t.GetGenericArguments()[0]);
            }
            if (t.Assembly == s_engineAssembly)
            {
                return true;
            }
            if (IsSystemType(t) || t.IsInterface || t.IsAbstract || t.ContainsGenericParameters)
            {
                return false;
            }
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        private static bool IsSerializableElement(Type t) => !t.IsArray && !IsList(t) && IsSerializableType(t);

        private static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        private static bool IsSystemType(Type t)
        {
            return t.Assembly == typeof(object).Assembly || (t.Namespace != null && (t.Namespace == "System" || t.Namespace.StartsWith("System.", StringComparison.Ordinal)));
        }

        private static bool HasReferences(Type valueType)
        {
            lock (s_lock)
            {
                if (s_hasReferences.TryGetValue(valueType, out bool cached))
                {
                    return cached;
                }
            }
            bool result = false;
            if (!valueType.IsPrimitive && !valueType.IsEnum)
            {
                foreach (FieldInfo f in valueType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    Type ft = f.FieldType;
                    if (ft.IsPointer || ft.IsPrimitive || ft.IsEnum || ft == typeof(string) || ft == valueType)
                    {
                        continue;
                    }
                    if (!ft.IsValueType || HasReferences(ft))
                    {
                        result = true;
                        break;
                    }
                }
            }
            lock (s_lock)
            {
                s_hasReferences[valueType] = result;
            }
            return result;
        }

        private static object NewInstance(Type type)
        {
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }
    }
}

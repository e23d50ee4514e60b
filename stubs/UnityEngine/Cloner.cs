// Object.Instantiate as Unity does it: the copy gets the original's serialized fields (public or [SerializeField]
// fields of serializable types, lists, arrays and [Serializable] classes copied deeply); references to objects
// inside the copied hierarchy point into the copy, other references stay.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		private sealed class RefComparer : IEqualityComparer<object>
		{
			public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
		}

		private static readonly Assembly s_EngineAssembly = typeof(Object).Assembly;

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null) || original.m_Destroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			var component = original as Component;
			var source = original as GameObject ?? (component != null ? component.gameObject : null);
			var map = new Dictionary<object, object>(new RefComparer());
			if (source == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, map, 0);
				copy.name = original.name + "(Clone)";
				return copy;
			}

			GameObject root = CloneHierarchy(source, null, map);
			root.name = source.name + "(Clone)";
			root.transform.position = position ?? source.transform.position;
			root.transform.rotation = rotation ?? source.transform.rotation;
			root.transform.localScale = source.transform.localScale;

			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
			{
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map, 0);
			}
			root.m_IsPrefabRoot = false;
			Engine.Activate(root);
			return component != null ? (Object)map[component] : root;
		}

		// Builds the copy as an asset first, so that no message reaches it before its fields are set.
		private static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name, parent == null);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.m_ActiveSelf = source.m_ActiveSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null)
			{
				copy.transform.SetParent(parent, false);
				copy.transform.localPosition = source.transform.localPosition;
				copy.transform.localRotation = source.transform.localRotation;
				copy.transform.localScale = source.transform.localScale;
			}
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				map[c] = copy.AddComponentForClone(c.GetType());
			}
			foreach (Transform child in source.transform.m_Children.ToArray())
			{
				CloneHierarchy(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		// As Unity's serializer does for a new script: its serialized strings, lists, arrays and [Serializable]
		// class fields are never null.
		internal static void InitSerializedFields(object target, int depth)
		{
			for (Type t = target.GetType(); t != null && t.Assembly != s_EngineAssembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					if (f.GetValue(target) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(target, string.Empty);
					else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
					else if (depth < 7 && ft.IsClass && !ft.IsAbstract && ft.IsDefined(typeof(SerializableAttribute), false)
						&& !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft)
						&& ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
					{
						object value = Activator.CreateInstance(ft, true);
						InitSerializedFields(value, depth + 1);
						f.SetValue(target, value);
					}
				}
			}
		}

		private static void CopyFields(object source, object target, Dictionary<object, object> map, int depth)
		{
			for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				if (t == typeof(Object) || t == typeof(Component) || t == typeof(MonoBehaviour)) continue;
				bool engineType = t.Assembly == s_EngineAssembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					bool serialized = engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
					if (!serialized || (!engineType && f.IsInitOnly)) continue;
					object copy;
					if (TryCopyValue(f.GetValue(source), map, depth, engineType, out copy)) f.SetValue(target, copy);
				}
			}
		}

		private static bool TryCopyValue(object value, Dictionary<object, object> map, int depth, bool engineType, out object copy)
		{
			copy = value;
			if (value == null) return true;
			var obj = value as Object;
			if (obj != null)
			{
				object mapped;
				if (map.TryGetValue(obj, out mapped)) copy = mapped;
				return true;
			}
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || type.IsValueType || value is string) return true;
			if (depth > 7) return false;
			var array = value as Array;
			if (array != null)
			{
				Array result = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					object element;
					if (TryCopyValue(array.GetValue(i), map, depth + 1, engineType, out element)) result.SetValue(element, i);
				}
				copy = result;
				return true;
			}
			// A list of lists copies element by element in this stub, though Unity's serializer
			// does not serialize nested lists.
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var result = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					object element;
					result.Add(TryCopyValue(item, map, depth + 1, engineType, out element) ? element : null);
				}
				copy = result;
				return true;
			}
			// The copy keeps the value's runtime class, while Unity's serializer writes a
			// [Serializable] field without [SerializeReference] by its declared type, so a
			// subclass instance comes back as that type.
			if (type.IsDefined(typeof(SerializableAttribute), false) && !(value is IEnumerable))
			{
				object result = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(type, true)
					: RuntimeHelpers.GetUninitializedObject(type);
				CopyFields(value, result, map, depth + 1);
				copy = result;
				return true;
			}
			// The engine's own components keep their other state by reference; scripts' non-serializable fields don't copy.
			return engineType;
		}
	}
}

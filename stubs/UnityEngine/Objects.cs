// Stand-in for the Unity engine's object lifetime: DontDestroyOnLoad, FindObjectOfType, deferred destroy,
// and Instantiate's deep copy of a GameObject with its children and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static partial class Engine
	{
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
		static readonly object KeepValue = new object();

		internal static void Keep(Object target)
		{
			// Given an object below the root, this marks its root as kept without any message,
			// unlike Unity, which warns that DontDestroyOnLoad only works for root GameObjects.
			GameObject go = target is Component ? ((Component)target).go : target as GameObject;
			if ((object)go == null)
				return;
			Transform t = go.tr;
			while ((object)t.parentTr != null)
				t = t.parentTr;
			t.go.kept = true;
		}

		internal static Object Find(Type type)
		{
			foreach (GameObject o in objects)
			{
				if (o.destroyed || !o.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(o))
					return o;
				foreach (Component c in o.components)
				{
					if (!c.destroyed && type.IsInstanceOfType(c))
						return c;
				}
			}
			return null;
		}

		internal static void DestroyLater(Object obj)
		{
			if ((object)obj != null && !obj.destroyed && !pendingDestroy.Contains(obj))
				pendingDestroy.Add(obj);
		}

		static void FlushDestroys()
		{
			Object[] list = pendingDestroy.ToArray();
			pendingDestroy.Clear();
			foreach (Object o in list)
			{
				// A Transform passed to Destroy falls to the last branch and is only flagged
				// destroyed, so it then compares equal to null, whereas Unity refuses to destroy a
				// Transform and logs an error.
				if (o is GameObject)
					DestroyNow((GameObject)o);
				else if (o is Component && !(o is Transform))
					DestroyComponent((Component)o);
				else
					o.destroyed = true;
			}
			Compact();
		}

		static void Compact()
		{
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(m => m.destroyed);
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
				return;
			foreach (Transform t in go.tr.children.ToArray())
				DestroyNow(t.go);
			foreach (Component c in go.components.ToArray())
				DestroyComponent(c);
			go.destroyed = true;
			if ((object)go.tr.parentTr != null)
				go.tr.parentTr.children.Remove(go.tr);
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed)
				return;
			MonoBehaviour m = c as MonoBehaviour;
			if ((object)m != null)
			{
				StopCoroutines(m);
				if (m.onEnabled)
				{
					m.onEnabled = false;
					Call(m, "OnDisable");
				}
				if (m.awoken)
					Call(m, "OnDestroy");
			}
			c.destroyed = true;
			if (!(c is Transform))
				c.go.components.Remove(c);
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion rotation)
		{
			if ((object)original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component ? ((Component)original).go : original as GameObject;
			if ((object)source == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool wasLoading = loading;
			loading = true;
			GameObject root;
			try
			{
				root = CloneTree(source, map);
				root.name = source.name + "(Clone)";
				foreach (KeyValuePair<object, object> p in map.ToArray())
				{
					if (p.Key is Component)
						CopyFields(p.Key, p.Value, p.Key.GetType(), map);
				}
				root.tr.SetParent(parent, false);
				if (position.HasValue)
				{
					root.tr.position = position.Value;
					root.tr.rotation = rotation;
				}
			}
			finally
			{
				loading = wasLoading;
			}
			Refresh(root);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			map[src] = go;
			go.active = src.active;
			go.layer = src.layer;
			go.tag = src.tag;
			go.tr.localPosition = src.tr.localPosition;
			go.tr.localRotation = src.tr.localRotation;
			go.tr.localScale = src.tr.localScale;
			map[src.tr] = go.tr;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour)
					((Behaviour)n).enabledFlag = ((Behaviour)c).enabledFlag;
				go.Attach(n);
				map[c] = n;
			}
			foreach (Transform t in src.tr.children)
			{
				if (t.go.destroyed)
					continue;
				GameObject child = CloneTree(t.go, map);
				child.tr.parentTr = go.tr;
				go.tr.children.Add(child.tr);
			}
			return go;
		}

		static bool IsEngineBase(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(object);
		}

		/// <summary>
		/// Every instance field below the engine base types is copied, private fields without
		/// SerializeField included, whereas Unity's Instantiate copies only serialized fields and
		/// leaves the rest at the clone's own initial values.
		/// </summary>
		static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
		{
			FieldInfo[] list;
			if (!fields.TryGetValue(type, out list))
			{
				List<FieldInfo> all = new List<FieldInfo>();
				for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
					all.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
				list = all.ToArray();
				fields[type] = list;
			}
			foreach (FieldInfo f in list)
			{
				object v = CopyValue(f.GetValue(src), map);
				if (v != KeepValue)
					f.SetValue(dst, v);
			}
		}

		// Engine objects inside the clone are remapped; lists and arrays are copied; [Serializable] classes
		// are deep-copied; dictionaries, other collections and delegates keep the clone's own initial value.
		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType)
				return v;
			object done;
			if (map.TryGetValue(v, out done))
				return done;
			if (v is Object)
				return v;
			if (v is Delegate)
				return KeepValue;
			Type t = v.GetType();
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				map[v] = a;
				for (int i = 0; i < a.Length; i++)
				{
					object e = CopyValue(a.GetValue(i), map);
					a.SetValue(e == KeepValue ? null : e, i);
				}
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(t);
				map[v] = l;
				foreach (object e in (IList)v)
				{
					object n = CopyValue(e, map);
					l.Add(n == KeepValue ? null : n);
				}
				return l;
			}
			if (v is IEnumerable)
				return KeepValue;
			if (t.IsDefined(typeof(SerializableAttribute), false) && (t.Namespace == null || !t.Namespace.StartsWith("System")))
			{
				object c = RuntimeHelpers.GetUninitializedObject(t);
				map[v] = c;
				CopyFields(v, c, t, map);
				return c;
			}
			return v;
		}
	}
}

// Stand-in for the Unity engine's UnityEngine.Object: fake null after destroy, deferred Destroy, Instantiate, FindObjectOfType.
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public string name
		{
			get
			{
				Component c = this as Component;
				return (object)c != null && (object)c.go != null ? c.go.name : objectName;
			}
			set
			{
				Component c = this as Component;
				if ((object)c != null && (object)c.go != null)
					c.go.name = value;
				else
					objectName = value;
			}
		}

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			if (IsNull(x) || IsNull(y))
				return IsNull(x) && IsNull(y);
			return (object)x == (object)y;
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		/// <summary>
		/// This gives the bare type name, while Unity writes the full one, as in "Cube
		/// (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Engine.DestroyLater(obj); }

		public static void DestroyObject(Object obj) { Engine.DestroyLater(obj); }

		public static void DontDestroyOnLoad(Object target) { Engine.Keep(target); }

		public static Object FindObjectOfType(Type type) { return Engine.Find(type); }

		public static T FindObjectOfType<T>() where T : Object { return (T)Engine.Find(typeof(T)); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null, Quaternion.identity); }

		public static Object Instantiate(Object original, Transform parent) { return Engine.Clone(original, parent, null, Quaternion.identity); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, null, position, rotation); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null, Quaternion.identity); }

		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent, null, Quaternion.identity); }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
	}
}

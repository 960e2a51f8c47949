// Stand-in for the Unity engine's GameObject: components, activation, layer and tag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly Transform tr;
		internal bool active = true;
		internal bool assetRoot;
		internal bool kept;

		public int layer;
		/// <summary>
		/// Any string can be stored as a tag here, while Unity throws when the tag is not defined.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return tr; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed)
					return false;
				for (Transform t = tr; t != null; t = t.parentTr)
				{
					if (!t.go.active || (t.parentTr == null && t.go.assetRoot))
						return false;
				}
				return true;
			}
		}

		internal bool IsAsset
		{
			get
			{
				Transform t = tr;
				while (t.parentTr != null)
					t = t.parentTr;
				return t.go.assetRoot;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			Engine.Refresh(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)(object)c;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			if (c is MonoBehaviour)
				Engine.UpdateState((MonoBehaviour)c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour)
				Engine.behaviours.Add((MonoBehaviour)c);
		}
	}
}

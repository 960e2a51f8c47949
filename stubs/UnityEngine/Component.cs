// Stand-in for the Unity engine's Component, Behaviour and Transform.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }

		public Transform transform { get { return go.tr; } }

		public string tag
		{
			get { return go.tag; }
			set { go.tag = value; }
		}

		public T GetComponent<T>() { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value)
					return;
				enabledFlag = value;
				if (this is MonoBehaviour)
					Engine.UpdateState((MonoBehaviour)this);
			}
		}
	}

	// World values follow the parent chain: position = parent position + parent scale * local position;
	// rotation is kept local.
	public class Transform : Component
	{
		internal Transform parentTr;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 lossyScale { get { return parentTr == null ? localScale : Vector3.Mul(parentTr.lossyScale, localScale); } }

		public Vector3 position
		{
			// Parent rotation is not applied, unlike Unity, so a child of a rotated parent sits
			// where it would under an unrotated one.
			get { return parentTr == null ? localPosition : parentTr.position + Vector3.Mul(parentTr.lossyScale, localPosition); }
			set { localPosition = parentTr == null ? value : Vector3.Div(value - parentTr.position, parentTr.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Transform parent
		{
			get { return parentTr; }
			set { SetParent(value, true); }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		internal void SetParent(Transform p, bool keepWorld)
		{
			if (p == parentTr)
				return;
			Vector3 pos = position;
			Vector3 scale = lossyScale;
			if (parentTr != null)
				parentTr.children.Remove(this);
			parentTr = p;
			if (p != null)
				p.children.Add(this);
			if (keepWorld)
			{
				position = pos;
				localScale = p == null ? scale : Vector3.Div(scale, p.lossyScale);
			}
			Engine.Refresh(go);
		}
	}
}

// Stand-in for the Unity engine's built-in components: colliders, Rigidbody2D, renderers, Sprite, Camera and Animator.

namespace UnityEngine
{
	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public Collision2D(GameObject gameObject) { this.gameObject = gameObject; }

		public GameObject gameObject { get; private set; }
	}

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public sealed class Sprite : Object
	{
	}

	public sealed class Camera : Behaviour
	{
		static Camera fallback;

		// A tagged main camera of the scene, else one kept camera object the stand-in makes.
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Engine.objects)
				{
					if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null)
						return o.GetComponent<Camera>();
				}
				if (fallback == null)
				{
					GameObject go = new GameObject("Main Camera");
					fallback = go.AddComponent<Camera>();
					Object.DontDestroyOnLoad(go);
				}
				return fallback;
			}
		}

		// No projection: world, viewport and screen points are the same numbers.
		public Vector3 WorldToViewportPoint(Vector3 position) { return position; }

		public Vector3 ViewportToWorldPoint(Vector3 position) { return position; }

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }

		public Ray ScreenPointToRay(Vector3 pos) { return new Ray(pos, new Vector3(0f, 0f, 1f)); }
	}

	public sealed class Animator : Behaviour
	{
		public void SetTrigger(string name) { }

		public void SetInteger(string name, int value) { }
	}
}

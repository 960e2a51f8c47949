// Stand-in for the Unity engine's Time, Input, KeyCode and Physics (no simulation: a raycast hits only what Engine.Touch touched).
namespace UnityEngine
{
	public sealed class Time
	{
		public static float timeScale = 1f;

		/// <summary>
		/// This is a fixed step of timeScale/60 seconds, while Unity measures the real time since
		/// the last frame.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }

		public static float time { get { return (float)Engine.time; } }
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public sealed class Input
	{
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && Engine.backDown; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.touchDown; }
	}

	public sealed class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			GameObject go = Engine.touched;
			if (go == null || !go.activeInHierarchy)
				return false;
			Collider c = go.GetComponent<Collider>();
			if (c == null || !c.enabled)
				return false;
			hitInfo.hitCollider = c;
			return true;
		}
	}
}

// Stand-in for the Unity engine's MonoBehaviour and coroutines (Coroutine, YieldInstruction, WaitForSeconds).
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool onEnabled;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// On a destroyed or inactive behaviour this returns null without a message, unlike
			// Unity, which logs an error when the game object is inactive.
			if (destroyed || !go.activeInHierarchy || routine == null)
				return null;
			Coroutine c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			for (System.Type t = GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
				if (m != null)
					return StartCoroutine((IEnumerator)m.Invoke(this, null));
			}
			Debug.Log("Coroutine '" + methodName + "' couldn't be started");
			return null;
		}

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool stopped;
		internal int yieldFrame;
		internal double resumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

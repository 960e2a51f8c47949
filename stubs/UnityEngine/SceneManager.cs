// Stand-in for the Unity engine's scene loading: the switch happens at the start of the next Engine.Frame.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal int scene;

		public bool allowSceneActivation = true;

		public float progress { get; internal set; }

		public bool isDone { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public sealed class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.pendingAsync = null;
			Engine.pendingScene = sceneBuildIndex;
		}

		// Loading itself is instant here, so progress sits at 0.9 until activation is allowed.
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			AsyncOperation op = new AsyncOperation();
			op.scene = sceneBuildIndex;
			op.progress = 0.9f;
			Engine.pendingScene = -1;
			Engine.pendingAsync = op;
			return op;
		}
	}
}

// Stands in for NGUI's SpringPanel, SpringPosition and UI2DSpriteAnimation. The springs reach their
// target on their next Update and switch themselves off; the animation counts frames on unscaled time.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public Vector3 target = new Vector3(0f, 0f, 0f);
	public float strength = 10f;

	void Update()
	{
		Vector3 offset = target - transform.localPosition;
		transform.localPosition = target;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null)
			p.clipOffset = new Vector2(p.clipOffset.x - offset.x, p.clipOffset.y - offset.y);
		enabled = false;
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null)
			sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}
}

public class SpringPosition : MonoBehaviour
{
	public Vector3 target = new Vector3(0f, 0f, 0f);
	public float strength = 10f;

	void Update()
	{
		transform.localPosition = target;
		enabled = false;
	}
}

public class UI2DSpriteAnimation : MonoBehaviour
{
	public int frameIndex = 0;
	public int framerate = 20;

	float mWait;

	void Update()
	{
		if (framerate <= 0)
			return;
		mWait -= Engine.UnscaledDeltaTime;
		if (mWait > 0.0001f)
			return;
		mWait += 1f / framerate;
		frameIndex++;
	}

	public void ResetToBeginning()
	{
		frameIndex = 0;
		mWait = 0f;
	}
}

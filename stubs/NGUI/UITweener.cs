// Stands in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenAlpha, TweenRotation). They run
// on unscaled time, as NGUI's ignoreTimeScale default does, reach their end value after their duration,
// then run onFinished once and disable themselves.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	List<EventDelegate> mTemp;

	protected abstract void OnUpdate(float factor);

	/// <summary>
	/// There is no delay, looping, ping-pong or easing curve here: the factor grows linearly once
	/// and the tween stops at 1, while NGUI's tweens also offer those styles.
	/// </summary>
	void Update()
	{
		mFactor = duration > 0f ? mFactor + Engine.UnscaledDeltaTime / duration : 1f;
		if (mFactor < 0.9999f)
		{
			OnUpdate(mFactor);
			return;
		}
		mFactor = 1f;
		OnUpdate(1f);
		enabled = false;
		mTemp = onFinished;
		onFinished = new List<EventDelegate>();
		EventDelegate.Execute(mTemp);
		foreach (EventDelegate d in mTemp)
			EventDelegate.Add(onFinished, d);
		mTemp = null;
	}

	public void AddOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Add(onFinished, del);
	}

	public void ResetToBeginning()
	{
		mFactor = 0f;
		OnUpdate(0f);
	}

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.mFactor = 0f;
		comp.duration = duration;
		comp.onFinished.Clear();
		if (comp.mTemp != null)
			comp.mTemp.Clear();
		comp.enabled = true;
		return comp;
	}

	protected void ApplyAtOnce()
	{
		if (duration <= 0f)
			OnUpdate(1f);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f)
	{
		transform.localPosition = from + (to - from) * f;
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = comp.transform.localPosition;
		comp.to = pos;
		comp.ApplyAtOnce();
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void OnUpdate(float f)
	{
		transform.localScale = from + (to - from) * f;
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = comp.transform.localScale;
		comp.to = scale;
		comp.ApplyAtOnce();
		return comp;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float mAlpha = 1f;

	float value
	{
		get { UIRect r = GetComponent<UIRect>(); return r != null ? r.alpha : mAlpha; }
		set { UIRect r = GetComponent<UIRect>(); if (r != null) r.alpha = value; else mAlpha = value; }
	}

	protected override void OnUpdate(float f)
	{
		value = from + (to - from) * f;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		comp.ApplyAtOnce();
		return comp;
	}
}

/// <summary>
/// Unlike NGUI's TweenRotation, this one has no Begin helper, so it runs only with from and to set
/// directly.
/// </summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f)
	{
		Vector3 v = from + (to - from) * f;
		transform.localRotation = Quaternion.Euler(v.x, v.y, v.z);
	}
}

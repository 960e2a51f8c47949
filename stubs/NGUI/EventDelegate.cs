// Stands in for NGUI's EventDelegate: a callback, or a method of a MonoBehaviour found by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	// An argument of the method, as the inspector sets it: an object, or a value such as an enum.
	[Serializable]
	public class Parameter
	{
		public object value;

		public Parameter(object value)
		{
			this.value = value;
		}
	}

	public Parameter[] parameters;

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	bool Same(EventDelegate other)
	{
		if (mCallback != null)
			return mCallback == other.mCallback;
		return other.mCallback == null && (object)mTarget == (object)other.mTarget && mMethodName == other.mMethodName;
	}

	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName))
			return false;
		MethodInfo method = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method == null)
		{
			Debug.Log("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
			return false;
		}
		ParameterInfo[] ps = method.GetParameters();
		object[] args = new object[ps.Length];
		// Arguments that the parameters list does not supply get the type's default value (zero,
		// false or null), so a method with more arguments than were set still runs.
		for (int i = 0; i < ps.Length; i++)
			args[i] = parameters != null && i < parameters.Length ? parameters[i].value
				: ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
		// Whatever the target method throws is rethrown as itself, not wrapped in
		// TargetInvocationException.
		try
		{
			method.Invoke(mTarget, args);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		for (int i = 0; i < list.Count; i++)
		{
			EventDelegate del = list[i];
			if (del != null)
				del.Execute();
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate ev = new EventDelegate(callback);
		Add(list, ev);
		return ev;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null)
			return;
		foreach (EventDelegate d in list)
			if (d != null && d.Same(ev))
				return;
		list.Add(ev);
	}
}

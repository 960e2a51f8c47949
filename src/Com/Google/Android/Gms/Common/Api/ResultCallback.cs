/*
 * onResult receives a specific kind of Result, constrained by R : Result, and every Result exposes
 * a Status through getStatus.
 */
using Com.Google.Android.Gms.Common;
using Com.Google.Android.Gms.Common.Api;
using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api
{
	public interface ResultCallback<R> where R : Result
	{
		void onResult(R arg_Result_1);
	}

	public interface Result
	{
		Status getStatus();
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Waits _time seconds before the next step.
/// </summary>
public class cIfTime : cWaveStep
{
	public float _time = 2f;

	public override IEnumerator _Run(cWaveManager wave)
	{
		yield return new WaitForSeconds(_time);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the warning banner for _time seconds before the last round.
/// </summary>
public class cWarning : cWaveStep
{
	public float _time = 2f;

	public override IEnumerator _Run(cWaveManager wave)
	{
		cGameUIManager._GetInst()._WarningUI.SetActive(true);
		yield return new WaitForSeconds(_time);
		cGameUIManager._GetInst()._WarningUI.SetActive(false);
	}
}

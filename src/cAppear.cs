using UnityEngine;
using System.Collections;

/// <summary>
/// Sends _count bacteria of one kind out through the pipes, _gap seconds apart. _appearCount is
/// the number of appear steps before this one, which is where the progress bar stands.
/// </summary>
public class cAppear : cWaveStep
{
	public eBarteriaNUMBER _kind;
	public int _count;
	public int _appearCount;
	public float _gap = 1f;

	public override IEnumerator _Run(cWaveManager wave)
	{
		cGameUIManager._GetInst()._uiProgression._ProGressionContinue(_appearCount + 1);
		for (int i = 0; i < _count; i++)
		{
			wave._Send(_kind);
			yield return new WaitForSeconds(_gap);
		}
	}
}

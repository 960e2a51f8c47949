using System.Collections;

/// <summary>
/// The last step: the stage ends once the last round's bacteria are all gone.
/// </summary>
public class cFinal : cWaveStep
{
	public override IEnumerator _Run(cWaveManager wave)
	{
		_state = _eWaveState.cFinal;
		while (wave._LiveCount() > 0)
			yield return null;
		_state = _eWaveState.Clear;
	}
}

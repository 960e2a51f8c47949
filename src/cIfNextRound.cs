using System.Collections;

/// <summary>
/// Waits until no bacterium of the waves is left on the field, so the next round starts clean.
/// </summary>
public class cIfNextRound : cWaveStep
{
	public override IEnumerator _Run(cWaveManager wave)
	{
		while (wave._LiveCount() > 0)
			yield return null;
	}
}

using System.Collections;

/// <summary>
/// The last step: the stage ends once the last round's bacteria are all gone.
/// </summary>
public class cFinal : cWaveStep
{
	public override IEnumerator _Run(cWaveManager wave)
	{
		while (wave._LiveCount() > 0)
			yield return null;
	}
}

using System.Collections;

/// <summary>
/// A special round: _count bacteria of one kind come out all at once.
/// </summary>
public class cSpecial : cWaveStep
{
	public eBarteriaNUMBER _kind;
	public int _count = 1;

	public override IEnumerator _Run(cWaveManager wave)
	{
		for (int i = 0; i < _count; i++)
			wave._Send(_kind);
		yield return null;
	}
}

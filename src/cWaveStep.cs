using System.Collections;

/// <summary>
/// One step of a stage's wave list (cWaveManager._stageList). cWaveManager runs each step's _Run
/// to its end, in order.
/// </summary>
public abstract class cWaveStep
{
	public abstract IEnumerator _Run(cWaveManager wave);
}

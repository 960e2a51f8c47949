using UnityEngine;

/// <summary>
/// The stage's progress bar: how many of the _max appear steps have begun.
/// </summary>
public class cUIProgression : MonoBehaviour
{
	public UISprite _bar;
	public int _count;
	public int _max = 1;

	public void _ProGressionContinue(int count)
	{
		_count = count;
		_bar.fillAmount = (float)_count / _max;
	}
}

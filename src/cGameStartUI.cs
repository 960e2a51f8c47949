using UnityEngine;
using System.Collections;

/// <summary>
/// The READY/START banner. When its animation ("_Start" or "_Continue") has played, the stage
/// runs: cMainGame._Start is set and the wave manager is switched on.
/// </summary>
public class cGameStartUI : MonoBehaviour
{
	public Animator _animator;
	public float _aniTime = 2f;

	public void _SetAni(string trigger)
	{
		_animator.SetTrigger(trigger);
		StartCoroutine(_iAniEnd());
	}

	IEnumerator _iAniEnd()
	{
		yield return new WaitForSeconds(_aniTime);
		_AniEnd();
	}

	/// <summary>
	/// The animation's end event.
	/// </summary>
	public void _AniEnd()
	{
		cMainGame._GetInst()._Start = true;
		cMainGame._GetInst()._waveManager.gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// A pipe on the field that bacteria (and gold in gold fever) come out of. An object put in comes
/// out at the pipe's mouth; the pipe is busy for _outTime seconds.
/// </summary>
public class cPipe : MonoBehaviour
{
	public bool _empty = true;
	public float _outTime = 0.5f;
	public Animator _animator;
	public AudioSource _sound;

	public void _StartSound()
	{
		_sound.Play();
	}

	public Animator _GetAnimator()
	{
		return _animator;
	}

	/// <summary>
	/// Gold fever passes null when all its gold pieces are out; nothing comes out then.
	/// </summary>
	public void _InPipe(GameObject obj)
	{
		if (obj == null)
			return;
		_empty = false;
		obj.transform.position = transform.position;
		obj.SetActive(true);
		StartCoroutine(_iOut());
	}

	IEnumerator _iOut()
	{
		yield return new WaitForSeconds(_outTime);
		_empty = true;
	}
}

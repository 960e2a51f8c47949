using UnityEngine;

/// <summary>
/// The play scenes' sound clips and the AudioSource (on the same object) that plays them.
/// </summary>
public class cSoundManager : MonoBehaviour
{
	public AudioClip _GameRSG;
	public AudioClip _OkButton;
	public AudioClip _GameDeath;
	public AudioClip _GameClear;
	public AudioClip _GameFail;
	public AudioClip _UI_rubyget;
	public AudioClip _Bac_Coll;
	public AudioClip _GameMushSet;

	AudioSource _sound;

	public AudioSource _GetSound()
	{
		if (_sound == null)
		{
			_sound = GetComponent<AudioSource>();
		}
		return _sound;
	}

	public void _PlaySoundGameMushSet()
	{
		_GetSound().PlayOneShot(_GameMushSet);
	}
}

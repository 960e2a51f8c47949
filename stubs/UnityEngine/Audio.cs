// Stand-in for the Unity engine's audio: AudioSource and AudioClip play nothing; AudioMixer keeps its exposed values.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public float volume = 1f;

		public void Play()
		{
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();

		public bool SetFloat(string name, float value)
		{
			values[name] = value;
			return true;
		}

		public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }

		public override string ToString() { return string.Join(", ", values.Select(v => v.Key + " " + v.Value + " dB")); }
	}
}

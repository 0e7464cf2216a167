// Stand-in for UnityEngine.AudioClip, AudioSource and AudioListener: state holders; no sound is played.
using UnityEngine.Audio;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		private bool m_Playing;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public AudioMixerGroup outputAudioMixerGroup { get; set; }

		// A clip "plays" until stopped when looping; a one-time play has no length here, so it ends at once
		// unless loop is set.
		public bool isPlaying { get { return m_Playing && clip != null && loop; } }

		public void Play() { m_Playing = true; }
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object
	{
		public AudioMixer audioMixer { get; internal set; }
	}

	public class AudioMixer : Object
	{
		private readonly System.Collections.Generic.Dictionary<string, float> m_Values = new System.Collections.Generic.Dictionary<string, float>();

		public bool SetFloat(string name, float value) { m_Values[name] = value; return true; }
		public bool GetFloat(string name, out float value) { return m_Values.TryGetValue(name, out value); }
	}
}

// Part of the stand-in of the Unity engine (state only; nothing is heard): sound sources record what they play.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, isPlaying;
		// Names of the clips played, oldest first.
		public List<string> played = new List<string>();

		public void Play()
		{
			if (clip == null) return;
			played.Add(clip.name);
			isPlaying = true;
		}
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { if (c != null) played.Add(c.name); }
		public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
	}
}

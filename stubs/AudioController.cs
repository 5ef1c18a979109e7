// Stand-in for the audio toolkit and the sound device: it keeps the music now playing and the effects
// started and not stopped, so the host can print them; it makes no sound.
using System.Collections.Generic;

public static class AudioController {
	public static string music;
	public static List<string> effects = new List<string>();

	public static void PlayMusic (string audioID) { music = audioID; }

	public static void StopMusic () { music = null; }

	public static void Play (string audioID) {
		if(!effects.Contains(audioID))
			effects.Add(audioID);
	}

	public static bool IsPlaying (string audioID) { return music == audioID || effects.Contains(audioID); }

	public static void Stop (string audioID) { effects.Remove(audioID); }
}

// Stand-in for Sound Manager Pro (SoundManager): plays nothing and keeps the mute state.
using System;
using UnityEngine;

public enum SoundDuckingSetting { DoNotDuck }

public class SoundManager : MonoBehaviour
{
	static bool musicMuted;
	static bool sfxMuted;

	public static void MuteMusic(bool toggle) { musicMuted = toggle; }
	public static void MuteSFX(bool toggle) { sfxMuted = toggle; }
	public static bool IsMusicMuted() { return musicMuted; }
	public static bool IsSFXMuted() { return sfxMuted; }

	/// <summary>A blank clip named after the clip asked for.</summary>
	public static AudioClip Load(string clipName)
	{
		return (AudioClip)CreatePlaceholder(typeof(AudioClip), clipName);
	}

	public static AudioClip LoadFromGroup(string groupName)
	{
		return (AudioClip)CreatePlaceholder(typeof(AudioClip), groupName);
	}

	/// <summary>Nothing is played; there is no audio source to give back.</summary>
	public static AudioSource PlaySFX(string clipName, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default(Vector3), Action<AudioSource> runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
	{
		return null;
	}

	public static AudioSource PlaySFX(AudioClip clip, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default(Vector3), Action<AudioSource> runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
	{
		return null;
	}
}

// Stands in for the SoundManager asset (static API); nothing plays, SFX are logged.
using System.Collections.Generic;
using UnityEngine;

public static class SoundManager
{
	static Dictionary<string, List<AudioClip>> groups = new Dictionary<string, List<AudioClip>>();
	static Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
	static List<SoundConnection> connections = new List<SoundConnection>();
	static float music = 1f, sfx = 1f;

	public static bool GroupNameIsValid(string group) => groups.ContainsKey(group);
	public static void CreateSFXGroup(string group) => groups[group] = new List<AudioClip>();
	public static bool ClipNameIsValid(string clipName) => clips.ContainsKey(clipName);
	/// <summary>
	/// The path argument is ignored and a new empty clip named clipName comes back, so the result
	/// is never null, whereas the asset loads the clip from that path.
	/// </summary>
	public static AudioClip Load(string clipName, string path) => new AudioClip { name = clipName };
	public static void SaveSFX(AudioClip clip, string group)
	{
		clips[clip.name] = clip;
		groups[group].Add(clip);
	}

	// One connection (its music) per level name.
	public static SoundConnection GetSoundConnectionForThisLevel(string level) => connections.Find(c => c.level == level);
	public static int SoundConnectionsContainsThisLevel(string level) => connections.FindIndex(c => c.level == level);
	public static void RemoveSoundConnectionForLevel(string level) => connections.RemoveAll(c => c.level == level);
	public static void AddSoundConnection(SoundConnection con) => connections.Add(con);

	public static void SetVolumeMusic(float volume) => music = volume;
	public static float GetVolumeMusic() => music;
	public static void SetVolumeSFX(float volume) => sfx = volume;
	public static void PlaySFX(string clipName) => Debug.Log("SFX " + clipName);

	// Empties everything and resets the volumes.
	public static void Clear()
	{
		groups.Clear();
		clips.Clear();
		connections.Clear();
		music = sfx = 1f;
	}
}

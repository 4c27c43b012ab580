/*
 * Registers SFX clip names by id and a list of sound group names; Start has the IAudioSettings
 * component on the same object fill them through Init. PlaySFX looks up the clip name and passes
 * it to SoundManager, so an id never added throws KeyNotFoundException. Adding the same id twice
 * keeps the last name.
 */
using System.Collections.Generic;
using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Game
{
	public interface IAudioSettings
	{
		void Init();
	}

	/// <summary>
	/// SFX ids and sound groups; the IAudioSettings on the same object registers them at start.
	/// </summary>
	public class AudioManager : SingletonMonoBehaviour<AudioManager>
	{
		public const string TYPE_SFX = "SFX";
		public const string TYPE_SOUND = "SOUND";

		Dictionary<int, string> sfx = new Dictionary<int, string>();
		List<string> sounds = new List<string>();

		void Start()
		{
			GetComponent<IAudioSettings>().Init();
		}

		public void AddSFX(int id, string clipName)
		{
			sfx[id] = clipName;
		}

		public void AddSound(string group)
		{
			sounds.Add(group);
		}

		public void RemoveSound(string group)
		{
			sounds.Remove(group);
		}

		public static void PlaySFX(int id)
		{
			SoundManager.PlaySFX(SingletonMonoBehaviour<AudioManager>.Instance.sfx[id]);
		}

		public static void SetVolumeSFX(float volume)
		{
			SoundManager.SetVolumeSFX(volume);
		}
	}
}

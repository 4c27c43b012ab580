// Stands in for the SoundManager asset's SoundConnection (the music of one level).
using System.Collections.Generic;
using UnityEngine;

public class SoundConnection
{
	public string level;
	public List<AudioClip> soundsToPlay;

	public SoundConnection(string level, params AudioClip[] clips)
	{
		this.level = level;
		soundsToPlay = new List<AudioClip>(clips);
	}
}

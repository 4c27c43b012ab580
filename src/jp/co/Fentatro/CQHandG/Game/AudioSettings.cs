/*
 * Registers every row of the Sounds master asset with the sound system. For SFX rows, the group is
 * created and the clip is loaded at most once, and AudioManager then maps the row's id to the
 * clip. For sound rows, the clip is appended to the group's sound connection, and that connection
 * is rebuilt and added again, so each group is held once.
 */
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQCommon.Common;
using UnityEngine;

namespace jp.co.Fentatro.CQHandG.Game
{
    public class AudioSettings : MonoBehaviour, IAudioSettings
    {

        public virtual void Init()
        {
            Debug.Log("AudioDataMaster Init.");

            // Only the first sheet is read. If the asset fails to load or is not an Entity_audio,
            // master is null and the loop throws.
            Entity_audio master = Resources.Load("MasterData/Sounds") as Entity_audio;
            foreach (Entity_audio.Param data in master.sheets[0].list)
            {
                if (data.type == AudioManager.TYPE_SFX)
                {
                    if (!SoundManager.GroupNameIsValid(data.group))
                    {
                        SoundManager.CreateSFXGroup(data.group);
                    }
                    // A clip name already saved is not loaded again, but its id is still
                    // registered below, so several ids can share one clip.
                    if (!SoundManager.ClipNameIsValid(data.clipname))
                    {
                        SoundManager.SaveSFX(SoundManager.Load(data.clipname, data.path), data.group);
                    }
                    SingletonMonoBehaviour<AudioManager>.Instance.AddSFX(data.id, data.clipname);

                }
                else if (data.type == AudioManager.TYPE_SOUND)
                {
                    AudioClip clip = SoundManager.Load(data.clipname, data.path);
                    SoundConnection con = SoundManager.GetSoundConnectionForThisLevel(data.group);
                    AudioClip[] clips = null;
                    if (con == null)
                    {
                        clips = new AudioClip[1];
                        clips[0] = clip;
                    }
                    else
                    {
                        // Example: a group holding two clips gains a third, and the new clip is
                        // placed last, which keeps master row order.
                        clips = new AudioClip[con.soundsToPlay.Count + 1];
                        con.soundsToPlay.CopyTo(clips);
                        clips[con.soundsToPlay.Count] = clip;
                    }
                    con = new SoundConnection(data.group, clips);
                    // The old connection and its AudioManager entry are removed before the rebuilt
                    // one is added, so a group never appears twice.
                    int index = SoundManager.SoundConnectionsContainsThisLevel(data.group);
                    if (index != -1)
                    {
                        SoundManager.RemoveSoundConnectionForLevel(data.group);
                        SingletonMonoBehaviour<AudioManager>.Instance.RemoveSound(data.group);
                    }
                    SoundManager.AddSoundConnection(con);
                    SingletonMonoBehaviour<AudioManager>.Instance.AddSound(data.group);
                }

            }

        }		
    }
}

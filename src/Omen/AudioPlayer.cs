/*
 * Keeps two lists of channels, music and sound, where a channel's number is its index and each
 * channel wraps an AudioSource added to this object. Every public play goes through play, or
 * through playAndRamp for a pitch or volume change, and play calls getChannel to create sources up
 * to the asked number. Update then moves each running ramp one frame further. The music and sound
 * mute flags are given to channels when they are made and reapplied by AllMusicMute and
 * AllSoundMute; SharedInstance is set in Awake.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Omen
{
    /// <summary>
    /// Plays clips on numbered channels, each its own AudioSource on this object; music and sound
    /// have separate channel sets. A channel is made on its first use. Play calls return the
    /// channel, or -1 when there is no clip to play.
    /// </summary>
    public class AudioPlayer : MonoBehaviour
    {
        class Channel
        {
            public AudioSource source;
            // A ramp moves pitch (or else volume) from rampFrom to rampTo over rampTime seconds
            // of play.
            public bool isRamping;
            public bool isPitchRamp;
            public float rampFrom;
            public float rampTo;
            public float rampTime;
            /// <summary>
            /// Seconds of play counted so far, reset to 0 when a ramp starts.
            /// </summary>
            public float rampElapsed;
        }

        static AudioPlayer _instance;
        /// <summary>
        /// Null until some AudioPlayer's Awake has run.
        /// </summary>
        public static AudioPlayer SharedInstance
        {
            get
            {
                return _instance;
            }
        }

        List<Channel> musicChannels = new List<Channel>();
        List<Channel> soundChannels = new List<Channel>();
        /// <summary>
        /// Given to each channel when it is made, and changed only by AllMusicMute and
        /// AllSoundMute.
        /// </summary>
        bool musicMute;
        bool soundMute;

        /// <summary>
        /// As with AudioManager, the last AudioPlayer to wake up is the shared one.
        /// </summary>
        void Awake()
        {
            _instance = this;
        }

        void Update()
        {
            updateRamps(musicChannels);
            updateRamps(soundChannels);
        }

        void updateRamps(List<Channel> channels)
        {
            foreach (Channel ch in channels)
            {
                // A ramp waits while its channel is paused or stopped.
                if (!ch.isRamping || !ch.source.isPlaying)
                {
                    continue;
                }

                // Counts Unity's Time.deltaTime. Example: pitch from 1 to 2 over 2 seconds; after
                // 0.5 s, t is 0.25 and pitch is 1.25.
                ch.rampElapsed += Time.deltaTime;
                // A rampTime of 0 or less gives t = 1 at once, so the end value is set on the
                // first playing frame.
                float t = ch.rampElapsed >= ch.rampTime ? 1 : ch.rampElapsed / ch.rampTime;
                float value = ch.rampFrom + (ch.rampTo - ch.rampFrom) * t;
                if (ch.isPitchRamp)
                {
                    ch.source.pitch = value;
                }
                else
                {
                    ch.source.volume = value;
                }
                // The ramp stops on the frame it reaches rampTo, leaving the value there.
                ch.isRamping = t < 1;
            }
        }

        Channel getChannel(List<Channel> channels, bool mute, int channel)
        {
            // Grows the list until the index exists: asking for channel 3 on an empty list makes
            // channels 0 to 3, four AudioSources. A negative channel adds none and the indexer
            // throws.
            while (channels.Count <= channel)
            {
                Channel ch = new Channel();
                ch.source = gameObject.AddComponent<AudioSource>();
                // Only new channels take the mute flag here; an existing channel keeps its own.
                ch.source.mute = mute;
                channels.Add(ch);
            }
            return channels[channel];
        }

        int play(List<Channel> channels, bool mute, AudioClip clip, int channel, float pitch, float volume, bool isLoop)
        {
            // Without a clip nothing is created or changed, and -1 comes back.
            if (clip == null)
            {
                return -1;
            }

            Channel ch = getChannel(channels, mute, channel);
            // A new play on a channel ends any ramp running there.
            ch.isRamping = false;
            ch.source.clip = clip;
            ch.source.loop = isLoop;
            ch.source.pitch = pitch;
            ch.source.volume = volume;
            // Play restarts the source from the start of the clip.
            ch.source.Play();
            return channel;
        }

        int playAndRamp(List<Channel> channels, bool mute, AudioClip clip, int channel, float pitch, float volume, bool isLoop, bool isPitchRamp, float rampTo, float time)
        {
            int played = play(channels, mute, clip, channel, pitch, volume, isLoop);
            // The ramp is set only if play succeeded, on the channel it returned.
            if (played >= 0)
            {
                Channel ch = channels[played];
                ch.isRamping = true;
                ch.isPitchRamp = isPitchRamp;
                // The ramp starts from the value just given to play, pitch or volume as chosen.
                ch.rampFrom = isPitchRamp ? pitch : volume;
                ch.rampTo = rampTo;
                ch.rampTime = time;
                ch.rampElapsed = 0;
            }
            return played;
        }

        //--------------------
        public int PlayMusic(AudioClip clip, int channel, bool isLoop, float volume)
        {
            // Music always plays at pitch 1.
            return play(musicChannels, musicMute, clip, channel, 1, volume, isLoop);
        }

        public int PlayMusicAndPicthChange(AudioClip clip, int channel, float pitchBeg, float pitchEnd, float time, float volume, bool isLoop)
        {
            return playAndRamp(musicChannels, musicMute, clip, channel, pitchBeg, volume, isLoop, true, pitchEnd, time);
        }

        public int PlayMusicAndVolumeChange(AudioClip clip, int channel, float volumeBeg, float volumeEnd, float time, float pitch, bool isLoop)
        {
            return playAndRamp(musicChannels, musicMute, clip, channel, pitch, volumeBeg, isLoop, false, volumeEnd, time);
        }

        public int PlaySound(AudioClip clip, int channel, float pitch, float volume, bool isLoop)
        {
            return play(soundChannels, soundMute, clip, channel, pitch, volume, isLoop);
        }

        public int PlaySoundAndPitchChange(AudioClip clip, int channel, float pitchBeg, float pitchEnd, float time, float volume, bool isLoop)
        {
            return playAndRamp(soundChannels, soundMute, clip, channel, pitchBeg, volume, isLoop, true, pitchEnd, time);
        }

        public int PlaySoundAndVolumeChange(AudioClip clip, int channel, float volumeBeg, float volumeEnd, float time, float pitch, bool isLoop)
        {
            return playAndRamp(soundChannels, soundMute, clip, channel, pitch, volumeBeg, isLoop, false, volumeEnd, time);
        }

        //--------------------
        /// <summary>
        /// Stops everything and removes the channels; later plays make them anew.
        /// </summary>
        public void Dispose()
        {
            foreach (Channel ch in musicChannels.Concat(soundChannels))
            {
                ch.source.Stop();
                // Destroy removes the AudioSource component, not this object.
                Destroy(ch.source);
            }
            // After the clear, channel numbers start over from an empty list.
            musicChannels.Clear();
            soundChannels.Clear();
        }

        public void PauseAll()
        {
            foreach (Channel ch in musicChannels.Concat(soundChannels))
            {
                // Paused sources report not playing, so their ramps wait until ResumeAll.
                ch.source.Pause();
            }
        }

        public void ResumeAll()
        {
            foreach (Channel ch in musicChannels.Concat(soundChannels))
            {
                ch.source.UnPause();
            }
        }

        public void StopAll()
        {
            foreach (Channel ch in musicChannels.Concat(soundChannels))
            {
                ch.source.Stop();
            }
        }

        public void StopMusic(int channel)
        {
            // Stop, pause, resume and mute on a number not yet used create that channel, and any
            // lower ones, first.
            getChannel(musicChannels, musicMute, channel).source.Stop();
        }

        public void PauseMusic(int channel)
        {
            getChannel(musicChannels, musicMute, channel).source.Pause();
        }

        public void ResumeMusic(int channel)
        {
            getChannel(musicChannels, musicMute, channel).source.UnPause();
        }

        public void MusicMute(int channel, bool mute)
        {
            // A per-channel mute that the next AllMusicMute overrides.
            getChannel(musicChannels, musicMute, channel).source.mute = mute;
        }

        /// <summary>
        /// Mutes or unmutes every music channel, and channels made later too.
        /// </summary>
        public void AllMusicMute(bool mute)
        {
            musicMute = mute;
            foreach (Channel ch in musicChannels)
            {
                ch.source.mute = mute;
            }
        }

        public void StopSound(int channel)
        {
            getChannel(soundChannels, soundMute, channel).source.Stop();
        }

        public void SoundMute(int channel, bool mute)
        {
            getChannel(soundChannels, soundMute, channel).source.mute = mute;
        }

        public void AllSoundMute(bool mute)
        {
            // Also sets the flag that new sound channels take.
            soundMute = mute;
            foreach (Channel ch in soundChannels)
            {
                ch.source.mute = mute;
            }
        }
    }
}

/*
 * Plays clips by name on numbered channels of a shared AudioPlayer. CreateStartupAudioPools runs
 * in Awake, in Start or by hand, as startupPoolMode selects. It loads each configured clip from
 * Resources and gives it a channel range from channelBegin up to but not including channelEnd,
 * with a cursor for the next channel. Music plays cycle the cursor through the range. While
 * IsSoundPlayLimit is on, sound plays stop at the end of the range and Update resets every cursor
 * each frame, so the limit caps plays per clip per frame. Stop, pause, resume and mute by name act
 * on the channel a clip last played on.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Omen
{
    public class AudioManager : MonoBehaviour
    {

        /// <summary>
        /// Chooses when CreateStartupAudioPools runs: in Awake, in Start, or only when called from
        /// outside.
        /// </summary>
        public enum StartupPoolMode
        {
            Awake,
            Start,
            CallManually
        }

        //----------
        public const float BGMVolume = 0.4f;
        public const float SoundVolume = 1.0f;


        public bool SaveAudioConfig = false;
        public StartupPoolMode startupPoolMode;
        public StartupPool[] startupPools;

        /// <summary>
        /// One Resources folder of clips. AudioBundleName is the key under which its clip names are
        /// tracked for unloadRes.
        /// </summary>
        [System.Serializable]

        public class StartupPool
        {
            public string AudioBundleName;
            public string AudioPath;
            public AudioClipConfig[] audioClipConfig;
        }

        /// <summary>
        /// Channel range for one clip, with channelEnd exclusive: begin 2 and end 5 give channels
        /// 2, 3 and 4.
        /// </summary>
        [System.Serializable]
        public class AudioClipConfig
        {
            public string audioName;
            public int channelBegin;
            public int channelEnd;
        }

        //----------

        class AudioClipRes
        {
            /// <summary>
            /// Runtime state of one loaded clip. curChannel is the next channel to use; lastChannel
            /// is the channel most recently returned by AudioPlayer, and stays -1 until the first
            /// successful play.
            /// </summary>
            public AudioClip audioClip;
            public int channelBegin;
            public int channelEnd;
            public int curChannel;
            public int lastChannel = -1;

        }

        /// <summary>
        /// When true, sound plays stop at the end of each clip's range and Update resets every
        /// cursor each frame. When false, sounds keep advancing the cursor past channelEnd with no
        /// wrap.
        /// </summary>
        public bool IsSoundPlayLimit = true;

        /// <summary>
        /// Clip state keyed by clip name. Names must be unique across all bundles, because
        /// Dictionary.Add throws on a repeated key.
        /// </summary>
        Dictionary<string, AudioClipRes> audioClipResList;
        /// <summary>
        /// Clip names per bundle name, used to skip bundles already loaded and to find what
        /// unloadRes removes.
        /// </summary>
        Dictionary<string, List<string>> audioClipNameList;

        /// <summary>
        /// Makes CreateStartupAudioPools run its body only once per component.
        /// </summary>
        bool startupPoolsCreated;

        static AudioManager _instance;
        public static AudioManager SharedInstance
        {
            get
            {
                return _instance;
            }
        }

        void Awake()
        {
            // The most recent Awake wins, so with two managers SharedInstance points at the later
            // one.
            _instance = this;

            if (startupPoolMode == StartupPoolMode.Awake)
            {
                this.CreateStartupAudioPools();
            }
        }

        void Start()
        {

            if (startupPoolMode == StartupPoolMode.Start)
            {
                this.CreateStartupAudioPools();
            }
        }

        void Update()
        {
            if (!IsSoundPlayLimit)
            {
                return;
            }

            // The dictionary is created only by CreateStartupAudioPools, so with CallManually this
            // loop needs the caller to have made that call first.
            foreach (string key in audioClipResList.Keys)
            {
                // Each entry returns to channelBegin, which lets PlaySound work again for a clip
                // that used its whole range during the last frame.
                AudioClipRes res = this.getAudioClipRes(key);

                res.curChannel = res.channelBegin;
            }


        }


        public void CreateStartupAudioPools()
        {
            if (!startupPoolsCreated)
            {
                startupPoolsCreated = true;
                audioClipResList = new Dictionary<string, AudioClipRes>();
                audioClipNameList = new Dictionary<string, List<string>>();
                var pools = startupPools;
                if (pools != null && pools.Length > 0)
                {
                    for (int i = 0; i < pools.Length; ++i)
                    {
                        this.CreateAudioPool(pools[i].AudioBundleName, pools[i].AudioPath,ref pools[i].audioClipConfig);
                    }
                }
            }
        }

        private void CreateAudioPool(string bundleName, string path, ref AudioClipConfig[] audioClipConfig)
        {
            // A null config list or a bundle name already seen makes the call do nothing.
            if (audioClipConfig != null && !audioClipNameList.ContainsKey(bundleName))
            {
                loadRes(bundleName, path,ref audioClipConfig);
            }
        }

        public void saveConfig()
        {
            if (SaveAudioConfig)
            {

            }
        }

        public void loadRes(string bundleName, string path,ref AudioClipConfig[] audioClipConfig)
        {
            // A bundle that is already loaded is skipped whole, so loading it with a changed
            // config needs unloadRes first.
            if (audioClipNameList.ContainsKey(bundleName))
            {
                return;
            }

            List<string> audioList = new List<string>();
            audioClipNameList.Add(bundleName, audioList);

            
            int len = audioClipConfig.Length;
            
            // Clips load from path + "/" + audioName under a Resources folder: path "Audio" and
            // name "shot" load "Audio/shot".
            path += "/";
            
            for (int i = 0; i < len; ++i)
            {
                AudioClipRes res = new AudioClipRes();
                // Resources.Load returns null when no asset matches, and the entry is still added
                // with a null clip.
                res.audioClip = Resources.Load<AudioClip>(path + audioClipConfig[i].audioName);
                res.channelBegin = audioClipConfig[i].channelBegin;
                res.channelEnd = audioClipConfig[i].channelEnd;
                res.curChannel = res.channelBegin;
                audioClipResList.Add(audioClipConfig[i].audioName, res);
                audioList.Add(audioClipConfig[i].audioName);
                
            }
            

        }
        
        public void unloadRes(string bundleName)
        {
            if (audioClipNameList.ContainsKey(bundleName))
            {
                List<string> nameList = audioClipNameList[bundleName];

                for (int i = 0, len = nameList.Count; i < len; ++i)
                {
                    // Once the names are removed, later plays of them log that the clip is not
                    // loaded and return -1, and loadRes accepts the bundle again.
                    audioClipResList.Remove(nameList[i]);
                }
                audioClipNameList.Remove(bundleName);

            }
        }


        /// <summary>
        /// Returns null for an unknown name instead of throwing; every play method checks for that.
        /// </summary>
        AudioClipRes getAudioClipRes(string audioName)
        {
            AudioClipRes res = null;

            audioClipResList.TryGetValue(audioName, out res);

            return res;
        }

        //--------------------
        public int PlayMusic(string audioName, bool isLoop = true, float volume = BGMVolume)
        {
            int channel = -1;

            AudioClipRes res = this.getAudioClipRes(audioName);


            if (res == null)
            {
                UnityEngine.Debug.Log(audioName + "'s audio Clip is not loaded!");
                return channel;
            }

            // AudioPlayer gets the cursor channel and returns the channel it used. The cursor
            // moves and lastChannel is recorded only when that result is non-negative.
            channel = AudioPlayer.SharedInstance.PlayMusic(res.audioClip, res.curChannel, isLoop, volume);

            if (channel >= 0)
            {
                res.lastChannel = channel;
                ++res.curChannel;
                // Music wraps to channelBegin: begin 0 and end 2 cycle through 0, 1, 0, 1, so
                // looping music reuses its own channels and does not run out.
                if (res.curChannel >= res.channelEnd)
                {
                    res.curChannel = res.channelBegin;
                }

            }
            return channel;
        }

        public int PlayMusicAndPicthChange(string audioName, float pitchBeg, float pitchEnd, float time, float volume = BGMVolume, bool isLoop = false)
        {
            int channel = -1;

            AudioClipRes res = this.getAudioClipRes(audioName);


            if (res == null)
            {
                UnityEngine.Debug.Log(audioName + "'s audio Clip is not loaded!");
                return channel;
            }

            channel = AudioPlayer.SharedInstance.PlayMusicAndPicthChange(res.audioClip, res.curChannel, pitchBeg, pitchEnd, time, volume, isLoop);

            if (channel >= 0)
            {
                res.lastChannel = channel;
                ++res.curChannel;
                if (res.curChannel >= res.channelEnd)
                {
                    res.curChannel = res.channelBegin;
                }

            }
            return channel;
        }

        public int PlayMusicAndVolumeChange(string audioName, int channel, float volumeBeg, float volumeEnd, float time, float pitch = 1, bool isLoop = false)
        {
            int channelRet = -1;

            AudioClipRes res = this.getAudioClipRes(audioName);


            if (res == null)
            {
                UnityEngine.Debug.Log(audioName + "'s audio Clip is not loaded!");
                return channelRet;
            }

            // Plays on the caller's channel rather than the cursor, yet still records the result
            // and advances the cursor with wrap.
            channelRet = AudioPlayer.SharedInstance.PlayMusicAndVolumeChange(res.audioClip, channel, volumeBeg, volumeEnd, time, pitch, isLoop);

            if (channelRet >= 0)
            {
                res.lastChannel = channelRet;
                ++res.curChannel;
                if (res.curChannel >= res.channelEnd)
                {
                    res.curChannel = res.channelBegin;
                }

            }
            return channelRet;
        }

        //--------------------

        public int PlaySound(string audioName, float pitch = 1.0f, float volume = SoundVolume, bool isLoop = false)
        {
            int channel = -1;

            AudioClipRes res = this.getAudioClipRes(audioName);
            if (res == null)
            {
                UnityEngine.Debug.Log(audioName + "'s audio Clip is not loaded!");
                return channel;
            }

            // With the limit on, a clip stops once its range is used up this frame, and the call
            // returns -1 without playing. For example, begin 3 and end 6 allow three plays until
            // Update resets the cursor.
            if (IsSoundPlayLimit && res.curChannel >= res.channelEnd)
            {
                return channel;
            }

            channel = AudioPlayer.SharedInstance.PlaySound(res.audioClip, res.curChannel, pitch, volume, isLoop);

            if (channel >= 0)
            {
                res.lastChannel = channel;
                // Sounds never wrap here; only Update puts the cursor back.
                ++res.curChannel;
            }
            return channel;

        }

        public int PlaySoundAndPitchChange(string audioName, float pitchBeg, float pitchEnd, float time, float volume = SoundVolume, bool isLoop = false)
        {
            int channel = -1;

            AudioClipRes res = this.getAudioClipRes(audioName);
            if (res == null)
            {
                UnityEngine.Debug.Log(audioName + "'s audio Clip is not loaded!");
                return channel;
            }

            // Same per-frame cap as PlaySound.
            if (IsSoundPlayLimit && res.curChannel >= res.channelEnd)
            {
                return channel;
            }

            channel = AudioPlayer.SharedInstance.PlaySoundAndPitchChange(res.audioClip, res.curChannel, pitchBeg, pitchEnd, time, volume, isLoop);

            if (channel >= 0)
            {
                res.lastChannel = channel;
                ++res.curChannel;
            }
            return channel;
        }

        public int PlaySoundAndVolumeChange(string audioName, float volumeBeg, float volumeEnd, float time, float pitch = 1, bool isLoop = false)
        {
            int channel = -1;

            AudioClipRes res = this.getAudioClipRes(audioName);
            if (res == null)
            {
                UnityEngine.Debug.Log(audioName + "'s audio Clip is not loaded!");
                return channel;
            }


            // Same per-frame cap as PlaySound.
            if (IsSoundPlayLimit && res.curChannel >= res.channelEnd)
            {
                return channel;
            }

            channel = AudioPlayer.SharedInstance.PlaySoundAndVolumeChange(res.audioClip, res.curChannel, volumeBeg, volumeEnd, time, pitch, isLoop);

            if (channel >= 0)
            {
                res.lastChannel = channel;
                ++res.curChannel;
            }
            return channel;

        }
        //-------------
        private int getChannel(string audioName)
        {
            AudioClipRes res = this.getAudioClipRes(audioName);
            if (res == null)
            {
                return -1;
            }

            // Returns the channel most recently given out, which the cursor no longer shows once
            // Update resets it; before any play it is the last channel of the range.
            int channel = res.lastChannel;

            if (channel < res.channelBegin)
            {
                channel = res.channelEnd - 1;
            }

            return channel;
        }

        /// <summary>
        /// These bulk calls pass straight to AudioPlayer and change no clip state here.
        /// </summary>
        public void Dispose()
        {
            AudioPlayer.SharedInstance.Dispose();
        }

        public void PauseAll()
        {
            AudioPlayer.SharedInstance.PauseAll();
        }

        public void ResumeAll()
        {
            AudioPlayer.SharedInstance.ResumeAll();
        }

        public void StopAll()
        {
            AudioPlayer.SharedInstance.StopAll();
        }

        public void StopMusic(string audioName)
        {
            // getChannel gives -1 only for an unknown clip name, and these calls by name then do
            // nothing.
            int channel = this.getChannel(audioName);
            if (channel == -1)
            {
                return;
            }
            AudioPlayer.SharedInstance.StopMusic(channel);
        }

        public void PauseMusic(string audioName)
        {
            int channel = this.getChannel(audioName);

            if (channel == -1)
            {
                return;
            }

            AudioPlayer.SharedInstance.PauseMusic(channel);
        }

        public void ResumeMusic(string audioName)
        {
            int channel = this.getChannel(audioName);
            if (channel == -1)
            {
                return;
            }

            AudioPlayer.SharedInstance.ResumeMusic(channel);
        }


        public void MusicMute(string audioName, bool mute = false)
        {
            int channel = this.getChannel(audioName);
            if (channel == -1)
            {
                return;
            }

            AudioPlayer.SharedInstance.MusicMute(channel, mute);
        }

        public void AllMusicMute(bool mute)
        {
            AudioPlayer.SharedInstance.AllMusicMute(mute);
        }

        public void StopSound(string audioName)
        {
            int channel = this.getChannel(audioName);
            if (channel == -1)
            {
                return;
            }
            AudioPlayer.SharedInstance.StopSound(channel);
        }

        public void SoundMute(string audioName, bool mute = false)
        {
            int channel = this.getChannel(audioName);
            if (channel == -1)
            {
                return;
            }
            AudioPlayer.SharedInstance.SoundMute(channel, mute);
        }


        public void AllSoundMute(bool mute)
        {
            AudioPlayer.SharedInstance.AllSoundMute(mute);
        }



    }
}

/*
 * Plays background music on one looping AudioSource and one-shot sounds on another, and lends out
 * pooled UAudioPlayer objects for sounds that need their own source. Mute and volume for both
 * channels are loaded from PlayerPrefs in Init and saved whenever they are applied. Sound settings
 * also reach every player currently lent out. Init must run before playback, because it creates
 * the sources and the pool and installs GetAudioClip_Sound as the clip source for UAudioPlayer.
 * Clips load on first request through HydraResourceMgr and stay cached, and music changes fade
 * through a DOTween sequence.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace RalriDorStatic
{
    // 音效管理
    // 可基于事件的音效
    public class AudioManagerStatic : SingletonStatic<AudioManagerStatic>
    {
        private const string SAVE_BGM_MUTE = "SAVE_BGM_MUTE_KEY";
        private const string SAVE_BGM_VOLUME = "SAVE_BGM_VOLUME_KEY";
        private const string SAVE_SOUND_MUTE = "SAVE_SOUND_MUTE_KEY";
        private const string SAVE_SOUND_VOLUME = "SAVE_SOUND_VOLUME_KEY";

        private AudioSource m_bgmAudioPlayer;
        private AudioSource m_soundAudioPlayer;

        private SimpleItemPool<UAudioPlayer> m_specialSoundPlayerPool;
        /// <summary>
        /// Players currently lent out. PushOneSpecialAudioPlayer only takes back players found
        /// here, so a second push of the same player is ignored.
        /// </summary>
        private readonly List<UAudioPlayer> m_specialSoundPlayerList = new List<UAudioPlayer>();
        /// <summary>
        /// Bgm and sound clips share this cache, sounds keyed by bare name and bgm by "@bgm/" and its
        /// name, so a bgm and a sound with the same name stay apart.
        /// </summary>
        private readonly Dictionary<string, AudioClip> m_clipCacheMap = new Dictionary<string, AudioClip>();       // 没 UnLoad

        private bool m_bgmMute;
        private float m_bgmVolume;
        private bool m_soundMute;
        private float m_soundVolume;

        /// <summary>
        /// Holds the latest fade sequence. PlayBgm and ApplyBgmVolume complete it, with callbacks,
        /// before changing the music source.
        /// </summary>
        private Sequence m_bgmFadeAnim;

        public bool BgmMute => m_bgmMute;
        public float BgmVolume => m_bgmVolume;
        public bool SoundMute => m_soundMute;
        public float SoundVolume => m_soundVolume;

        public override void Init()
        {
            base.Init();

            // Mute is stored as 1 or 0. Missing keys default to unmuted at full volume 1.0.
            m_bgmMute = PlayerPrefs.GetInt(SAVE_BGM_MUTE, 0) == 1;
            m_bgmVolume = PlayerPrefs.GetFloat(SAVE_BGM_VOLUME, 1.0f);
            m_soundMute = PlayerPrefs.GetInt(SAVE_SOUND_MUTE, 0) == 1;
            m_soundVolume = PlayerPrefs.GetFloat(SAVE_SOUND_VOLUME, 1.0f);

            m_bgmAudioPlayer = new GameObject("BgmPlayer").AddComponent<AudioSource>();
            m_bgmAudioPlayer.Stop();
            m_bgmAudioPlayer.loop = true;
            m_bgmAudioPlayer.mute = m_bgmMute;
            m_bgmAudioPlayer.volume = m_bgmVolume;

            // Not looped. PlaySound uses PlayOneShot on it, so overlapping sounds mix on this one
            // source.
            m_soundAudioPlayer = new GameObject("SoundPlayer").AddComponent<AudioSource>();
            m_soundAudioPlayer.Stop();
            m_soundAudioPlayer.mute = m_soundMute;
            m_soundAudioPlayer.volume = m_soundVolume;

            // 特殊声音播放器池子
            var templatePlayer = new GameObject("AudioPlayerTemplate");
            var template = templatePlayer.AddComponent<AudioSource>();
            template.Stop();
            template.mute = m_soundMute;
            template.volume = m_soundVolume;
            // Lets UAudioPlayer.Play resolve names through the sound cache, which loads from
            // resources/@sound.
            UAudioPlayer.ClipGetter = GetAudioClip_Sound;
            m_specialSoundPlayerPool = new SimpleItemPool<UAudioPlayer>(templatePlayer);
        }

        public void PlayBgm(string type)
        {
            // Completing a running fade jumps it to its end, so a pending clip switch and volume
            // restore finish before the new request is judged.
            if (m_bgmFadeAnim != null)
            {
                m_bgmFadeAnim.Complete(true);
            }

            var clip = GetAudioClip_Bgm(type);
            // If the requested clip is already playing, nothing changes. Otherwise the music fades
            // to 0 over 0.5 s, the clip is swapped and started, and it fades up to m_bgmVolume
            // over 0.5 s; the last callback clears m_bgmFadeAnim.
            if (m_bgmAudioPlayer.isPlaying)
            {
                if (m_bgmAudioPlayer.clip == clip)
                {
                    return;
                }

                m_bgmFadeAnim = DOTween.Sequence();
                m_bgmFadeAnim.Append(m_bgmAudioPlayer.DOFade(0.0f, 0.5f));
                m_bgmFadeAnim.AppendCallback(() =>
                {
                    m_bgmAudioPlayer.clip = clip;
                    m_bgmAudioPlayer.Play();
                });
                // Target volume is read now. An ApplyBgmVolume call during the fade completes it
                // first.
                m_bgmFadeAnim.Append(m_bgmAudioPlayer.DOFade(m_bgmVolume, 0.5f));
                m_bgmFadeAnim.AppendCallback(() =>
                {
                    m_bgmFadeAnim = null;
                });
            }
            else
            {
                // With nothing playing, the new clip starts at once and fades in from 0 to
                // m_bgmVolume over 0.5 s.
                m_bgmAudioPlayer.clip = clip;
                m_bgmAudioPlayer.Play();
                m_bgmFadeAnim = DOTween.Sequence();
                m_bgmFadeAnim.Append(m_bgmAudioPlayer.DOFade(m_bgmVolume, 0.5f).From(0.0f));
            }
        }

        public void PlaySound(string type)
        {
            // One-shot playback means a new sound does not cut off earlier ones on the same
            // source.
            var clip = GetAudioClip_Sound(type);
            m_soundAudioPlayer.PlayOneShot(clip);
        }

        public UAudioPlayer PopOneSpecialAudioPlayer()
        {
            // The player is recorded so ApplySoundVolume reaches it until it is pushed back.
            var player = m_specialSoundPlayerPool.Pop();
            m_specialSoundPlayerList.Add(player);
            return player;
        }

        public void PushOneSpecialAudioPlayer(UAudioPlayer player)
        {
            for (var i = 0; i < m_specialSoundPlayerList.Count; i++)
            {
                if (m_specialSoundPlayerList[i] == player)
                {
                    // 重置
                    player.ApplyConfig(false);
                    player.SetPitch(1.0f);
                    player.Stop();
                    m_specialSoundPlayerList.RemoveAt(i);
                    m_specialSoundPlayerPool.Push(player);
                    break;
                }
            }
        }
        
        public void ApplyBgmVolume(float volume, bool mute)
        {
            // A running fade ends first, so it can't tween the volume back afterwards.
            if (m_bgmFadeAnim != null)
            {
                m_bgmFadeAnim.Complete(true);
            }
            // Mute and volume go to the live source and to PlayerPrefs at once. PlayerPrefs.Save
            // is not called here.
            m_bgmMute = m_bgmAudioPlayer.mute = mute;
            PlayerPrefs.SetInt(SAVE_BGM_MUTE, m_bgmMute ? 1 : 0);
            m_bgmVolume = m_bgmAudioPlayer.volume = volume;
            PlayerPrefs.SetFloat(SAVE_BGM_VOLUME, m_bgmVolume);
        }

        public void ApplySoundVolume(float volume, bool mute)
        {
            // No fade is involved. The values go to the one-shot source, are saved, and are pushed
            // to every lent-out player.
            m_soundMute = m_soundAudioPlayer.mute = mute;
            PlayerPrefs.SetInt(SAVE_SOUND_MUTE, m_soundMute ? 1 : 0);
            m_soundVolume = m_soundAudioPlayer.volume = volume;
            PlayerPrefs.SetFloat(SAVE_SOUND_VOLUME, m_soundVolume);
            for (var i = 0; i < m_specialSoundPlayerList.Count; i++)
            {
                m_specialSoundPlayerList[i].ApplyVolume(volume, mute);
            }
        }

        public AudioClip GetAudioClip_Bgm(string type)
        {
            // Loads resources/@bgm/{type}.mp3 with rctRefAdd on first use. Whatever the load
            // returns, null included, is cached and not requested again.
            if (!m_clipCacheMap.TryGetValue("@bgm/" + type, out var clip))
            {
                clip = SingletonStatic<HydraResourceMgr>.Instance.LoadResource<AudioClip>($"resources/@bgm/{type}.mp3", ResourceCacheType.rctRefAdd);
                m_clipCacheMap.Add("@bgm/" + type, clip);
            }
            return clip;
        }

        public AudioClip GetAudioClip_Sound(string type)
        {
            // Same as the music lookup but for resources/@sound, keyed by the bare name.
            if (!m_clipCacheMap.TryGetValue(type, out var clip))
            {
                clip = SingletonStatic<HydraResourceMgr>.Instance.LoadResource<AudioClip>($"resources/@sound/{type}.mp3", ResourceCacheType.rctRefAdd);
                m_clipCacheMap.Add(type, clip);
            }
            return clip;
        }
    }
}

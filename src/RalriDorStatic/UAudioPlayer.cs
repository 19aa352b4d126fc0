/*
 * Wraps one pooled AudioSource, which Init takes from the given transform, and plays clips
 * resolved by name through the static ClipGetter; ClipGetter must be set before Play. m_isPause
 * makes pause and unpause calls reach the source only when the state changes, and Play and Stop
 * reset it. ApplyConfig and ApplyVolume return the player so calls can be chained.
 */
using System;
using UnityEngine;

namespace RalriDorStatic
{
    public class UAudioPlayer : IPoolItem
    {
        public static Func<string, AudioClip> ClipGetter;

        private bool m_isPause;
        private AudioSource m_audioSource;

        public void Init(Transform root)
        {
            m_audioSource = root.GetComponent<AudioSource>();
        }

        public void Play(string type)
        {
            m_audioSource.clip = ClipGetter(type);
            m_audioSource.Play();
            m_isPause = false;
        }

        public void Stop()
        {
            m_audioSource.Stop();
            m_isPause = false;
        }

        public void SetPause(bool pause)
        {
            if (pause && !m_isPause)
            {
                m_audioSource.Pause();
            }
            else if (!pause && m_isPause)
            {
                m_audioSource.UnPause();
            }

            m_isPause = pause;
        }

        public void SetPitch(float pitch)
        {
            m_audioSource.pitch = pitch;
        }

        public UAudioPlayer ApplyConfig(bool loop)
        {
            m_audioSource.loop = loop;
            return this;
        }

        public UAudioPlayer ApplyVolume(float volume, bool mute)
        {
            m_audioSource.volume = volume;
            m_audioSource.mute = mute;
            return this;
        }
    }
}

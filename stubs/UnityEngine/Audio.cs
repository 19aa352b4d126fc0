// Stand-in for UnityEngine.AudioSource (Unity engine): playback state only, no sound; one-shots
// are recorded.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_clip;
        [SerializeField] private float m_volume = 1f;
        [SerializeField] private float m_pitch = 1f;
        [SerializeField] private bool m_loop;
        [SerializeField] private bool m_mute;
        private bool m_playing;
        private bool m_paused;
        private readonly List<AudioClip> m_oneShots = new List<AudioClip>();

        public AudioClip clip { get => m_clip; set => m_clip = value; }
        public float volume { get => m_volume; set => m_volume = Mathf.Clamp01(value); }
        public float pitch { get => m_pitch; set => m_pitch = value; }
        public bool loop { get => m_loop; set => m_loop = value; }
        public bool mute { get => m_mute; set => m_mute = value; }

        // Stays true from Play until Stop or Pause (clips are silent and never end here); false without a clip.
        public bool isPlaying => m_playing && !m_paused && m_clip != null;

        // Stand-in only: every clip passed to PlayOneShot, in call order.
        public IReadOnlyList<AudioClip> oneShots => m_oneShots;

        public void Play()
        {
            m_playing = true;
            m_paused = false;
        }

        public void Stop()
        {
            m_playing = false;
            m_paused = false;
        }

        public void Pause()
        {
            if (m_playing)
            {
                m_paused = true;
            }
        }

        public void UnPause()
        {
            m_paused = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            m_oneShots.Add(clip);
        }
    }
}

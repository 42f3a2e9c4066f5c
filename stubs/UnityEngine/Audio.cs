// Stands in for Unity's AudioSource and AudioSettings: no sound, only the state (clip, volume, playing) on the game clock.
namespace UnityEngine
{
    public class AudioSource : Component
    {
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public float spatialBlend { get; set; }
        public bool loop { get; set; }
        public AudioClip clip { get; set; }

        bool played, paused;
        double start, paused_at;

        public void Play() { PlayScheduled(AudioSettings.dspTime); }

        public void PlayScheduled(double time)
        {
            played = true;
            paused = false;
            start = time;
        }

        public void Pause()
        {
            if (!played || paused) return;
            paused = true;
            paused_at = AudioSettings.dspTime;
        }

        public void UnPause()
        {
            if (!paused) return;
            paused = false;
            start += AudioSettings.dspTime - paused_at;
        }

        public bool isPlaying
        {
            get
            {
                if (!played || paused || !clip) return false;
                return loop || AudioSettings.dspTime - start < clip.length / System.Math.Abs(pitch);
            }
        }
    }

    public static class AudioSettings
    {
        /// <summary>
        /// Here dspTime is the frame count divided by 60 and advances only when a frame runs,
        /// whereas Unity's follows the audio hardware clock in real time.
        /// </summary>
        public static double dspTime { get { return EngineLoop.now; } }
    }
}

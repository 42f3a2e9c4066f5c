// Replaces the Introloop asset's IntroloopAudio: a clip with a volume and intro/loop boundaries, loaded through Resources.Load(path, typeof(IntroloopAudio)).
using System;
using UnityEngine;

namespace E7.Introloop
{
    public class IntroloopAudio : UnityEngine.Object
    {
        public float Volume = 1f;
        public AudioClip audioClip;
        public double introBoundary;
        public double loopingBoundary;

        static IntroloopAudio() { Resources.loader_hook = load; }

        // The clip at that path, looping whole: intro 0, loop end at the clip's length.
        static UnityEngine.Object load(string path, Type type)
        {
            if (type != typeof(IntroloopAudio)) return null;
            AudioClip clip = Resources.Load<AudioClip>(path);
            if (clip == null) return null;
            return new IntroloopAudio { name = clip.name, audioClip = clip, introBoundary = 0.0, loopingBoundary = clip.length };
        }
    }
}

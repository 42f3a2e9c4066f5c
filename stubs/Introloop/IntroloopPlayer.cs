// Replaces the Introloop asset's IntroloopPlayer: two tracks of two sources each, the clip looping on the first.
using UnityEngine;

namespace E7.Introloop
{
    public class IntroloopPlayer : MonoBehaviour
    {
        float spatial_blend = 1f;

        // The project reaches its player through its own object, so there is no static instance to keep.
        public void SetStaticInstance() { }

        public void Set2DSpatialBlend() { spatial_blend = 0f; }

        // Builds (once) "Music Track 1" and "Music Track 2", each with "Source1" and "Source2" holding an AudioSource,
        // and plays the clip looping on Music Track 1/Source1 at the audio's volume.
        public void Play(IntroloopAudio audio)
        {
            AudioSource first = null;
            for (int t = 1; t <= 2; t++)
            {
                Transform track = child(transform, "Music Track " + t);
                for (int s = 1; s <= 2; s++)
                {
                    GameObject source = child(track, "Source" + s).gameObject;
                    AudioSource a = source.GetComponent<AudioSource>() ?? source.AddComponent<AudioSource>();
                    a.clip = audio.audioClip;
                    a.volume = audio.Volume;
                    a.spatialBlend = spatial_blend;
                    if (first == null) first = a;
                }
            }
            first.loop = true;
            first.Play();
        }

        static Transform child(Transform parent, string name)
        {
            Transform t = parent.Find(name);
            if (t) return t;
            GameObject g = new GameObject(name);
            g.transform.SetParent(parent);
            return g.transform;
        }
    }
}

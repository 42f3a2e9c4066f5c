/*
 * Plays short sound effects. Start loads five clips from Resources/se. Each PlaySFX call picks a
 * clip index by playingMode, adds a fresh AudioSource to this GameObject with random pitch and
 * volume, plays it, and schedules that component's destruction when the clip ends. lastIndex is
 * the only state carried between calls. Start has to run before PlaySFX, since audioClips stays
 * null until then.
 */
using System;
using UnityEngine;


public class testse : MonoBehaviour
{
    public enum PlayingMode
    {
        Sequential,  // 順番に再生
        Shuffle,     // ランダムに再生（最後に再生したもの以外シャッフル）
        FullRandom,  // 完全にランダムで再生
    }
    [Range(0f, 1f)]
    public float minVolume;
    private AudioClip[] audioClips;
    public PlayingMode playingMode = PlayingMode.Shuffle;
    [Range(0f, 1f)]
    public float maxVolume = 1f;
    [Range(0f, 2f)]
    public float maxPitchVariation = 1f;

    /// <summary>
    /// Starting at -1 makes the first Sequential call play clip 0.
    /// </summary>
    private int lastIndex = -1;

    void Start()
    {
        audioClips = new AudioClip[5];
        audioClips[0] = (AudioClip)Resources.Load("se/Action1");
        audioClips[1] = (AudioClip)Resources.Load("se/Action2");
        audioClips[2] = (AudioClip)Resources.Load("se/Action3");
        audioClips[3] = (AudioClip)Resources.Load("se/Action4");
        audioClips[4] = (AudioClip)Resources.Load("se/Action5");
    }

    public void PlaySFX()
    {
        switch (playingMode)
        {
            case PlayingMode.Sequential:
                {
                    lastIndex++;
                    // Wraps after the last clip, so with five clips the order is 0, 1, 2, 3, 4, 0
                    // and so on.
                    if (lastIndex == audioClips.Length)
                    {
                        lastIndex = 0;
                    }
                    break;
                }
            case PlayingMode.Shuffle:
                {
                    int newIndex = -1;

                    // Draws again until the index differs from the previous one, so the same clip
                    // never plays twice in a row.
                    do
                    {
                        newIndex = UnityEngine.Random.Range(0, audioClips.Length);
                    }
                    while (newIndex == lastIndex);

                    lastIndex = newIndex;
                    break;
                }
            case PlayingMode.FullRandom:
                {
                    lastIndex = UnityEngine.Random.Range(0, audioClips.Length);
                    break;
                }
        }


        // AudioSouceをつけたGameObject
        var audioSource = gameObject.AddComponent<AudioSource>();

        // 再生方針をランダムに決める
        audioSource.pitch = Mathf.Pow(2f, maxPitchVariation * (2.0f * UnityEngine.Random.value - 1.0f));
        // The pitch set just before is 2 raised to a value within ±maxPitchVariation, so at most
        // that many octaves down or up: with 1 and a draw of 0.75 the pitch is 2^0.5 ≈ 1.41. The
        // volume is a uniform point between minVolume and maxVolume.
        audioSource.volume = minVolume + (maxVolume - minVolume) * UnityEngine.Random.value;
        audioSource.loop = false;
        // spatialBlend 1 makes the source fully 3D, so its loudness depends on the distance to the
        // listener.
        audioSource.spatialBlend = 1;

        audioSource.clip = audioClips[lastIndex]; //  AudioClipを入れる
        audioSource.Play();

        if (!audioSource.loop)
        {
            // Dividing by pitch matches the real playback time: a 2 s clip at pitch 2 finishes in
            // 1 s.
            Destroy(audioSource, audioClips[lastIndex].length / audioSource.pitch);
        }
    }

    void StopLoops()
    {
        // Removes every AudioSource on this GameObject, including any not added by PlaySFX.
        AudioSource[] sources = gameObject.GetComponents<AudioSource>();

        foreach (AudioSource source in sources)
        {
            Destroy(source);
        }
    }
}

using UnityEngine;
using UnityEngine.Audio;

// -> Serializable class that's used as a data structure of one sound
// -> Contains values for audio to load and play

[System.Serializable]
public class Sound
{
    public string name;

    /// <summary>
    /// Clip, volume, pitch and loop are the values a source is set up from.
    /// </summary>
    public AudioClip clip; // -> Loading an audio clip 

    [Range(0f, 1f)]
    public float volume; // -> float values in controlling the audio volume

    [Range(.1f, 3f)]
    public float pitch; // -> float values in controlling the audio pitch

    public bool loop;

    /// <summary>
    /// Hidden from the inspector, so it is assigned at runtime rather than in the editor.
    /// </summary>
    [HideInInspector]
    public AudioSource source;


}

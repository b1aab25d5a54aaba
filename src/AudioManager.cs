using System;
using UnityEngine;

// -> Plays and stops the game's sounds by name, each through its own audio source

public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;

    void Awake()
    {
        foreach (Sound sound in sounds)
        {
            sound.source = gameObject.AddComponent<AudioSource>();
            sound.source.clip = sound.clip;
            sound.source.volume = sound.volume;
            sound.source.pitch = sound.pitch;
            sound.source.loop = sound.loop;
        }
    }

    void Start()
    {
        Play("ambient"); // -> Behind the menu until Play stops it
    }

    public void Play(string name) => Array.Find(sounds, sound => sound.name == name).source.Play();

    public void Stop(string name) => Array.Find(sounds, sound => sound.name == name).source.Stop();
}

using System;
using UnityEngine;

/// <summary>
/// A named sound set in the scene; Awake gives it its own AudioSource.
/// </summary>
[Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    public float volume = 1f;
    public bool loop;

    public AudioSource source;
}

/// <summary>
/// Persistent singleton that plays, stops and keeps the game's named sounds.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;

    public static AudioManager instance;

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.loop = s.loop;
        }
    }

    /// <summary>
    /// An unknown name is logged and ignored.
    /// </summary>
    private Sound FindSound(string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound: " + name + " not found!");
        }
        return s;
    }

    /// <summary>
    /// Plays the sound from the start.
    /// </summary>
    public void Play(string name)
    {
        Sound s = FindSound(name);
        if (s == null)
        {
            return;
        }
        s.source.Play();
    }

    /// <summary>
    /// Starts the sound only when it isn't already playing.
    /// </summary>
    public void PlayWithoutRestart(string name)
    {
        Sound s = FindSound(name);
        if (s == null || s.source.isPlaying)
        {
            return;
        }
        s.source.Play();
    }

    public void Stop(string name)
    {
        Sound s = FindSound(name);
        if (s == null)
        {
            return;
        }
        s.source.Stop();
    }

    public void StopAll()
    {
        foreach (Sound s in sounds)
        {
            s.source.Stop();
        }
    }

    public void StopAllExcept(string name)
    {
        foreach (Sound s in sounds)
        {
            if (s.name != name)
            {
                s.source.Stop();
            }
        }
    }
}

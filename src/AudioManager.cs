/*
 * Plays sound effects by name through one AudioSource on a lazily made object that survives scene
 * loads. Clips load from the Audio/ resource path once each and are then served from the cache;
 * Init, run as a coroutine, preloads the listed ones a frame apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the sound effects by name from one source.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private const string AUDIO_PATH = "Audio/";
    private static readonly string[] CLIPS = { "merge", "gameOver" };

    private static AudioManager _instance;

    private readonly Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();
    private AudioSource _source;

    public static AudioManager Instance
    {
        get
        {
            if (_instance == null)
            {
                var go = new GameObject("AudioManager");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<AudioManager>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        // AddComponent runs Awake at once, so the source exists before Instance returns.
        _source = gameObject.AddComponent<AudioSource>();
    }

    public IEnumerator Init()
    {
        foreach (var name in CLIPS)
        {
            Load(name);
            yield return null;
        }
    }

    /// <summary>
    /// Plays that clip once.
    /// </summary>
    public void Play(string name)
    {
        _source.PlayOneShot(Load(name));
    }

    private AudioClip Load(string name)
    {
        AudioClip clip;
        if (!_clips.TryGetValue(name, out clip))
        {
            // A missing clip loads as null, and that null is cached.
            clip = Resources.Load<AudioClip>(AUDIO_PATH + name);
            _clips[name] = clip;
        }
        return clip;
    }
}

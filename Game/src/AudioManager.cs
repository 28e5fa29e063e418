/*
 * Plays looping background music on one source and short sounds on a growing pool of sources,
 * loading clips from Sound/<name>.mp3 through ResourceManager. Two switches, stored in PlayerPrefs
 * as 1 or 0, gate them. Switching music off mutes it by volume while it keeps playing; switching
 * sound off means new sounds are simply not started.
 */
using Framework;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : SingletonBehaviour<AudioManager>
{
    private const string AUDIO_SUFFIX = ".mp3";
    private const string AUDIO_PATH = "Sound/";

    public AudioSource bgmSource;
    public List<AudioSource> soundSourceList = new List<AudioSource>();

    private string BGM_KEY { get { return "bgm"; } }
    private string SOUND_KEY { get { return "sound"; } }

    private float MAX_BGM_VOLUME = 0.2f;

    private bool _bgmSwitch;
    public bool bgmSwitch
    {
        get
        {
            return _bgmSwitch;
        }
        set
        {
            _bgmSwitch = value;
            bgmSource.volume = _bgmSwitch ? MAX_BGM_VOLUME : 0;
            PlayerPrefs.SetInt(BGM_KEY, value ? 1 : 0);
        }
    }

    private bool _soundSwitch;
    public bool soundSwitch
    {
        get
        {
            return _soundSwitch;
        }
        set
        {
            _soundSwitch = value;
            PlayerPrefs.SetInt(SOUND_KEY, value ? 1 : 0);
        }
    }

    public void Awake()
    {
        bgmSource.loop = true;
        // Missing keys default to 1, so both switches start on for a first run.
        _bgmSwitch = PlayerPrefs.GetInt(BGM_KEY, 1) == 1;
        _soundSwitch = PlayerPrefs.GetInt(SOUND_KEY, 1) == 1;
        PlayBGM("1007");
    }

    private string last_bgm;

    public void PlayBGM(string soundName)
    {
        last_bgm = soundName;
        bgmSource.clip = GetClip(soundName);
        if (bgmSource.clip == null)
        {
            return;
        }
        bgmSource.Play();
        // Volume is applied after every start, so a new track follows the current music switch.
        bgmSource.volume = _bgmSwitch ? MAX_BGM_VOLUME : 0;
    }

    public void Play(string soundName)
    {
        if (!_soundSwitch)
        {
            return;
        }

        var source = GetSource();
        source.clip = GetClip(soundName);
        if (source.clip == null)
        {
            return;
        }
        source.Play();
    }

    private AudioClip GetClip(string soundName)
    {
        // For example, "cancel" becomes the path "Sound/cancel.mp3".
        var path = string.Format("{0}{1}{2}", AUDIO_PATH, soundName, AUDIO_SUFFIX);
        return ResourceManager.inst.LoadAsset<AudioClip>(path);
    }

    private AudioSource GetSource()
    {
        // Takes the first idle source. When all are busy, a new AudioSource is added to this
        // object and kept, so the pool only grows, up to the largest number of overlapping sounds.
        foreach (var e in soundSourceList)
        {
            if (!e.isPlaying)
            {
                return e;
            }
        }
        var source = gameObject.AddComponent<AudioSource>();
        soundSourceList.Add(source);
        return source;
    }
}

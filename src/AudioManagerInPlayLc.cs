/*
 * Plays the game screen's sound effects through a pool of AudioSource components added to this
 * GameObject. Awake registers the singleton, takes the game for its volume setting and loads three
 * clips from Resources. Each play request reuses an idle source or adds a new one. The looping
 * ticking sound keeps its source so a later stop call can end it.
 */
using UnityEngine;
using System.Collections.Generic;
public class AudioManagerInPlayLc : IAudioManager
{
    public static new AudioManagerInPlayLc Instance;
    #region 音效
    AudioClip btnNormalClip;
    AudioClip nearMissClip;
    AudioClip clockTickingClip;
    GamesLc game;
    List<AudioSource> asList = new List<AudioSource>();
    #endregion
    void Awake()
    {
        IAudioManager.Instance = Instance = this;
        game = GameMgrLc.Instance().game;
        nearMissClip = Resources.Load("Audio/NearMiss") as AudioClip;
        btnNormalClip = Resources.Load("Audio/UI/ButtonClick") as AudioClip;
        clockTickingClip = Resources.Load("Audio/UI/ClockTicking") as AudioClip;
    }

    #region play&stop audio source
    public override void OnBtnClick(GameObject obj)
    {
        PlayAudio(btnNormalClip, game.Volume, false);
    }

    public void PlayLockTickingAudio()
    {
        lockTickingAudioSource = PlayAudio(clockTickingClip, game.Volume,true);
    }

    public void StopLockTickingAudio()
    {
        lockTickingAudioSource.Stop();
    }
    #endregion
    /// <summary>
    /// 音效：玩家未爆炸时
    /// </summary>
    public void PlayNearMiss()
    {
        PlayAudio(nearMissClip, game.Volume);
    }

    private AudioSource lockTickingAudioSource;
    AudioSource PlayAudio(AudioClip ac, float volume = 1, bool loop = false)
    {
        for (int i = 0; i < asList.Count; i++)
        {
            // A source that is still playing, including the looping ticking one, is skipped, so
            // overlapping sounds each get their own source.
            if (!asList[i].isPlaying)
            {
                asList[i].clip = ac;
                asList[i].loop = loop;
                asList[i].volume = volume;
                asList[i].Play();
                return asList[i];
            }
        }
        // When every pooled source is busy, the pool grows by one and no code here removes it.
        AudioSource audios = gameObject.AddComponent<AudioSource>();
        asList.Add(audios);
        audios.loop = loop;
        audios.clip = ac;
        audios.volume = volume;
        audios.Play();
        return audios;
    }
}

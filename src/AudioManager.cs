/*
 * Plays music, sound effects, narration and puzzle music through AudioSource components it adds to
 * the main camera, behind a lazily created Instance. One-shot effects go to a pool of up to ten
 * sources, reusing the first idle one, while queued clips play one at a time on the pool's first
 * source. Music changes are fades run by a small state machine: a call sets the state and target
 * clip, and Update lowers the volume, swaps the clip and raises it again. The class is not a
 * MonoBehaviour, so its owner must call Update every frame for queues and fades to advance.
 * Sources lost with a destroyed camera are recreated on next use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base class for managing audio
/// </summary>
public class AudioManager
{
    /// <summary>
    /// PlayerPrefs key for the music toggle, which also gates effects, queued effects and fades.
    /// </summary>
    const string MUSIC_ENABLED = "MUSIC_ENABLED";
    private static AudioManager s_Instance = null;
    private AudioSource m_ImmediateEffect = null;
    /// <summary>
    /// Pool for one-shot effects, grown on demand to ten sources; index 0 doubles as the source for
    /// queued clips.
    /// </summary>
    private List<AudioSource> m_EffectList = null;
    public AudioSource Music = null;
    private AudioSource m_Narration = null;
    public AudioSource PuzzleMusic = null;
    /// <summary>
    /// Clips waiting for pool source 0 to go idle; Update starts at most one per frame.
    /// </summary>
    Queue<AudioClip> m_Queue = new Queue<AudioClip>();
    /// <summary>
    /// While set, Update stops Music every frame, so nothing else can keep it playing until a
    /// TranscendMusicTo call clears the flag.
    /// </summary>
    private bool m_StopMusic = false;
    public static string SongName;
    private bool m_IsMusicOn = true;
    public const string SFX_VOLUME = "SFX_VOLUME";
    public const string MUSIC_VOLUME = "MUSIC_VOLUME";
    private TranscendMusicState m_CurrentTranscendMusicState;
    /// <summary>
    /// The volume fades climb to and SetMusicVolume sets; persisted under MUSIC_VOLUME.
    /// </summary>
    private float m_MaxMusicVolume;
    private float m_SFXVolume;
    private float m_TranscendSpeed;
    private AudioClip m_TranscendMusic;
    /// <summary>
    /// Needs an object tagged MainCamera when first built. The first run stores music as enabled,
    /// and both volumes default to 1 when none is saved.
    /// </summary>
    public AudioManager()
    {
        m_EffectList = new List<AudioSource>();
        if (!PlayerPrefs.HasKey(MUSIC_ENABLED))
            PlayerPrefs.SetInt(MUSIC_ENABLED, 1);
        m_IsMusicOn = PlayerPrefs.GetInt(MUSIC_ENABLED) == 1;
        Music = GameObject.FindGameObjectWithTag("MainCamera").AddComponent<AudioSource>();
        Music.spatialBlend = 0.0f;
        m_MaxMusicVolume = PlayerPrefs.HasKey(MUSIC_VOLUME) ? PlayerPrefs.GetFloat(MUSIC_VOLUME) : 1f;
        m_SFXVolume = PlayerPrefs.HasKey(SFX_VOLUME) ? PlayerPrefs.GetFloat(SFX_VOLUME) : 1f;
        Music.volume = m_MaxMusicVolume;
        m_ImmediateEffect = GameObject.FindGameObjectWithTag("MainCamera").AddComponent<AudioSource>();
    }

    public static AudioManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new AudioManager();
            }
            return s_Instance;
        }
    }


    public bool IsPuzzleLoopPlaying()
    {
        if(this.PuzzleMusic !=null)
        {
            return this.PuzzleMusic.isPlaying;
        }
        return false;
    }

    public bool IsMusicPlaying
    {
        // Unity's object truth test makes this false for a missing or destroyed source.
        get => Music && Music.isPlaying;
    }

    public bool IsMusicOn
    {
        get => m_IsMusicOn;
    }

    /// <summary>
    /// The toggle is stored before restarting because the restart fade only begins while music is
    /// on.
    /// </summary>
    public void SetMusic(bool enable)
    {
        m_IsMusicOn = enable;
        PlayerPrefs.SetInt(MUSIC_ENABLED, !m_IsMusicOn ? 0 : 1);
        if (!enable)
            StopMusic();
        else
            RestartMusic();
    }

    /// <summary>
    /// Picks the first idle pooled source; if every source is busy it adds one, up to ten. Example:
    /// three busy sources make a fourth, while with ten busy the effect is dropped. An empty pool
    /// or a destroyed first source makes the pool start over with one fresh source.
    /// </summary>
    public void PlayEffect(ResourcesManager.GameAudio gameAudio)
    {
        if (m_EffectList.Count == 0 || m_EffectList[0] == null)
        {
            m_EffectList.Clear();
            m_EffectList.Add(Camera.main.gameObject.AddComponent<AudioSource>());
        }
        if (m_IsMusicOn)
        {
            for (int i = 0; i < m_EffectList.Count; i++)
            {
                if (m_EffectList[i].isPlaying)
                {
                    if (i == m_EffectList.Count - 1 && m_EffectList.Count < 10)
                    {
                        AudioSource newSource = Camera.main.gameObject.AddComponent<AudioSource>();
                        newSource.clip = ResourcesManager.Instance.GetAudio(gameAudio);
                        newSource.volume = m_SFXVolume;
                        newSource.Play();
                        m_EffectList.Add(newSource);
                        break;
                    }
                }
                else
                {
                    m_EffectList[i].clip = ResourcesManager.Instance.GetAudio(gameAudio);
                    m_EffectList[i].volume = m_SFXVolume;
                    m_EffectList[i].Play();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same pooling as the GameAudio overload, for a clip given directly.
    /// </summary>
    public void PlayEffect(AudioClip gameAudio)
    {
        if (m_EffectList.Count == 0 || m_EffectList[0] == null)
        {
            m_EffectList.Clear();
            m_EffectList.Add(Camera.main.gameObject.AddComponent<AudioSource>());
        }
        if (m_IsMusicOn)
        {
            for (int i = 0; i < m_EffectList.Count; i++)
            {
                if (m_EffectList[i].isPlaying)
                {
                    if (i == m_EffectList.Count - 1 && m_EffectList.Count < 10)
                    {
                        AudioSource newSource = Camera.main.gameObject.AddComponent<AudioSource>();
                        newSource.clip = gameAudio;
                        newSource.volume = m_SFXVolume;
                        newSource.Play();
                        m_EffectList.Add(newSource);
                        break;
                    }
                }
                else
                {
                    m_EffectList[i].clip = gameAudio;
                    m_EffectList[i].volume = m_SFXVolume;
                    m_EffectList[i].Play();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Uses one dedicated source, so each call cuts off the previous immediate effect; the music
    /// toggle is not checked.
    /// </summary>
    public void PlayImmediateEffect(ResourcesManager.GameAudio audio, bool loop = false)
    {
        if (!m_ImmediateEffect)
            m_ImmediateEffect = GameObject.FindGameObjectWithTag("MainCamera").AddComponent<AudioSource>();
        m_ImmediateEffect.volume = m_SFXVolume;
        m_ImmediateEffect.loop = loop;
        m_ImmediateEffect.clip = ResourcesManager.Instance.GetAudio(audio);
        m_ImmediateEffect.Play();
    }

    public void StopImmediateEffect()
    {
        if (!m_ImmediateEffect)
            m_ImmediateEffect = GameObject.FindGameObjectWithTag("MainCamera").AddComponent<AudioSource>();
        m_ImmediateEffect.Stop();
    }

    /// <summary>
    /// The new value is also the peak of later fade-ins.
    /// </summary>
    public void SetMusicVolume(float percentage)
    {
        if (Music == null)
        {
            Music = Camera.main.gameObject.AddComponent<AudioSource>();
        }
        m_MaxMusicVolume = percentage;
        Music.volume = m_MaxMusicVolume;
        PlayerPrefs.SetFloat(MUSIC_VOLUME, m_MaxMusicVolume);
    }

    /// <summary>
    /// Puzzle music follows the effects volume. The immediate effect takes the value on its next
    /// play, and narration is left unchanged.
    /// </summary>
    public void SetSFXVolume(float percentage)
    {
        foreach (AudioSource source in m_EffectList)
        {
            // A pooled source can be gone with the camera it was added to.
            if (source != null)
            {
                source.volume = percentage;
            }
        }
        if (PuzzleMusic != null)
        {
            PuzzleMusic.volume = percentage;
        }
        m_SFXVolume = percentage;
        PlayerPrefs.SetFloat(SFX_VOLUME, percentage);
    }

    /// <summary>
    /// The pool is built first so Update has a source 0 to play the queued clip on.
    /// </summary>
    public void PlayQueuedEffect(ResourcesManager.GameAudio gameAudio)
    {
        if (m_EffectList.Count == 0 || m_EffectList[0] == null)
        {
            m_EffectList.Clear();
            m_EffectList.Add(Camera.main.gameObject.AddComponent<AudioSource>());
        }
        if (m_IsMusicOn)
        {
            m_Queue.Enqueue(ResourcesManager.Instance.GetAudio(gameAudio));
        }
    }

    public void PlayQueuedEffect(AudioClip audioClip)
    {
        if (m_IsMusicOn)
        {
            m_Queue.Enqueue(audioClip);
        }
    }

    /// <summary>
    /// A request while narration is playing is dropped, not queued.
    /// </summary>
    public void PlayNarration(AudioClip narration)
    {
        if (m_Narration == null)
        {
            m_Narration = Camera.main.gameObject.AddComponent<AudioSource>();
        }
        if (!m_Narration.isPlaying)
        {
            m_Narration.clip = narration;
            m_Narration.Play();
        }

    }

    /// <summary>
    /// Starts looping at volume 0; PlayPuzzleMusicNow starts the same way but at the effects
    /// volume.
    /// </summary>
    public void PlayPuzzleMusic(AudioClip puzzleMusic)
    {
        if (PuzzleMusic == null)
        {
            PuzzleMusic = Camera.main.gameObject.AddComponent<AudioSource>();
        }
        PuzzleMusic.volume = 0f;
        PuzzleMusic.clip = puzzleMusic;
        PuzzleMusic.loop = true;
        PuzzleMusic.Play();
    }

    public void PlayPuzzleMusicNow(AudioClip puzzleMusic)
    {
        if (PuzzleMusic == null)
        {
            PuzzleMusic = Camera.main.gameObject.AddComponent<AudioSource>();
        }
		PuzzleMusic.volume = m_SFXVolume;
        PuzzleMusic.clip = puzzleMusic;
        PuzzleMusic.loop = true;
        PuzzleMusic.Play();
    }

    /// <summary>
    /// Pooled like PlayEffect but leaves each source's volume as it was; a new source starts at
    /// AudioSource's default volume of 1.
    /// </summary>
    public void PlayCutsceneEffect(AudioClip sfx)
    {
        if (m_EffectList.Count == 0 || m_EffectList[0] == null)
        {
            m_EffectList.Clear();
            m_EffectList.Add(Camera.main.gameObject.AddComponent<AudioSource>());
        }
        if (m_IsMusicOn)
        {
            for (int i = 0; i < m_EffectList.Count; i++)
            {
                if (m_EffectList[i].isPlaying)
                {
                    if (i == m_EffectList.Count - 1 && m_EffectList.Count < 10)
                    {
                        AudioSource newSource = Camera.main.gameObject.AddComponent<AudioSource>();
                        newSource.clip = sfx;
                        newSource.Play();
                        m_EffectList.Add(newSource);
                        break;
                    }
                }
                else
                {
                    m_EffectList[i].clip = sfx;
                    m_EffectList[i].Play();
                    break;
                }
            }
        }

    }


    /// <summary>
    /// Music jumps to full volume, then Update lowers it at speed per second to zero, swaps in the
    /// clip and raises it back to m_MaxMusicVolume. Example: speed 0.5 with a maximum of 1 takes
    /// two seconds down and two up. With music off nothing changes.
    /// </summary>
    public void TranscendMusicTo(ResourcesManager.GameAudio music,float speed,bool loop = true)
    {
        if (m_IsMusicOn)
        {
            m_CurrentTranscendMusicState = TranscendMusicState.AudioDown;
            m_TranscendMusic = ResourcesManager.Instance.GetAudio(music);
            m_TranscendSpeed = speed;
            m_StopMusic = false;
            if (Music == null)
            {
                Music = Camera.main.gameObject.AddComponent<AudioSource>();
            }
            Music.volume = m_MaxMusicVolume;
            Music.loop = loop;
            m_SimpleFade = false;
        }
    }

    /// <summary>
    /// Same fade for a clip given directly; RestartMusic uses this overload with the current clip.
    /// </summary>
    public void TranscendMusicTo(AudioClip music, float speed,bool loop = true)
    {
        if (m_IsMusicOn)
            m_CurrentTranscendMusicState = TranscendMusicState.AudioDown; m_TranscendMusic = music;
        m_TranscendSpeed = speed;
        m_StopMusic = false;
        if (Music == null)
        {
            Music = Camera.main.gameObject.AddComponent<AudioSource>();
        }

        Music.volume = m_MaxMusicVolume;
        Music.loop = loop;
        m_SimpleFade = false;
    }

    /// <summary>
    /// Only the clip is taken from the given source; that source itself is never played.
    /// </summary>
    public void TranscendMusicTo(AudioSource music, float speed, bool loop = true)
    {
        if (m_IsMusicOn)
            m_CurrentTranscendMusicState = TranscendMusicState.AudioDown;        m_TranscendMusic = music.clip;
        m_TranscendSpeed = speed;
        m_StopMusic = false;
        if (Music == null)
        {
            Music = Camera.main.gameObject.AddComponent<AudioSource>();
        }

        Music.volume = m_MaxMusicVolume;
        Music.loop = loop;
        m_SimpleFade = false;
    }

    public void PauseSounds()
    {
        if (m_Narration)
            m_Narration.Pause();
        for (int i = 0; i < m_EffectList.Count; i++)
        {
            if(m_EffectList[i] != null)
            {
                m_EffectList[i].Pause();
            }
        }
    }

    /// <summary>
    /// Only sources with a nonzero playback position are restarted, so stopped ones stay silent.
    /// </summary>
    public void ResumeSounds()
    {
        if (m_Narration && m_Narration.time != 0)
            m_Narration.Play();
        for (int i = 0; i < m_EffectList.Count; i++)
        {
            if (m_EffectList[i] != null && m_EffectList[i].time != 0)
            {
                m_EffectList[i].Play();
            }
        }
    }

    bool m_SimpleFade = false;
    /// <summary>
    /// Fades Music to zero and stops it instead of swapping clips. Update advances a fade only
    /// while a target clip is set, so this takes effect once some TranscendMusicTo call has stored
    /// one.
    /// </summary>
    public void FadeOut(float volume,float speed)
    {
        if(Music)
        {
            m_CurrentTranscendMusicState = TranscendMusicState.AudioDown;
            m_TranscendSpeed = speed;
            m_SimpleFade = true;
        }
    }

    public void FadeIn(float speed)
    {

    }

    /// <summary>
    /// Stops narration and pooled effects and drops queued clips; music, puzzle music and the
    /// immediate effect keep playing.
    /// </summary>
    public void StopAndClearQueue()
    {
        if (m_Narration)
            m_Narration.Stop();
        m_Queue.Clear();
        if(m_EffectList == null)
            m_EffectList = new List<AudioSource>();
        for (int i = 0; i < m_EffectList.Count; i++)
        {
            if (m_EffectList[i]) m_EffectList[i].Stop();
        }
    }

    public void ClearQueue()
    {
        m_Queue.Clear();
    }

    public void StopMusic()
    {
        if (Music)
        {
            m_StopMusic = true;
            Music.Stop();

        }
    }

    public void RestartMusic()
    {
        if(Music != null)
        {
            Music.Stop();
            // This restarts the current clip, looping as it did, through a fade with the last
            // speed.
            TranscendMusicTo(Music.clip, m_TranscendSpeed, Music.loop);
        }
    }

    public void PauseMusic()
    {
        if (Music)
        {
            Music.Pause();
        }
        if (PuzzleMusic)
        {
            PuzzleMusic.Pause();
        }
    }

    /// <summary>
    /// Play resumes a paused source but starts a stopped one from the beginning.
    /// </summary>
    public void ResumeMusic()
    {
        if(Music)
        {
            Music.Play();
        }
        if(PuzzleMusic)
        {
            PuzzleMusic.Play();
        }
    }

    private enum TranscendMusicState
    {
        Idle,
        AudioDown,
        AudioUp
    }

    public void Update()
    {
        // A queued clip starts only when source 0 is idle, so queued clips play one after another
        // without overlap.
        if (m_Queue.Count > 0 && m_EffectList != null && m_EffectList.Count > 0 && m_EffectList[0] != null && !m_EffectList[0].isPlaying)
        {
            m_EffectList[0].clip = m_Queue.Dequeue();
            m_EffectList[0].volume = m_SFXVolume;
            m_EffectList[0].Play();
        }
        else if (m_Queue.Count > 0 && (m_EffectList.Count == 0 || m_EffectList[0] == null))
        {
            // With no pooled source left, PlayEffect builds the pool anew for the clip.
            PlayEffect(m_Queue.Dequeue());
        }
        if (IsMusicPlaying && m_StopMusic)
        {
            Music.Stop();
        }
        if (m_CurrentTranscendMusicState != TranscendMusicState.Idle && m_TranscendMusic != null)
        {
            switch (m_CurrentTranscendMusicState)
            {
                case TranscendMusicState.AudioDown:
                    if (Music == null)
                    {
                        Music = Camera.main.gameObject.AddComponent<AudioSource>();
                    }
                    Music.volume = Mathf.Max(0f, Music.volume - Time.deltaTime * m_TranscendSpeed);

                    // Mathf.Max clamps to exactly 0, so this equality is reached and the fade
                    // moves on.
                    if (Music.volume == 0)
                    {
                        if (!m_SimpleFade)
                        {
                            m_CurrentTranscendMusicState = TranscendMusicState.AudioUp;
                            Music.clip = m_TranscendMusic;
                            Music.Play();
                        }
                        else
                        {
                            Music.Stop();
                            m_CurrentTranscendMusicState = TranscendMusicState.Idle;
                        }


                    }
                    break;
                case TranscendMusicState.AudioUp:
                    if (Music == null)
                    {
                        Music = Camera.main.gameObject.AddComponent<AudioSource>();
                    }
                    Music.volume = Mathf.Min(m_MaxMusicVolume, Music.volume + Time.deltaTime * m_TranscendSpeed);
                    // Mathf.Min lands exactly on the maximum, so this equality ends the fade.
                    if (Music.volume == m_MaxMusicVolume)
                    {
                        m_CurrentTranscendMusicState = TranscendMusicState.Idle;
                    }

                    break;
            }
        }
    }

    public bool NarrationIsPlaying()
    {
        if (m_Narration && m_Narration.isPlaying) return true;
        return false;
    }

    public bool EffectIsPlaying()
    {
        // Only source 0 is checked, the one queued clips play on.
        if (m_EffectList.Count > 0 && m_EffectList[0] != null)
        {
            return m_EffectList[0].isPlaying;
        }
        return false;
    }

}

/*
 * Plays named clips over a pool of AudioSource components on the same object. The public overloads
 * set the shared isSoundByFriend flag, then call PlaySound, which looks up the clip by name and
 * picks a source. It prefers one already playing that clip (non-solo calls only), then the first
 * idle one, then a busy one other than the last used. VolumeUpdate scales each source's volume by
 * a per-clip factor and, for friend sounds, a friend factor, when DebugAudioVolum is present.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public AudioClip[] soundArray;
    private bool isSoundByFriend = false;
    /// <summary>
    /// Collected once in Awake; sources added later are not used.
    /// </summary>
    private AudioSource[] soundSources;
    private bool isMute = false;
    /// <summary>
    /// Index of the source used last; -1 until the first sound plays.
    /// </summary>
    private int lastSoundUsePlayerIndex = -1;

    public static SoundController m_pIns = null;

    void Awake()
    {
        m_pIns = this;
        isMute = false;
        soundSources = gameObject.GetComponents<AudioSource>();
    }

    void Start()
    {
    }

    public void SetMute(bool _isMute)
    {
    }

    public void PlaySoundByName(string _soundName)
    {
        isSoundByFriend = false;
        PlaySound(_soundName, false);
    }

    public void PlaySoundByName(string _soundName, bool _isFriend)
    {
        // The flag is a field, not a parameter, so it must be set before PlaySound reads it
        // through VolumeUpdate.
        isSoundByFriend = _isFriend;
        PlaySound(_soundName, false);
    }

    public void PlaySoundByNameSolo(string _soundName)
    {
        isSoundByFriend = false;
        PlaySound(_soundName, true);
    }

    public void PlaySoundByNameSolo(string _soundName, bool _isFriend)
    {
        isSoundByFriend = _isFriend;
        PlaySound(_soundName, true);
    }

    private void PlaySound(string _soundName, bool _isSolo)
    {
        if (soundArray == null)
        {
            return;
        }

        AudioClip clip = null;
        // Linear search for the first clip whose name matches exactly; an unknown name plays
        // nothing.
        for (int i = 0; i < soundArray.Length; i++)
        {
            if (soundArray[i] != null && soundArray[i].name == _soundName)
            {
                clip = soundArray[i];
                break;
            }
        }
        if (clip == null)
        {
            return;
        }

        // Non-solo sounds restart a source already playing the same clip instead of stacking
        // another copy; solo calls skip this so the same clip can overlap.
        if (!_isSolo)
        {
            // restart a source that is already playing this sound
            for (int i = 0; i < soundSources.Length; i++)
            {
                if (soundSources[i].isPlaying && soundSources[i].clip.name == _soundName)
                {
                    if (AudioManager.m_pIns != null)
                    {
                        soundSources[i].volume = AudioManager.m_pIns.soundVolume;
                        VolumeUpdate(_soundName, soundSources[i]);
                    }
                    soundSources[i].clip = clip;
                    soundSources[i].Play();
                    lastSoundUsePlayerIndex = i;
                    return;
                }
            }
        }

        // use the first idle source
        for (int i = 0; i < soundSources.Length; i++)
        {
            if (!soundSources[i].isPlaying)
            {
                if (AudioManager.m_pIns != null)
                {
                    soundSources[i].volume = AudioManager.m_pIns.soundVolume;
                    VolumeUpdate(_soundName, soundSources[i]);
                }
                soundSources[i].clip = clip;
                soundSources[i].Play();
                lastSoundUsePlayerIndex = i;
                return;
            }
        }

        // all sources busy: take over one that was not used last
        for (int i = 0; i < soundSources.Length; i++)
        {
            // With three busy sources and last index 0, source 1 is taken; with a single busy
            // source that was used last, nothing plays.
            if (i == lastSoundUsePlayerIndex)
            {
                continue;
            }
            if (AudioManager.m_pIns != null)
            {
                soundSources[i].volume = AudioManager.m_pIns.soundVolume;
                VolumeUpdate(_soundName, soundSources[i]);
            }
            soundSources[i].clip = clip;
            soundSources[i].Play();
            lastSoundUsePlayerIndex = i;
            return;
        }
    }

    private void VolumeUpdate(string _name, AudioSource _source)
    {
        // Without DebugAudioVolum the plain soundVolume set by the caller stays.
        if (DebugAudioVolum.singleton == null)
        {
            return;
        }

        if (!isSoundByFriend)
        {
            // The volume becomes soundVolume times the clip's factor, e.g. 0.8 × 0.5 = 0.4; friend
            // sounds are also multiplied by the friend coefficient.
            _source.volume = AudioManager.m_pIns.soundVolume * DebugAudioVolum.singleton.AudioVolumUpdate(_name);
        }
        else
        {
            _source.volume = AudioManager.m_pIns.soundVolume * DebugAudioVolum.singleton.AudioVolumUpdate(_name) * DebugAudioVolum.singleton.GetFriendVolumCoefficient();
        }
    }
}

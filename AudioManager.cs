using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's volume settings and switches. musicVolume drives the background music sources of
/// MusicController; soundVolume is read by SoundController for every sound it plays.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager m_pIns = null;

	public float musicVolume = 0.5f;
	public float soundVolume = 1f;

	private bool isMute = false;
	private List<AudioSource> pausedSources = new List<AudioSource>();

	void Awake()
	{
		m_pIns = this;
	}

	/// <summary>
	/// Muting silences the music sources; unmuting gives them musicVolume again.
	/// </summary>
	public void SetMute(bool _isMute)
	{
		isMute = _isMute;
		ApplyMusicVolume();
		if (SoundController.m_pIns != null)
		{
			SoundController.m_pIns.SetMute(_isMute);
		}
	}

	/// <summary>
	/// Pausing stops the music sources that are playing where they are; unpausing plays those
	/// same sources again.
	/// </summary>
	public void SetPause(bool _isPause)
	{
		if (MusicController.m_pIns == null)
		{
			return;
		}
		if (_isPause)
		{
			foreach (AudioSource source in MusicController.m_pIns.audioSource)
			{
				if (source.isPlaying)
				{
					source.Pause();
					pausedSources.Add(source);
				}
			}
		}
		else
		{
			foreach (AudioSource source in pausedSources)
			{
				source.Play();
			}
			pausedSources.Clear();
		}
	}

	public void UpdateMusicVolume(float _volume)
	{
		musicVolume = _volume;
		ApplyMusicVolume();
	}

	private void ApplyMusicVolume()
	{
		if (MusicController.m_pIns == null)
		{
			return;
		}
		foreach (AudioSource source in MusicController.m_pIns.audioSource)
		{
			source.volume = isMute ? 0f : musicVolume;
		}
	}
}

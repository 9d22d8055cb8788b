using UnityEngine;

/// <summary>
/// The background music: one AudioSource on this object per track (0 the scene's background,
/// 1 the story / final-wave track). Volume and pause go through AudioManager.
/// </summary>
public class MusicController : MonoBehaviour
{
	public static MusicController m_pIns = null;

	[HideInInspector]
	public AudioSource[] audioSource;

	void Awake()
	{
		m_pIns = this;
		audioSource = gameObject.GetComponents<AudioSource>();
	}

	/// <summary>
	/// Plays the track at _index, looping or once, and stops the other tracks.
	/// </summary>
	public void PlayMusicByIndex(int _index, bool _isLoop)
	{
		for (int i = 0; i < audioSource.Length; i++)
		{
			if (i != _index)
			{
				audioSource[i].Stop();
			}
		}
		audioSource[_index].loop = _isLoop;
		audioSource[_index].Play();
	}
}

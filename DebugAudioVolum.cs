using UnityEngine;

/// <summary>
/// Tuning of single sounds' loudness: each named sound gets its coefficient on top of the sound
/// volume, and a helper's sounds one more coefficient.
/// </summary>
public class DebugAudioVolum : MonoBehaviour
{
	public static DebugAudioVolum singleton = null;

	// audioNames[i] plays at audioVolums[i] times the sound volume; other sounds at 1.
	public string[] audioNames;
	public float[] audioVolums;
	public float friendVolumCoefficient = 1f;

	void Awake()
	{
		singleton = this;
	}

	public float AudioVolumUpdate(string _name)
	{
		if (audioNames != null)
		{
			for (int i = 0; i < audioNames.Length; i++)
			{
				if (audioNames[i] == _name)
				{
					return audioVolums[i];
				}
			}
		}
		return 1f;
	}

	public float GetFriendVolumCoefficient()
	{
		return friendVolumCoefficient;
	}
}

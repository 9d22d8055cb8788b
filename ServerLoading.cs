using UnityEngine;

/// <summary>
/// The mask shown while a server request is waiting for its answer.
/// </summary>
public class ServerLoading : MonoBehaviour
{
	public static ServerLoading instance;

	public GameObject obj_Loading;

	void Awake()
	{
		instance = this;
	}

	public void Show()
	{
		obj_Loading.SetActive(true);
	}

	public void Hidden()
	{
		obj_Loading.SetActive(false);
	}
}

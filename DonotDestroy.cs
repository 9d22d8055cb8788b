using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads.
/// </summary>
public class DonotDestroy : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        DontDestroyOnLoad(gameObject);
	}
}

/*
 * Keeps its game object, and so its children, across scene loads.
 */
using UnityEngine;

public class InterfaceRoot : MonoBehaviour {

	void Awake() {
		DontDestroyOnLoad(this.gameObject);
	}
}

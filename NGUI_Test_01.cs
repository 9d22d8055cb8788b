using UnityEngine;

public class NGUI_Test_01 : MonoBehaviour {
    public GameObject healthBar;
	// Use this for initialization
	void Start () {

        // Test scene: spawns one health bar at the origin.
        GameObject healthBarInstance = (GameObject)Instantiate(healthBar, new Vector3(0,0,0), Quaternion.identity);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

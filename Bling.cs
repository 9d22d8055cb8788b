using UnityEngine;

public class Bling : MonoBehaviour {

    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Empty message target.
    /// </summary>
    void BlingStart()
    {
        
    }
}

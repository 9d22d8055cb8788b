using UnityEngine;

public class HpController : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Empty; HP updates have no effect here.
    /// </summary>
    void ChangeHP(float Value)
    {

    }
}

using UnityEngine;

public class c3 : MonoBehaviour
{
    public GameObject victory;
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnGUI()
    {
        // Test hotkey plays the victory animation.
        if (Input.GetKeyDown("a"))
        {
            victory.animation.Play();
        }
    }
    /// <summary>
    /// Pauses audio only, not time.
    /// </summary>
    void Pause()
    {
        Debug.Log(":  Pause  ");
        AudioManager.m_pIns.SetPause(true);
    }
}

using UnityEngine;

/// <summary>
/// m_pIns is set in Start, not Awake, so it is still null during other objects' Awake.
/// </summary>
public class Tutorial : MonoBehaviour {
	public static Tutorial m_pIns;

	public int ShowNextButtonStage;
	
	public int Stage_0_LastWave;

	public int Stage_0_Fire;
	public int Stage_0_Ice;
	public int Stage_0_Wind;

	// Use this for initialization
	void Start () {
		m_pIns = this;
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

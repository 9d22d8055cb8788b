using UnityEngine;

public class TipsUnit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// The n ≤ 0 branch is empty, so this currently has no effect.
    /// </summary>
    private void FreshTipsNumber(int n)
    {
        if (n <= 0)
        {
        }
    }
}

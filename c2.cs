using UnityEngine;

public class c2 : MonoBehaviour {
    public GameObject Obj;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Message target for the c1 test.
    /// </summary>
    public void PrefabTest()
    {
        Debug.Log(":  c2 test  ");
    }
}

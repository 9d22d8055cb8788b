using UnityEngine;

public class c1 : MonoBehaviour {
    public GameObject Obj;
	// Use this for initialization
	void Start () {
        // Calls PrefabTest on Obj by name; this test needs a receiver on Obj.
        Obj.SendMessage("PrefabTest");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void PrefabTest()
    {
        Debug.Log(":  PrefabTest  ");
    }
}

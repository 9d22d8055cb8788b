/*
 * Logs the mesh's vertex count once, then each frame lifts the first half of the vertices upward
 * by two units per second and recalculates the bounds to match.
 */
using UnityEngine;

public class CD : MonoBehaviour {

	// Use this for initialization
	void Start () {

        Mesh mesh = GetComponent<MeshFilter>().mesh;
        Vector3[] allover = mesh.vertices;

        Debug.Log("vertices.Length:    " + allover.Length);

	}
	
	// Update is called once per frame
    void Update()
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        Vector3[] allover = mesh.vertices;
        for (int i = 0; i < allover.Length / 2; i++)
        {
            allover[i] += Vector3.up * Time.deltaTime * 2;
        }
        mesh.vertices = allover;
        mesh.RecalculateBounds();
    }
}

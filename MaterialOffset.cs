/*
 * Scrolls the main texture's horizontal offset by -0.0007 each frame with vertical offset fixed at
 * 1; after 1000 frames, x is -0.7.
 */
using UnityEngine;

public class MaterialOffset : MonoBehaviour
{
	public float Speed ;

	private float antToMoveUp;
	
	void Start ()
    {
        antToMoveUp = 0;
    }
    
    void Update ()
    {
        antToMoveUp = (antToMoveUp +0.0007f);

        Vector2 offsetAnt = new Vector2(-antToMoveUp / 1, 1);

        renderer.material.SetTextureOffset("_MainTex", offsetAnt);
	}
	
}

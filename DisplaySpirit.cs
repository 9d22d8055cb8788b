/*
 * Base component with a string index, an overridable empty Init, and self-destruction.
 */
using UnityEngine; public class DisplaySpirit : MonoBehaviour {

	[HideInInspector]
	public string index;

	public virtual void Init()
	{
	}

	public void DestoryIt()
	{
		Destroy(gameObject);
	}
}

/*
 * A Unity component whose only method, Init, has an empty body.
 */
using UnityEngine;

public class ObjectAspect : MonoBehaviour
{
	public void Init()
	{
	}
}

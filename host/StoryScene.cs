// The host's scene table: the Story scene.
using UnityEngine;

public static partial class Scenes
{
	static void Story()
	{
	}
}

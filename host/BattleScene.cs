// The host's scene table: the Battle scene.
using UnityEngine;

public static partial class Scenes
{
	static void Battle()
	{
	}
}

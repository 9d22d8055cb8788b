// The host's scene table: the Menu scene.
using UnityEngine;

public static partial class Scenes
{
	static void Menu()
	{
	}
}

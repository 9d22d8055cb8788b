/*
 * AnimationEnd hands off to LogoScene.instance.NextScence to leave the story.
 */
using UnityEngine;

public class StoryListener : MonoBehaviour 
{
	private void AnimationEnd()
	{
		LogoScene.instance.NextScence();
	}
}

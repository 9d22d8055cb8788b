/*
 * Keeps one callback from SetOnEndCallBack and runs it whenever OnEnd is called.
 */
using UnityEngine;

public class AnimationLinstener : MonoBehaviour {
	private OnEndCallBack onEndCallBack;
	
	public void OnEnd () {
		onEndCallBack();
	}
	
	public void SetOnEndCallBack(OnEndCallBack _callBack)
	{
		onEndCallBack = _callBack;
	}
}

/*
 * Plays a sprite animation for a time the caller gives, then switches its object off and clears
 * isused. Play tries the clip named effectName and falls back to the default clip if that call
 * throws. PlayEnd runs through Invoke once the duration has passed.
 */
using UnityEngine;

public class EffectDurative : MonoBehaviour {
    public string effectName;

    EasyMotion2D.SpriteAnimation animation;
    EasyMotion2D.SpriteRenderer renderer;

    [HideInInspector]
    public bool isused = false;

	// Use this for initialization
	void Awake () {
        animation = GetComponent<EasyMotion2D.SpriteAnimation>();
        renderer = GetComponent<EasyMotion2D.SpriteRenderer>();
	}

    public void Play(float _duration)
    {
        if (null == animation)
        {
            return ;
        }
        try
        {
            animation.Play(effectName);
        }
        catch
        {
            animation.Play();
        }

        Invoke("PlayEnd", _duration);
    }

    public void SetDepth(int _depth)
    {
        renderer.depth = _depth;
    }

    void PlayEnd()
    {
        isused = false;
        gameObject.SetActive(false);
    }
}

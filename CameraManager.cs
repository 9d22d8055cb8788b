using UnityEngine;

public class CameraManager : MonoBehaviour {
    public Animation Shake;
	// Use this for initialization
	void Start ()
    {
        
	}

	// Update is called once per frame
	void Update ()
    {
	}
    /// <summary>
    /// These methods use the built-in animation component, not the Shake field.
    /// </summary>
    void ShakeCameraLoop()
    {
        animation.wrapMode = WrapMode.Loop;
        animation.Play();
    }
    void ShakeCamera()
    {
        animation.wrapMode = WrapMode.Once;
        animation.Play();
    }
    void StopShake()
    {
        animation.Stop();
    }
}

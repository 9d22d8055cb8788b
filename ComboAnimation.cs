using UnityEngine;

/// <summary>
/// Plays the attached animation once; Start and Update are empty.
/// </summary>
public class ComboAnimation : MonoBehaviour
{
    public Animation Shake;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void PlayComboAnimation()
    {
        animation.wrapMode = WrapMode.Once;
        animation.Play();
    }
}

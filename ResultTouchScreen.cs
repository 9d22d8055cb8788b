/*
 * Pulses the material's alpha, raising it by Rate per second until it reaches 1, then lowering it
 * until it reaches 0, and repeating. At Rate 1.2 each fade takes about 0.83 seconds.
 */
using UnityEngine;

public class ResultTouchScreen : MonoBehaviour
{
    bool TurnDown = false;
    public float Rate = 1.2f;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (TurnDown)
        {
            renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, renderer.material.color.a - Time.deltaTime * Rate);
            if(renderer.material.color.a <= 0)
            {
                TurnDown = false;
            }
        }
        else
        {
            renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, renderer.material.color.a + Time.deltaTime * Rate);
            if (renderer.material.color.a >= 1)
            {
                TurnDown = true;
            }
        }
    }
}

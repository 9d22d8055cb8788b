/*
 * Animates a digit sprite that starts yellow at half scale, rises while it grows, shrinks back a
 * little, holds still and then fades out. Begin sets the colour, the scale and state 1. The Anim
 * coroutine then advances a five-state machine one step about every 0.01 seconds while isPlaying
 * stays true.
 */
using UnityEngine;
using System.Collections;

public class DigitLargen  : DigitAnimation
{
#region Fields
    private int state;
#endregion
#region Constructors
    public DigitLargen(DigitSprite _obj)
    {
        obj = _obj;
    }
#endregion
#region Methods
    public override void Begin()
    {
        base.Begin();
        state = 1;
        obj.SetColor(new Color(0.94f, 1f, 0f, 1f));
        obj.transform.localScale = new Vector3(0.5f, 0.5f, 0);
    }
    
    public override IEnumerator Anim()
    {
        // count counts the steps taken inside the current state and is reset to 0 at each change
        // of state.
        int count = 0;
        Color color = new Color(0.94f, 1f, 0f, 1f);
        while (isPlaying)
        {

            switch (state)
            {
            case 1:
                obj.transform.Translate(0, 3f, 0);
                // Four steps of +0.05 take the scale from 0.5 to 0.7 and raise the digit 12 units
                // in all.
                obj.transform.localScale += new Vector3(0.05f, 0.05f, 0);
                count++;
                if (count >= 4)
                {
                    count = 0;
                    state = 2;
                }
                break;
            case 2:
                obj.transform.Translate(0, 3f, 0);
                // Four steps of +0.1 take the scale from 0.7 to 1.1 and raise it another 12 units.
                obj.transform.localScale += new Vector3(0.1f, 0.1f, 0);
                count++;
                if (count >= 4)
                {
                    count = 0;
                    state = 3;
                }
                break;
            case 3:
                // Five steps of -0.04 settle the scale back to 0.9.
                obj.transform.localScale -= new Vector3(0.04f, 0.04f, 0);
                count++;
                if (count >= 5)
                {
                    count = 0;
                    state = 4;
                }
                break;
            case 4:
                // Ten steps with no change hold the digit in place.
                count++;
                if (count >= 10)
                {
                    count = 0;
                    state = 5;
                }
                break;
            case 5:
                // The colour is applied before alpha drops, so the five calls set alpha to 1, 0.8,
                // 0.6, 0.4 and 0.2 before End is called.
                obj.SetColor(color);
                color.a -= 0.2f;
                count++;
                if(count >= 5)
                {
                    End();
                }
                break;
            }
            yield return new WaitForSeconds(0.01f);
        }
    }
#endregion
}

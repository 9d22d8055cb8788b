/*
 * Draws a trail from a start point to the moving bullet, then fades and deactivates it so
 * BulletManager can reuse it.
 */
using UnityEngine; using System.Collections; public class SnipeLine : MonoBehaviour {
	
    bool isFadeOut;

    public LineRenderer line = new LineRenderer();

    Color startColor;

    public void SetPosition(Vector3 _position, WEAPON_COLOR _color)
    {
        line.SetPosition(0, _position);
        line.SetPosition(1, _position);

        startColor = new Color(1, 0, 0, 1);

        line.SetColors(startColor, startColor);
    }

    public void DrawLine(Vector3 _position)
    {

        // The end point freezes once fading starts or this line object's x reaches 450.
        if ((isFadeOut || transform.position.x >= 450))
        {
            return;
        }

        line.SetPosition(1, _position);
    }

    public void FadeLine()
    {
        if (isFadeOut)
            return;

        StartCoroutine(LineFadeOut());
    }

    IEnumerator LineFadeOut()
    {
        isFadeOut = true;
        startColor.a = 1;

        int i = 0;

        // Runs about a quarter second of fixed steps: at a 0.02 step t is 12, alpha falls 0.08
        // each time and ends near 0.04 before the line is hidden.
        int t = (int)(0.25 / Time.fixedDeltaTime);

        while (i < t)
        {   
            startColor.a -= 4 * Time.fixedDeltaTime;
            line.SetColors(startColor, startColor);

            yield return new WaitForFixedUpdate();
            ++i;
        }

        line.gameObject.transform.position = new Vector3(-1000, -1000, 0);
        line.gameObject.SetActive(false);
        isFadeOut = false;
    }

}

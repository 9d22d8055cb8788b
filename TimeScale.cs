/*
 * Controls game speed for debugging. Update counts frames against real time and, in debug mode,
 * shows Time.timeScale to two decimals on a BitmapFontTextRenderer on the same object. OnGUI maps
 * number and symbol keys to fixed timeScale values.
 */
using UnityEngine;
using EasyMotion2D;

public class TimeScale : MonoBehaviour {

    public bool bDebug = false;
    private bool bEdit;
    float time;
    int FPS;

    private BitmapFontTextRenderer text;
	void Start () {
        text = this.GetComponent<BitmapFontTextRenderer>();


        time = Time.realtimeSinceStartup;
        bEdit = false;
	}
	void Update () {
        this.FPS += 1;
        // Real time is unaffected by timeScale; FPS holds the frames counted so far in the current
        // second, not the last full second.
        if (Time.realtimeSinceStartup - time > 1.0f)
        {
            time = Time.realtimeSinceStartup;
            this.FPS = 0;
        }

        if (!bDebug)
            return;
        if (text == null)
            return;
        text.text = Time.timeScale.ToString("F2");
        
	}
    void OnGUI()
    {
        if (Input.GetKey("`"))
        {
            Time.timeScale = 0.5f;
        }
        // Keys 1 and 2 act only after 20 frames of the current second, so they are ignored just
        // after each reset.
        if (Input.GetKey("1") && this.FPS >= 20)
        {
            Time.timeScale = 1.0f;
        }
        if (Input.GetKey("2") && this.FPS >= 20)
        {
            Time.timeScale = 2.0f;
        }
        if (Input.GetKey("3"))
        {
            Time.timeScale = 3.0f;
        }
        if (Input.GetKey("4"))
        {
            Time.timeScale = 4.0f;
        }
        if (Input.GetKey("0"))
        {
            Time.timeScale = 0.0f;
        }
        if (Input.GetKey("-"))
        {
            Time.timeScale = 0.1f;
        }
        if (!bDebug)
            return;
        if (bEdit)
        {
        }

        if (Time.timeScale >= 6f)
            Time.timeScale = 6f;
        if (Time.timeScale <= 0.5f)
        {
        }
    }
    void DebugStart()
    {
        bEdit = true;
    }
    void DebugFinish()
    {
        bEdit = false;
    }
}

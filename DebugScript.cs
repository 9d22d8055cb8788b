/*
 * Holds debug switches for development runs. When bDebug is set, Awake compares the stored ver
 * preference with the ver field; on a mismatch it forces a first-play flag and wipes all
 * preferences, then re-stamps ver and re-initialises GameRunningData.m_pIns. Per-frame FPS and
 * timer work runs only when bDebug and bControllerDebug, which is set by message, are both on. The
 * a and s keys switch Common.AUTO_SHOOT on and off.
 */
using UnityEngine;

public class DebugScript : MonoBehaviour {
    private bool bControllerDebug;
    public bool bDebug = false;
    public bool bAutoShoot = false;
    public bool bCheckFPS = false;
    public bool bDoubleSpeed = false;
    public bool bShowTime = false;
    public bool bShowWave = false;
    public bool isFirstPlay = false;
    public bool isClearAll = false;

    float time;
    int c;
    public string ver;

    public SpriteText Text_Ver;

    float TimeConter = 0;
    bool bTimeConterStart = false;
    
    public static string SaveFile = "Save_";
	void Awake () 
    {
        if (bDebug)
        {
           if (PlayerPrefs.GetString("ver") != ver)
           {
               isClearAll = true;
               isFirstPlay = true;
           }
           if (isFirstPlay)
               PlayerPrefs.SetInt(SaveFile + "IsFirstLoginGame", 0);
           if (isClearAll)
           {
               // DeleteAll also removes the first-login key written just above, leaving only the
               // re-stamped ver.
               PlayerPrefs.DeleteAll();
               PlayerPrefs.SetString("ver", ver);
           }
	       GameRunningData.m_pIns.Init();
        }
        if (Text_Ver != null)
            Text_Ver.Text = "Ver " + ver;
	}
    void Start()
    {
        if (bAutoShoot)
            Common.AUTO_SHOOT = bAutoShoot;
        TimeConter = 0;
        bTimeConterStart = false;
    }
    void Update()
    {
        if (!bControllerDebug)
            return;
        if (!bDebug)
            return;
        if (bCheckFPS)
        {
            CheckFPS();
        }
        if (bShowTime)
        {
            if (bTimeConterStart)
                TimeConter += Time.deltaTime;
        }
    }
    void SetbControllerDebug(bool show)
    {
        bControllerDebug = show;
        if (!show)
        {
            
        }
    }
    void FreshWaveNumber(int current)
    {
        if (!bControllerDebug)
            return;
        if (!bDebug)
            return;
        if (!bShowWave)
        {
            return;
        }
    }
    void ChangeConter(bool start)
    {
        // The timer zeroes only on a change from stopped to started, so repeated start calls keep
        // accumulating.
        if (!bTimeConterStart && start)
            TimeConter = 0;
        bTimeConterStart = start;
    }

    void OnGUI()
    {
        if (!bDebug)
            return;
        if (Input.GetKey("a"))
        {
            Common.AUTO_SHOOT = true;
        }
        if (Input.GetKey("s"))
        {
            Common.AUTO_SHOOT = false;
        }
    }
    void ResetTime()
    {
        TimeConter = 0;
        if (!bDebug)
            return;
        if (bDoubleSpeed)
        {
            // Double speed is applied only when this runs in debug mode; it is never set back to 1
            // here.
            Time.timeScale = 2;
        }
        Common.AUTO_SHOOT = bAutoShoot;
    }
    void CheckFPS()
    {
        
        //calculate frame rate
        c++;
        // c counts frames since the last one-second real-time mark, then both restart.
        if (Time.realtimeSinceStartup - time > 1)
        {
            time = Time.realtimeSinceStartup;
            c = 0;
        }
    }
    
}

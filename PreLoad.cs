/*
 * Keeps the screen from dimming, then has GameRunningData load MainMenu.
 */
using UnityEngine;

public class PreLoad : MonoBehaviour
{

    void Start()
    {
        iPhoneSettings.screenCanDarken = false;

        GameRunningData.m_pIns.LoadScene("MainMenu", true);

    }

    void Update()
    {

    }
}

/*
 * On start, stores Stage 1 in PlayerPrefs and restores normal time scale.
 */
using UnityEngine;

public class InitLogic : MonoBehaviour
{

    void Start()
    {
        PlayerPrefs.SetInt("Stage", 1);
        Time.timeScale = 1f;
    }

    void Update()
    {
    }

}

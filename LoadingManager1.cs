/*
 * Loads whatever scene GameRunningData names in NextScene, and does nothing if that singleton does
 * not exist yet.
 */
using UnityEngine;

public class LoadingManager1 : MonoBehaviour 
{
	void Start () 
    {
        if (GameRunningData.m_pIns == null)
            return;

        Debug.Log(":  GameRunningData.m_pIns.NextScene  " + GameRunningData.m_pIns.NextScene);
        GameRunningData.m_pIns.LoadScene(GameRunningData.m_pIns.NextScene, true);
	}

    void Update()
    {

	}
}

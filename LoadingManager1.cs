using UnityEngine;

public class LoadingManager1 : MonoBehaviour 
{
	void Start () 
    {
        // Without the shared run data there is no target scene, so nothing is loaded.
        if (GameRunningData.m_pIns == null)
            return;

        Debug.Log(":  GameRunningData.m_pIns.NextScene  " + GameRunningData.m_pIns.NextScene);
        // This starts an async load and also calls LoadScene for the same scene.
        Application.LoadLevelAsync(GameRunningData.m_pIns.NextScene);
        GameRunningData.m_pIns.LoadScene(GameRunningData.m_pIns.NextScene, true);
	}

    void Update()
    {

	}
}

/*
 * Picks the scene to load after this loading screen and the one to record as previous, stores both
 * in GameRunningData, then starts the async load while showing the tip chosen earlier.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour
{
    public string StoryScene;
    public string BattleScene;
    public string MenuScene;
    private string lastSceneName = string.Empty;
    private string curSelectSceneName = string.Empty;

    void Awake()
    {
        LoadingTipsManager.singleton.DisplayTips();
        GameRunningData.m_pIns.curUsingScene = "Loading";

        // Tutorial progress 1 goes from battle to story. Otherwise the menu leads to story once
        // when isFromMenuToPlot is set (the flag is cleared here), and to battle in all other
        // cases.
        if (GameRunningData.m_pIns.userInfo.tutorialProgress == 1)
        {
            lastSceneName = BattleScene;
            curSelectSceneName = StoryScene;
        }
        else
        {
            lastSceneName = MenuScene;

            if (GameRunningData.m_pIns.isFromMenuToPlot)
            {
                GameRunningData.m_pIns.isFromMenuToPlot = false;

                curSelectSceneName = StoryScene;
            }
            else
            {
                curSelectSceneName = BattleScene;
            }
        }

        GameRunningData.m_pIns.currentScene = curSelectSceneName;
        GameRunningData.m_pIns.lastSceen = lastSceneName;

        LoadingTipsManager.singleton.StartLoadingNextScene(curSelectSceneName);
    }
}

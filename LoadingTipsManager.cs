/*
 * Drives the loading screen. It holds the twelve localized tips, picks one at random and stores
 * its index in GameRunningData so the next scene can show it again. It loads a scene
 * asynchronously while mirroring progress on a bar and a percentage label, and
 * StartLoadingNextScene saves the profile before the load starts.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingTipsManager : MonoBehaviour
{
    public static LoadingTipsManager singleton = null;

    public SpriteText text_Tips;

    public UIProgressBar progressBar;

    public SpriteText progressText;

    private AsyncOperation asyncOperation = null;

    private List<string> tips;
    /// <summary>
    /// Must equal the number of tips added in Awake, since CreateOneSeed draws indices from 0 to
    /// totalTips - 1.
    /// </summary>
    private int totalTips = 12;

    void Awake()
    {
        singleton = this;
        tips = new List<string>();

        tips.Add(GlobalText.Tips_1);
        tips.Add(GlobalText.Tips_2);
        tips.Add(GlobalText.Tips_3);
        tips.Add(GlobalText.Tips_4);
        tips.Add(GlobalText.Tips_5);
        tips.Add(GlobalText.Tips_6);
        tips.Add(GlobalText.Tips_7);
        tips.Add(GlobalText.Tips_8);
        tips.Add(GlobalText.Tips_9);
        tips.Add(GlobalText.Tips_10);
        tips.Add(GlobalText.Tips_11);
        tips.Add(GlobalText.Tips_12);
    }

    public void StartLoadingNextScene(string _sceneName)
    {
        if (progressBar != null)
        {
            progressBar.Value = 0;

            progressText.Text = "0%";
        }

        //数据保存
        ProfileManager.GetSingleton().SaveAll();
        // Started by name so the coroutine receives the scene name as an object.
        StartCoroutine("LoadingScenes", _sceneName);
    }

    IEnumerator LoadingScenes(object values)
    {
        asyncOperation = Application.LoadLevelAsync(values.ToString());
        // With activation held back, Unity's reported progress stops at 0.9 and isDone stays
        // false, so the loop below exits through the break.
        asyncOperation.allowSceneActivation = false;
        while (!asyncOperation.isDone)
        {
            progressBar.Value = asyncOperation.progress;

            progressText.Text = (asyncOperation.progress * 100).ToString("F0") + "%";

            if (asyncOperation.progress >= 0.9f)
            {
                break;
            }

            yield return null;
        }

        if (progressBar.Value < 0.99f)
        {
            System.Random random = new System.Random();

            // Next(1, 8) returns 1 to 7, so the bar gains 0.01 to 0.07; from 0.90, a roll of 5
            // shows 95%.
            float number = random.Next(1, 8) / 100f;

            progressBar.Value += number ;

            progressText.Text = (progressBar.Value * 100).ToString("F0") + "%";
        }

        asyncOperation.allowSceneActivation = true;
    }

    public void HideProgressBar()
    {
        progressText.gameObject.SetActive(false);
    }

    public void DisplayOneTip()
    {
        text_Tips.Text = string.Empty;

        int tip = CreateOneSeed();

        GameRunningData.m_pIns.curTipIndex = tip;

        if (tip >= tips.Count || tip < 0)
        {
            Debug.LogError("error: " + tip);
        }
        else
        {
            text_Tips.Text = tips[tip];
        }
    }

    /// <summary>
    /// Seeds a fresh Random from a new Guid's hash and returns an index from 0 to 11.
    /// </summary>
    private int CreateOneSeed()
    {
        int guidToInt = Guid.NewGuid().GetHashCode();

        System.Random seed = new System.Random(guidToInt);

        return seed.Next(totalTips);
    }

    public void DisplayTips()
    {
        text_Tips.Text = tips[GameRunningData.m_pIns.curTipIndex];
    }
}

/*
 * Result screen that registers itself as the static singleton, hides the failure object on Awake,
 * and loads the Menu scene on the first Fire1 press; isLoading blocks later presses.
 */
using UnityEngine;

[RequireComponent(typeof(SimpleState))]
[ExecuteInEditMode]
public class UIMenu_Settlement : MonoBehaviour
{
    public GameObject Panel_Settlement;
    public SpriteText stage;
    public GameObject stageSuccessful;
    public GameObject stageFailing;
    public SpriteText killNums;
    public SpriteText killCoins;
    public SpriteText lifeRemaining;
    public SpriteText lifeCoins;
    static public UIMenu_Settlement singleton = null;
    /// <summary>
    /// With ExecuteInEditMode, Awake also runs in the editor, where stageFailing must already be
    /// assigned.
    /// </summary>
    void Awake()
    {
        singleton = this;
        stageFailing.active = false;
        isLoading = false;
    }
	
	// Use this for initialization
	void Start ()
    {
	}
	// Update is called once per frame
    bool isLoading = false;
    float waitTime = 2.0f;
	void Update ()
    {
        if (!isLoading && Input.GetButtonDown("Fire1"))
        {
            GameRunningData.m_pIns.LoadScene("Menu", false);
            isLoading = true;
        }
	}

    private void Invoke_ClosePanel()
    {
    }
}

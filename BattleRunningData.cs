/*
 * Holds a static instance with the list of bird hurricane objects, which stays null until Start
 * creates it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleRunningData : MonoBehaviour
{
    public static BattleRunningData instance;
    [HideInInspector]
    public List<GameObject> birdHurricanes;
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        birdHurricanes = new List<GameObject>();
    }
}

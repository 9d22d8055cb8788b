/*
 * Spawns and tracks the enemies of one stage. Init builds three colour variants of every enemy
 * template and resets the wave UI. StageStart then loads the stage config through XMLInfo. Its
 * callback derives each wave's hp and speed, maps boss and elite waves to 0-based indexes, fills
 * reusable enemy pools and randomly plants item drops on enemies. Coroutines spawn each wave's
 * enemies in turn, drawing from the pools. Every removal or skip lowers a per-wave counter, and
 * when the current wave's counter reaches zero the next wave starts, or, after the last wave, the
 * result screen. Boss and elite appear/die callbacks, pause, revival and the early "next wave"
 * button all work on this same state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

public class EnemyManager : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so other scripts can only reach the manager through it after Start has
    /// run.
    /// </summary>
    public static EnemyManager m_pInstance;
    XMLInfo xmlInfo;
    public StageInfo stageInfo;
    public BattleLogicManager battleLogicManager;
    public UISlider monsterProgress;
    /// <summary>
    /// Templates in pool-index order: element i serves the enemy types that GetIndexByType maps to
    /// i + 1.
    /// </summary>
    public EnemyBase[] enemyData;
    /// <summary>
    /// Keyed by the type-and-colour id string described in ChangeEnemyColor; holds inactive
    /// off-screen copies used only as templates for Instantiate.
    /// </summary>
    public Dictionary<string, EnemyBase> enemyDataList;
    /// <summary>
    /// Pool of reusable instances per template id; an inactive instance is free, an active one is
    /// on the field.
    /// </summary>
    public Dictionary<string, List<EnemyBase>> enemyObjectsList;
    [HideInInspector]
    public List<EnemyBase> aliveEnemyList;
    public List<GameObject> allEnemys;
    /// <summary>
    /// Elites still alive; when it empties, RemoveEnemy fires the boss-die callbacks.
    /// </summary>
    List<EnemyBase> aliveElite;
    [HideInInspector]
    public List<BossBase> bossList;
    public SpriteAnimation animation;
    bool isPause;
    public GameObject Button_Pause;
    public GameObject Charactor_Player;
    //该关卡是否已经创建预制体
    bool isProloaded = false;
    /// <summary>
    /// Reset to an empty list in GetEnemyInfo, so it only collects items added through AddDropList
    /// during the current stage.
    /// </summary>
    public List<DropItem> droplist;
    /// <summary>
    /// Concatenated ids of the drops DecideDrop planted, e.g. "135"; it falls back to a single id
    /// when nothing was rolled.
    /// </summary>
    public string droplistStr;
    /// <summary>
    /// While true, both spawn coroutines wait an extra 3 seconds before each spawn; ScreenShake
    /// clears it at the end of the revival sequence.
    /// </summary>
    bool isResurgenced = false;

    public GameObject Button_NextWave;

    /// <summary>
    /// Number of waves in the loaded stage; the last wave's index is totalWave - 1.
    /// </summary>
    int totalWave = 0;
    /// <summary>
    /// Running suffix appended to instance names, so every created enemy gets a distinct name.
    /// </summary>
    int enemyCount = 0;
    /// <summary>
    /// 0-based index of the wave being spawned; nextWave is the only place here that advances it.
    /// </summary>
    public int currentWave = 0;
    //每一波还剩多少怪
    Dictionary<int, int> waveLeft;
    bool isTutorial;

    public Transform Position_ExtraEnemyP1;
    public Transform Position_ExtraEnemyP2;
    //镜头震动组件
    public Animation screenShake;

    //进下一波所剩时间（用于计算金币掉落暴击）
    float nextWaveleftTime = 0;

    /// <summary>
    /// Created in Start and filled in pairs by SetBossEvent; isBossAppear keeps the appear
    /// callbacks from firing again until a die event clears it.
    /// </summary>
    List<EventCallBack> bossAppearEvent;
    List<EventCallBack> bossDieEvent;

    //当前是否有精英怪
    bool isBossAppear = false;
    /// <summary>
    /// 0-based wave index to the elites that spawn when that wave starts; GetEnemyInfo creates one
    /// entry per wave.
    /// </summary>
    Dictionary<int, List<EliteInfo>> eliteDic;

    //------------------------------
    void Start () {
        // SetBossEvent adds to the callback lists created here, so it must not be called before
        // this Start has run.
        m_pInstance = this;
        bossAppearEvent = new List<EventCallBack>();
        bossDieEvent = new List<EventCallBack>();
        eliteDic = new Dictionary<int,List<EliteInfo>>();
        aliveElite = new List<EnemyBase>();
        allEnemys = new List<GameObject>();
    }

    /// <summary>
    /// Clears per-attempt flags without touching pools or stage data; the name suggests it runs
    /// before Init.
    /// </summary>
    public void PreInit() {
        isResurgenced = false;
        isBossAppear = false;
        enemyCount = 0;
    }
    /// <summary>
    /// The dictionaries must exist before ChangeEnemyColor adds to enemyDataList, and new instances
    /// drop any pools left from a previous stage.
    /// </summary>
    public void Init()
    {
        //将怪物对象池列表和数据池列表实例化
        enemyObjectsList = new Dictionary<string, List<EnemyBase>>();
        enemyDataList = new Dictionary<string, EnemyBase>();
        aliveEnemyList = new List<EnemyBase>();
        bossList = new List<BossBase>();

        waveLeft = new Dictionary<int, int>();
        ChangeEnemyColor();
        ResetLogic();
    }
    /// <summary>
    /// For every template, makes one inactive copy per colour 1 to 3. It parks each copy at (-1000,
    /// -1000) and registers it under a type-and-colour id.
    /// </summary>
    public void ChangeEnemyColor() {
        for (int i = 0; i < enemyData.Length; i++)
        {
            for (int j = 1; j <= 3; j++)
            {
                EnemyBase data = (EnemyBase)Instantiate(enemyData[i], new Vector3(-1000, -1000, 0), Quaternion.identity);
                data.SetColor((WEAPON_COLOR)j);
                data.gameObject.SetActive(false);
                // The id is a two-digit template number, then "0", then the colour. Example: i =
                // 0, j = 2 gives "01" + "0" + "2" = "0102"; i = 5, j = 3 gives "0603".
                string id = (i + 1 > 10 ? "" + (i + 1) : "0" + (i + 1)) + "0" + j;
                enemyDataList.Add(id, data);
            }
        }
    }

    //会重置游戏的NextWave 按钮到初始状态
    void ResetLogic()
    {
        GameRunningData.m_pIns.isGameOver = false;
        GameRunningData.m_pIns.JiTuiTime = 0.02f;

        // Lets the next GetEnemyInfo build the pools again for the new stage.
        isProloaded = false;

        // A new reader for the current stage; GetStageInfo uses it to deliver the stage config.
        xmlInfo = new XMLInfo(GameRunningData.m_pIns.currentStage);

        if (monsterProgress != null)
        {
            ////进度条初始化
            monsterProgress.Value = 1;
        }

        //进度条初始化
        battleLogicManager.FreshSlider(1);

        //把下一波按钮设置为隐藏状态
        Button_NextWave.SetActive(false);
    }

    //在BattleLogicManager类中调用,用于在Loading之后调用怪物逻辑
    public void StageStart()
    {
        //游戏状态设置为继续游戏
        GameRunningData.m_pIns.isGameOver = false;
        GameRunningData.m_pIns.m_State = UI_STATE.Battle;
        //获取怪物信息
        GetStageInfo();

        Relogic();
    }

    void Relogic()
    {
        // Only on sub-stage 5 while the saved stage progress is also 5 does the nuclear bomb
        // tutorial start.
        if (GameRunningData.m_pIns.currentSubStage == 5 && GameRunningData.m_pIns.userInfo.stageProgress == 5)
        {
            GameTutorialManager.singleton.NuclearBomb_Starting();
        }
        //每次开始怪物计数都重置为0
        GameRunningData.m_pIns.killed = 0;
	    
        //过滤教学关
        if (GameRunningData.m_pIns.currentSubStage >=0 && GameRunningData.m_pIns.currentSubStage <= 4 && GameRunningData.m_pIns.userInfo.tutorialProgress != -1)
        {
            isTutorial = true;
            // Sub-stages 0 to 4 use the scripted tutorial spawner unless tutorialProgress is -1,
            // which sends them to the normal spawner.
            StartCoroutine(TutorialLogic(0));
        }
        else
        {
            isTutorial = false;
            StartCoroutine(MainLogic(0));
        }
       
        // Needs eliteDic[0], which GetEnemyInfo creates, so stage data must already be loaded.
        CheckEliteEnemy(0);
        //检查该wave是否有精英怪信息
        if (stageInfo.bosslist.Count > 0)
        {
            foreach (BossInfomation boss in  stageInfo.bosslist)
            {
                // Boss waves were already shifted to 0-based indexes in GetEnemyInfo, so they
                // compare directly with currentWave.
                if (boss.wave == currentWave) {
                    //检测召唤编号与怪物池大小，进行BOSS召唤
                    BossManager.instance.CreateBoss(boss);
                    // The appear callbacks fire for the first boss only; later bosses or elites do
                    // not fire them again until isBossAppear is cleared.
                    if (bossAppearEvent != null && !isBossAppear)
                    {
                        isBossAppear = true;
                        foreach (EventCallBack callback in bossAppearEvent) {
                            callback.Invoke();
                        }
                    }
                }
            }
        }
        
        //每次开始游戏都判断 是否是下一波 初始的敌人数目
        FreshSlider();
    }

    //根据获取的关卡信息选择合适的怪物创建时间
    void GetEnemyInfo(StageInfo _info)
    {
        // Callback for the stage config. Everything here mutates the passed StageInfo in place
        // before any spawning starts.
        stageInfo = _info;
        totalWave = stageInfo.waves.Count;
        //严防死守，万事万能，禁止超出最大关卡数
        if (PlayerPrefs.GetInt("Stage") > GameRunningData.m_pIns.MAX_STAGE - 1)
        {
            PlayerPrefs.SetInt("Stage", GameRunningData.m_pIns.MAX_STAGE - 1);
        }

        //获取该关卡的掉落信息，首先将值初始化为0
        droplist = new List<DropItem>();

        //处理Boss，精英怪波次
        if (this.stageInfo.bosslist.Count > 0) {
            foreach (BossInfomation boss in stageInfo.bosslist) {
                // A config wave of 0 means the last wave; any other value is 1-based. Example with
                // 5 waves: 0 becomes 4, and 3 becomes 2.
                if (boss.wave == 0)
                {
                    boss.wave = stageInfo.waves.Count - 1;
                }
                else {
                    boss.wave -- ;
                }
            }
        }

        //为每一波的怪物生成 血量属性及速度属性
        for (int i = 0; i < stageInfo.waves.Count; i++)
        {
            // An existing key is replaced, so loading a second stage in the same scene starts
            // each wave with an empty list.
            eliteDic[i] = new List<EliteInfo>();
            foreach (EnemyInfomation info in stageInfo.waves[i])
            {
                // Base hp for the enemy type times HpMultiple, with LastWaveHp applied only on the
                // final wave, truncated to int. Example: 100 × 1.5 × 2 = 300 on the last wave, 150
                // otherwise.
                if (i == stageInfo.waves.Count - 1)
                {
                    info.hp = (int)(stageInfo.enemyHP[info.enemyType] * stageInfo.HpMultiple * stageInfo.LastWaveHp);
                }
                else
                    info.hp = (int)(stageInfo.enemyHP[info.enemyType] * stageInfo.HpMultiple);

                // Speeds are derived only when the speed table has as many entries as the hp
                // table; otherwise every enemy gets -1.
                if (stageInfo.enemySpeed.Count == stageInfo.enemyHP.Count)
                {
                    if (i == stageInfo.waves.Count - 1)
                    {
                        info.speed = stageInfo.enemySpeed[info.enemyType] * stageInfo.SpeedMultiple * stageInfo.LastWaveSpeed;
                    }
                    else
                        info.speed = stageInfo.enemySpeed[info.enemyType] * stageInfo.SpeedMultiple;
                }
                else info.speed = -1;
            }
        }

        //检查精英怪是否有出现不合法的波次信息
        if (stageInfo.elites.Count > 0) {
            foreach (EliteInfo elite in stageInfo.elites) {
                // Elite waves are clamped to 1..waves.Count and stored under the 0-based wave
                // index, so an elite with wave 1 appears when the first wave (index 0) starts.
                if (elite.wave > stageInfo.waves.Count)
                {
                    elite.wave = stageInfo.waves.Count;
                }
                else if (elite.wave <= 0) {
                    elite.wave = 1;
                }
                //将精英怪信息加入精英怪波次Map
                eliteDic[elite.wave - 1].Add(elite);
            }
        }

        //预创建一个怪物
        if (!isProloaded)
        {
            // Pools are built once per stage; ResetLogic clears the flag, and adding the same ids
            // twice to enemyObjectsList would throw.
            PreloadEnemy();
            isProloaded = true;
        }

        // Runs last because it reads the waves, bosses and elites as adjusted above.
        DecideDrop();
    }
    //获取关卡配置信息
    void GetStageInfo()
    {
        // The stage data is delivered to GetEnemyInfo through a callback, so the stage fields are
        // set inside GetEnemyInfo.
        xmlInfo.GetStageInfoByStage(GameRunningData.m_pIns.currentSubStage, GetEnemyInfo);
    }



    //预创建某关卡的岪牿对象
    void PreloadEnemy()
    {
        // Upper limit on preloaded instances per type-and-colour id; MIN_COUNT below is the lower
        // limit.
        int level = 20;
        //不加载一个模型以下
        int MIN_COUNT = 0;
        //一共有些种类怪物
        int[,] enemyRecord = new int[(int)enemyData.Length, 3];
        //只循环到倒数第二波怪物，因为后一波的加载时需要最后一波（防止黑屏）
        for (int i = 0; i < stageInfo.waves.Count - 1; i++)
        {
            // Counts enemies per (template index, colour) over two adjacent waves, i and i + 1. A
            // stage with one wave skips the loop, so every pool starts empty.
            int[,] localEnemyRecord = new int[(int)enemyData.Length, 3];
            for (int j = 0; j < stageInfo.waves[i].Count; j++)
            {
                // Entries with colour 0 or less are not counted, and CreateEnemy creates instances
                // for them on demand if their id has a pool.
                if (stageInfo.waves[i][j].color > 0) {
                    localEnemyRecord[GetIndexByType(stageInfo.waves[i][j].enemyType) - 1, (int)stageInfo.waves[i][j].color - 1]++;
                }
            }

            //加载下一波的怪物数据，并将相关数据上移
            for (int j = 0; j < stageInfo.waves[i + 1].Count; j++)
            {
                if (stageInfo.waves[i + 1][j].color > 0)
                {
                    localEnemyRecord[GetIndexByType(stageInfo.waves[i + 1][j].enemyType) - 1, (int)stageInfo.waves[i + 1][j].color - 1]++;
                }
            }


            // Keeps the largest pair total seen. Example: waves 0+1 need 7 of id "0102" and waves
            // 1+2 need 5, so 7 are preloaded.
            for (int m = 0; m < enemyRecord.GetLength(0); m++ )
            {
                for (int n = 0; n < 3; n++)
                {
                    if (localEnemyRecord[m, n] > enemyRecord[m, n])
                    {
                        enemyRecord[m, n] = localEnemyRecord[m, n];
                    }
                }
            }
        }

        //统一加载，同时设置加载上限（基于美术资源的内存占用）
        for (int i = 0; i < enemyRecord.GetLength(0); i++)
        {
            for (int j = 0; j < 3; j++)
            {  
                // Example: a pair total of 35 is cut to 20, and any extra enemies are created
                // later by CreatePreEnemy.
                if ( enemyRecord[i, j] > level)
                {
                    enemyRecord[i, j] = level;
                }
                else if (enemyRecord[i, j] < MIN_COUNT) {
                    enemyRecord[i, j] = MIN_COUNT;
                }
                // Same id format as ChangeEnemyColor, so pool keys and template keys match.
                string id = (i+1 > 10 ? "" + (i + 1) : "0" + (i + 1)) + "0" + (j + 1);
                List<EnemyBase> enemyList = new List<EnemyBase>();
                // An id with no template only logs; its list is still registered, possibly empty.
                for (int m = 0; m < enemyRecord[i, j]; m++) {
                    EnemyBase data;
                    if (enemyDataList.TryGetValue(id, out data))
                    {
                        EnemyBase enemy = (EnemyBase)Instantiate(data, new Vector3(-1000, -1000, 0), Quaternion.identity);
                        enemy.name = data.name + enemyCount++;
                        enemy.gameObject.SetActive(false);
                        enemyList.Add(enemy);
                    }
                    else
                    {
                        Debug.Log("该ID没有对应的拷贝母体！ "+id);
                    }
                }
                // Every id gets an entry, even an empty one, so CreateEnemy's TryGetValue succeeds
                // for all preloaded type and colour pairs.
                enemyObjectsList.Add(id, enemyList);
            }
        }
    }

    /// <summary>
    /// Spawns one wave in order. It sets the wave's remaining count, then creates each enemy after
    /// its waitTime delay.
    /// </summary>
    IEnumerator MainLogic(int waveNum)
    {
        List<EnemyInfomation> wave = stageInfo.waves[waveNum];
        // The sum of all waitTimes is the wave's spawn duration, used as the length of the
        // next-wave button countdown.
        float totalTime = 0;
        foreach (EnemyInfomation info in wave)
        {
            totalTime += info.waitTime;
        }

        Button_NextWave.SetActive(false);

        // The early next-wave button and its coin bonus exist only from player level
        // UnlockNextWaveStage upward.
        if (GameRunningData.m_pIns.userInfo.level >= GameConstant.UnlockNextWaveStage)
        {
            StartCoroutine(Timer(totalTime));
        }

        // Starts the countdown at the full wave size; Dictionary.Add throws if this wave number
        // already has an entry since Init.
        waveLeft.Add(waveNum, wave.Count);
        for (int i = 0; i < wave.Count; i++)
        {
            // While the game is over, nothing spawns. The index is stepped back so the loop
            // retries the same enemy every second.
            if (GameRunningData.m_pIns.isGameOver)
            {
                // Undoes the loop's i++, so the same enemy is tried again.
                i -= 1;
                yield return new WaitForSeconds(1);
            }
            else
            {
                //如果触发了复活
                if (isResurgenced)
                {
                    //延迟下一波的生成
                    yield return new WaitForSeconds(3);
                }
                //控制敌人的每一次动作延时
                if (wave[i].waitTime != 0)
                {
                    // WaitForSeconds runs on scaled time, so pausing with Time.timeScale = 0 also
                    // halts spawning.
                    yield return new WaitForSeconds(wave[i].waitTime);
                }
                // Stamps wave and index on the config entry; RemoveEnemy and SkipEnemy use the
                // wave to decrement the right counter.
                wave[i].wave = waveNum;
                wave[i].index = i;
                CreateEnemy(wave[i]);
            }
        }
    }
    /// <summary>
    /// 计时器
    /// </summary>
    /// <param name="_total">倒计时总时间</param>
    /// <returns></returns>
    IEnumerator Timer(float _total)
    {
        // The button can appear once 30% of the spawn duration is left. Example: a 10 s total
        // ticks down by 0.3 s, and at about 2.8 s left it passes the 3 s line.
        float timeLine = _total * 0.3f;
        bool isShowNextWaveBtn = false;
        // Wave currentWave - 2, clamped to 0, must be cleared before the button shows. Example: in
        // wave 4, wave 2 must have no enemies left.
        int lastwave = currentWave - 2;
        if (lastwave < 0)
        {
            lastwave = 0;
        }
        // Ticks continue to the end even after the button shows, keeping nextWaveleftTime current
        // for the coin bonus.
        while (_total > 0)
        {
            yield return new WaitForSeconds(0.3f);
            _total -= (0.3f);
            // Read by CreateNextWave to size the coin bonus for skipping ahead.
            nextWaveleftTime = _total;

            if (!isShowNextWaveBtn)
            {
                if (_total <= timeLine)
                {
                    // The last wave never offers a next-wave button.
                    if (currentWave != totalWave - 1)
                    {
                        // In waves 0 to 2 the clamped index is 0, so the button shows without
                        // checking an earlier wave.
                        if (lastwave <= 0)
                        {
                            isShowNextWaveBtn = true;
                            Button_NextWave.SetActive(true);
                        }
                        else if (waveLeft[lastwave] <= 0)
                        {
                            isShowNextWaveBtn = true;
                            Button_NextWave.SetActive(true);
                        }
                    }
                }
            }
        }
    }

    //教学关的敌人逻辑
    IEnumerator TutorialLogic(int waveNum)
    {
        // Tutorial variant of MainLogic with no game-over wait and no next-wave timer; scripted
        // events run before each spawn.
        List<EnemyInfomation> wave = stageInfo.waves[waveNum];

        // Same counting contract as MainLogic: the count starts at the wave size and each removal
        // or skip lowers it.
        waveLeft.Add(waveNum, wave.Count);
        for (int i = 0; i < wave.Count; i++)
        {
            //如果触发了复活
            if (isResurgenced)
            {
                //延迟下一波的生成
                yield return new WaitForSeconds(3);
            }

            //教学所涉及的怪物动作，
            CheckForBattleTutorial(i);

            //添加的自动控制某一波怪物生成的等待逻辑
            if (wave[i].waitTime != 0)
            {
                yield return new WaitForSeconds(wave[i].waitTime);
            }
            // Set after CheckForBattleTutorial, which may have changed this entry's postionX, so
            // the spawn uses the scripted position.
            wave[i].wave = waveNum;
            wave[i].index = i;
            CreateEnemy(wave[i]);
        }
    }

    /// <summary>
    /// Runs after every removal, skip or boss death, and moves the stage forward once the current
    /// wave's counter is empty.
    /// </summary>
    void CheckWaveEnemyClear()
    {
        // Only the current wave's counter is tested; a decrement for an earlier wave does not
        // advance anything by itself.
        if (waveLeft[currentWave] <= 0)
        {
            // On the final wave, spawned enemies and bosses must also be gone before the result
            // starts.
            if (currentWave >= totalWave - 1)
            {
                //当场上怪物以及Boss都被清除之后，结束关卡
                if (aliveEnemyList.Count == 0 && bossList.Count <= 0)
                {
                    StartCoroutine(EnterResult());
                }
            }
            else
            {
                // Waves before the last advance as soon as their counter hits zero, even if
                // enemies from them are still alive.
                nextWave();
            }
        }
    }

    //根据剩余时间计算
    void nextWave()
    {
        // Advanced first, because the elite, slider, spawner, music and boss steps below all read
        // the new value.
        currentWave++;
        //触发精英怪召唤逻辑
        CheckEliteEnemy(currentWave);

        FreshSlider();
        // Every wave change, natural or forced, calls ReduceMana on the battle manager.
        battleLogicManager.ReduceMana();
        //生成
        if (isTutorial)
        {
            // The spawner type chosen in Relogic is kept for every later wave.
            StartCoroutine(TutorialLogic(currentWave));
        }
        else
            StartCoroutine(MainLogic(currentWave));

        //添加最后一波怪物临近屏幕的声音效果
        if (currentWave == (totalWave - 1))
        {
            //如果处在教程的第一关的第一次战斗，关闭声音
            if (GameRunningData.m_pIns.userInfo.tutorialProgress > 0 && GameRunningData.m_pIns.currentSubStage == 1)
            {
                 //do not thing 
            }
            else
            {
                // Skipped only on the first tutorial stage while tutorial progress is above 0; the
                // music pause and switch below happen in both cases.
                SoundController.m_pIns.PlaySoundByNameSolo("Final Wave");
                MusicController.m_pIns.audioSource[0].Pause();
                animation.Play();
            }
            //最终波次开始，关闭背景音乐
            MusicController.m_pIns.audioSource[0].Pause();
            // Invoke calls the method by name after 2 scaled seconds, so renaming changeBgMusic
            // breaks the music switch silently.
            Invoke("changeBgMusic",2.0f);
        }

        //处理Boss，精英怪召唤
        if (stageInfo.bosslist.Count > 0)
        {
            // Same boss spawn and one-time appear callback as in Relogic, for bosses assigned to
            // the new wave.
            foreach (BossInfomation boss in stageInfo.bosslist)
            {
                if (boss.wave == currentWave)
                {
                    //检测召唤编号与怪物池大小，进行BOSS召唤
                    BossManager.instance.CreateBoss(boss);
                    if (bossAppearEvent != null && !isBossAppear)
                    {
                        isBossAppear = true;
                        foreach (EventCallBack callback in bossAppearEvent)
                        {
                            callback.Invoke();
                        }
                    }
                }
            }
        }
    }

    //进入下一波后首先触发精英怪召唤
    public void CheckEliteEnemy(int _wave)
    {
        // eliteDic is keyed by 0-based wave index, matching currentWave.
        // This indexer throws when a key is missing.
        if (eliteDic[_wave].Count > 0)
        {
            // Each elite gets its own coroutine, so their waitTime delays run in parallel from the
            // wave start.
            foreach (EliteInfo elite in eliteDic[_wave])
            {
                //开启异步，控制精英怪的窗口和出现时间差

                StartCoroutine(CreateEliteEnemy(elite));
            }
        }
    }

    //创建精英怪 
    public IEnumerator CreateEliteEnemy(EliteInfo _elite)
    {
        //预警延迟创建
        yield return new WaitForSeconds(_elite.waitTime);

        // Elites use the same one-time appear callbacks as bosses, so an elite entering with a
        // boss already up does not fire them again.
        if (bossAppearEvent != null && !isBossAppear)
        {
            isBossAppear = true;
            foreach (EventCallBack callback in bossAppearEvent)
            {
                callback.Invoke();
            }
        }

        //把怪物的类型，还有颜色编号汇总成ID
        int type = GetIndexByType(_elite.enemyType);
        // Same id format as the pools. Example: a type mapped to 5 with colour 2 gives "0502". The
        // indexer below throws if no template has that id.
        string id = (type > 10 ? "" + type : "0" + type) + "0" + (int)_elite.color;
        // Elites are instantiated fresh from the template rather than taken from the pools, at x =
        // ENEMY_SPAWN_TOP and a y derived from the row.
        EnemyBase elite = (EnemyBase)Instantiate(enemyDataList[id],new Vector3((float)Common.ENEMY_SPAWN_TOP,(float)(Common.ENEMY_SPAWN_MIN_X + (_elite.row-1) * Common.ENEMY_SPAWN_ROW_WIDTH), 0),Quaternion.identity);
        elite.name = enemyDataList[id].name + enemyCount++;
        aliveEnemyList.Add(elite);
        allEnemys.Add(elite.gameObject);
        // Tracking in aliveElite is what lets RemoveEnemy fire the die callbacks after the last
        // elite.
        aliveElite.Add(elite);
        elite.gameObject.SetActive(true);
        //设置精英怪的行为
        elite.SetAttribute(_elite);
        elite.SetMove();
        elite.Init();
        //设置怪物大小
        elite.tag = "Enemy";
        elite.transform.localScale *= _elite.scale;
        //设置怪物的攻击力
        elite.m_Attack = _elite.attack;
    }

    /// <summary>
    /// Spawns one enemy from its config entry, preferring an inactive pooled instance. Any enemy
    /// that cannot be spawned is skipped, so its wave counter still reaches zero.
    /// </summary>
    public void CreateEnemy(EnemyInfomation _info)
    {
        // A negative type marks an entry that spawns nothing but still counts toward the wave.
        if (_info.enemyType < 0)
        {
            SkipEnemy(_info);
            return;
        }

        // Several enemy types share one template index, so they share a pool and differ only
        // through SetAttribute.
        int type = GetIndexByType(_info.enemyType);
        //计算出怪物的ID，
        //拼接规则是总数大于10说明后两位只是数量或者波次信息，否则需要在开头补0
        string id = (type > 10 ? "" + type : "0" + type) + "0" + (int)_info.color;
        // Stays -1 unless an inactive pooled instance is found.
        int index = -1;
        List<EnemyBase> enemys = null;
        // An id with no pool is skipped, except for the rare ZOMBIE_01 WHITE enemy handled below.
        if (enemyObjectsList.TryGetValue(id, out enemys))
        {
            if (enemys.Count > 0)
            {
                for (int i = 0; i < enemys.Count; i++)
                {
                    if (enemys[i] != null)
                    {
                        //该怪物游戏对象处于没有被激活状态
                        if (!enemys[i].gameObject.activeSelf)
                        {
                            // The first inactive instance is taken; active ones are on the field,
                            // and null entries are passed over.
                            index = i;
                            break;
                        }
                    }
                }

                //如果没有可用的则重新创建一个
                if (index == -1)
                {
                    // Grows the pool by one inactive instance, and the recursive call then finds
                    // and uses it.
                    CreatePreEnemy(id);
                    CreateEnemy(_info);
                }


                else
                {
                    // Activation comes before the setup calls, and the position is set after
                    // SetAttribute.
                    enemys[index].gameObject.SetActive(true);
                    //设置怪物的移动
                    enemys[index].SetMove();
                    //设置怪物详情
                    enemys[index].SetAttribute(_info);
                    //设置怪物的位置
                    enemys[index].transform.position = new Vector3((float)(_info.postionX), (float)(Common.ENEMY_SPAWN_MIN_X + (_info.row - 1) * Common.ENEMY_SPAWN_ROW_WIDTH), 0);
                    //初始化怪物ai相关数据
                    enemys[index].Init();
                    enemys[index].tag = "Enemy";
                    
                    //如果是召唤的怪物，则......
                    if(_info.isSummon){
                        //召唤特效
                        EffectFactory.m_pInstance.CreateBossEffect(EFFECT_TYPE.Effect_EnemyAppear,enemys[index].transform.position);
                    }

                    // Pooled spawns are tracked in both lists; RemoveEnemy later deactivates them
                    // for reuse.
                    aliveEnemyList.Add(enemys[index]);
                    allEnemys.Add(enemys[index].gameObject);
                }
            }
            else
            {
                // An empty pool, such as one preloaded with 0 instances, grows the same way.
                CreatePreEnemy(id);
                CreateEnemy(_info);
            }
        }
        else
        {
            // DecideDrop turns one enemy into ZOMBIE_01 WHITE as the rare enemy; without a pool
            // for its id it is built directly from the first template.
            if (_info.enemyType == ENEMY_TYPE.ENEMY_ZOMBIE_01 && _info.color == WEAPON_COLOR.WHITE)
            {
                // Built fresh rather than pooled. The row formula gives y = ENEMY_SPAWN_MIN_X +
                // (row - 1) × ENEMY_SPAWN_ROW_WIDTH, e.g. row 3 is two row widths above the
                // minimum.
                EnemyBase white = (EnemyBase)Instantiate(enemyData[0], new Vector3((float)(_info.postionX), (float)(Common.ENEMY_SPAWN_MIN_X + (_info.row - 1) * Common.ENEMY_SPAWN_ROW_WIDTH), 0), Quaternion.identity);
                white.name = "White_Enemy" + enemyCount++;
                white.gameObject.SetActive(true);
                //设置怪物的移动
                white.SetMove();
                white.SetAttribute(_info);
                //初始化怪物ai相关数据
                white.Init();
                white.tag = "Enemy";
                aliveEnemyList.Add(white);
                allEnemys.Add(white.gameObject);
            }
            else
            {
                // Any other id with no pool is dropped but still counted down.
                SkipEnemy(_info);
            }
        }
    }

    //未生成的怪物不计入该波剩余数量
    private void SkipEnemy(EnemyInfomation _info)
    {
        // Summoned enemies never joined a wave count, so skipping one changes nothing.
        if (!_info.isSummon)
        {
            waveLeft[_info.wave] = waveLeft[_info.wave] - 1;
            CheckWaveEnemyClear();
        }
    }

    //创建单个预备怪物
    void CreatePreEnemy(string id)
    {
        // Throws if the id has no template, and enemyObjectsList must already hold a list for the
        // id.
        EnemyBase enemy = (EnemyBase)Instantiate(enemyDataList[id], new Vector3(-1000, -1000, 0), Quaternion.identity);
        enemy.name = enemyDataList[id].name + enemyCount++;
        enemy.gameObject.SetActive(false);
        // Added inactive, so the caller's next pool search selects it.
        enemyObjectsList[id].Add(enemy);
    }
    //移除怪物
    public void RemoveEnemy(EnemyBase _enemy, EnemyInfomation _info)
    {
        // Parking the enemy off-screen and deactivating it returns a pooled instance to the free
        // state CreateEnemy looks for.
        _enemy.transform.position = new Vector3(-1000, -1000, 0);
        _enemy.gameObject.SetActive(false);
        allEnemys.Remove(_enemy.gameObject);
        //召唤怪物没有记录
        if (!_info.isSummon) {
            // Decrements the wave the enemy was stamped with, which may be earlier than
            // currentWave.
            waveLeft[_info.wave] = waveLeft[_info.wave] - 1;
        }
        //精英怪被消灭
        if (_info.isElite) {
            // Only when no elite is left do the die callbacks fire and isBossAppear reset.
            aliveElite.Remove(_enemy);
            if (bossDieEvent != null && aliveElite.Count <= 0) {
                isBossAppear = false;
                foreach (EventCallBack callback in bossDieEvent)
                {
                    callback.Invoke();
                }
            }
        }
        // Runs on every removal, so this is what normally advances waves and ends the stage.
        CheckWaveEnemyClear();
    }
    //销毁所有怪物
    public void DestoryAll()
    {
        // Removes the colour templates, so Init must rebuild enemyDataList before the next stage
        // spawns.
        foreach (KeyValuePair<string, EnemyBase> data in enemyDataList) {
            // Destroy is given the GameObject, so the template and pooled objects themselves
            // are removed here.
            Destroy(data.Value.gameObject);
        }
        // Null entries are skipped because pooled objects may already have been destroyed.
        foreach (KeyValuePair<string, List<EnemyBase>> data in enemyObjectsList) {
            foreach (EnemyBase enemy in data.Value) {
                if (enemy != null)
                {
                    Destroy(enemy.gameObject);
                }
            }
        }
    }

 
    //战斗教学
    void CheckForBattleTutorial(int currentIndex)
    {
        //地图教学已经开启的情况下才进行
        if (GameRunningData.m_pIns.userInfo.tutorialProgress < 0)
        {
            return;
        }

        // 支线任务教学部分
        if (GameRunningData.m_pIns.currentSubStage == GameRunningData.m_pIns.UncleShowStage && GameRunningData.m_pIns.userInfo.tutorialProgress == 0)
        {
            // The first spawn of wave 0 freezes time for the story; spawning waits until something
            // restores Time.timeScale.
            if (currentWave == 0 && currentIndex == 0)
            {
                Time.timeScale = 0.0f;
                GameTutorialManager.singleton.PlayTheFirstStoryBeforeZero();
            }
            // Waves 1 and 2 each switch the player's weapon by SendMessage, which calls by method
            // name.
            if (currentWave == 1 && currentIndex == 0)
            {
                //计算下一个武器所在的数组下标
                Charactor_Player.SendMessage("Invoke_NextWeapon");
            }
            if (currentWave == 2 && currentIndex == 0)
            {
                //计算下一个武器所在的数组下标
                Charactor_Player.SendMessage("Invoke_NextWeapon");
            }


            //特殊剧情处理
            if (currentWave == totalWave - 2)
            {
                //第N波强行让怪物位置落在机器面前
                stageInfo.waves[currentWave][currentIndex].postionX = Random.Range(Position_ExtraEnemyP1.position.x, Position_ExtraEnemyP2.position.x);
                //只教学一次，创建特效给用户引导
                EffectFactory.m_pInstance.CreateBossEffect(EFFECT_TYPE.Effect_BossSkillCall, new Vector3(stageInfo.waves[currentWave][currentIndex].postionX, (float)(Common.ENEMY_SPAWN_MIN_X + (stageInfo.waves[currentWave][currentIndex].row - 1) * Common.ENEMY_SPAWN_ROW_WIDTH), 0));
                //不再创建怪物了
                if (currentIndex == Tutorial.m_pIns.Stage_0_LastWave)
                {
                    // In the second-to-last wave, this index starts the next wave directly instead
                    // of waiting for the counter to reach zero.
                    nextWave();
                }
            }
            else if (currentWave == totalWave - 1)
            {
                // Tutorial.m_pIns indexes pick the spawns on the final wave that trigger the fire
                // bomb and the last weapon switch.
                if (currentIndex == Tutorial.m_pIns.Stage_0_Fire)
                {
                    WeaponSkillFactory.instance.CreateFireBomb(20, 0, Vector3.zero, 200, 1, false);
                }
                if (currentIndex == stageInfo.waves[currentWave].Count - 1)
                {
                    Charactor_Player.SendMessage("Invoke_NextWeapon");
                }
            }
        }

        // On sub-stage 1, the first spawn of waves 0 to 2 freezes time and runs the matching
        // attack tutorial step.
        if ( GameRunningData.m_pIns.currentSubStage == 1 && currentIndex == 0 )
        {
            Time.timeScale = 0.0f;
            if ( currentWave == 0 )
            {
                GameTutorialManager.singleton.StartTutorial_Attack();
            }
            else if ( currentWave == 1)
            {
                GameTutorialManager.singleton.Attack_FailDialog();
            }
            else if ( currentWave == 2)
            {
                GameTutorialManager.singleton.EndTutorial_Attack(animation);
            }
            
        }
        // On sub-stage 2, the first spawn of waves 0 to 2 starts a tutorial; the wave-2 skill
        // tutorial is delayed through Invoke.
        if ( GameRunningData.m_pIns.currentSubStage == 2 && currentIndex == 0)
        {
            if ( currentWave == 0  )
            {
                GameTutorialManager.singleton.StartTutorial_AttributeRestrain();
            }
            else if ( currentWave == 1)
            {
                GameTutorialManager.singleton.StartTutorial_AngryValue();
            }
            else if ( currentWave == 2 )
            {
                // Invoke uses the method name and scaled time, so StartSkillTutorial must keep its
                // name.
                Invoke("StartSkillTutorial", 2f);
                
            }
            
        }

    }
    /// <summary>
    /// Target of the Invoke in CheckForBattleTutorial.
    /// </summary>
    public void StartSkillTutorial()
    {
        GameTutorialManager.singleton.StartTutorial_Skill();
    }
    /// <summary>
    /// Clears effects, combo state, enemies and battle digits first, then waits 2 scaled seconds
    /// before reporting the stage finished.
    /// </summary>
    IEnumerator EnterResult()
    {
        EffectFactory.m_pInstance.DestoryAll();
        ComboManager.m_Ins.ComboFinish();
        //销毁目前场景中所有的怪物
        DestoryAll();
        BattleDigitManager.instance.DestoryAll();
        yield return new WaitForSeconds(2);
        battleLogicManager.StageFinish();
    }

    /// <summary>
    /// Maps remaining waves onto 0.15 to 1. Example with 5 waves: wave 0 gives 4/5 = 0.8, so 0.15 +
    /// 0.8 × 0.85 = 0.83; wave 4 gives exactly 0.15.
    /// </summary>
    void FreshSlider()
    {
        //底线为0.15
        float progress;
        float least = 0.15f;
        // The cast makes this a float division; without it the integer result would be 0 for every
        // wave but a negative one.
        progress = (float)(totalWave - currentWave - 1) / totalWave;
        progress = least + progress * (1 - least);
        if (progress < least)
        {
            progress = least;
        }
        battleLogicManager.FreshSlider(progress);
    }
    //根据ENEMY_TYPE 计算该类型的怪物位于对象池的那个位置
    int GetIndexByType(ENEMY_TYPE _type)
    {
        // Returns the 1-based template slot shared by pool ids; ZOMBIE_01 and ZOMBIE_05 both map
        // to 1, for example.
        switch (_type)
        {
            case ENEMY_TYPE.ENEMY_ZOMBIE_01:
                return 1;
            case ENEMY_TYPE.ENEMY_ZOMBIE_02:
                return 2;
            case ENEMY_TYPE.ENEMY_ZOMBIE_03:
                return 3;
            case ENEMY_TYPE.ENEMY_ZOMBIE_04:
                return 4;
            case ENEMY_TYPE.ENEMY_ZOMBIE_05:
                return 1;
            case ENEMY_TYPE.ENEMY_ZOMBIE_06:
                return 2;
            case ENEMY_TYPE.ENEMY_ZOMBIE_07:
                return 3;
            case ENEMY_TYPE.ENEMY_ZOMBIE_08:
                return 4;
            case ENEMY_TYPE.ENEMY_THROW:
                return 5;
            case ENEMY_TYPE.ENEMY_NURSE:
                return 6;
            case ENEMY_TYPE.ENEMY_ZOMBIE_11:
                return 3;
            default:
                // 0 matches no template id built by ChangeEnemyColor or PreloadEnemy.
                return 0;
        }
    }

    //--------------------显隐Boss领域------------------------//
    public void AddToBossList(BossBase obj)
    {
        // Bosses registered here keep the final wave from ending until BossDie removes them.
        bossList.Add(obj);
    }
    /// <summary>
    /// Bosses do not touch waveLeft; their death counts a kill and re-runs the clear check, which
    /// matters on the final wave.
    /// </summary>
    public void BossDie(BossBase obj) {
        GameRunningData.m_pIns.killed++;
        bossList.Remove(obj);
        allEnemys.Remove(obj.gameObject);
        // Removal comes before the check, so the last boss's death can end the stage right here.
        CheckWaveEnemyClear();

        //如果此怪物被销毁，且行动列表中没有Boss，则代表Boss被消灭
        if (bossDieEvent != null && bossList.Count == 0)
        {
            // The die callbacks run only after the last boss is gone.
            isBossAppear = false;
            foreach (EventCallBack callback in bossDieEvent)
            {
                callback.Invoke();
            }
        }
    }

    /// <summary>
    /// Scales the rare-enemy chance and box chances in place by the chapter's multipliers, so
    /// repeated calls on the same StageInfo compound.
    /// </summary>
    void ChangeStageInfo()
    {

        // Stages whose chapter has no config keep their base chances.
        if (GameRunningData.m_pIns.chapterConfig.ContainsKey(GameConstant.GetChapterByStage(GameRunningData.m_pIns.currentSubStage)))
        {

            ChapterInfo info = GameRunningData.m_pIns.chapterConfig[GameConstant.GetChapterByStage(GameRunningData.m_pIns.currentSubStage)];
            stageInfo.rareEnemyShowPro *= info.RareShowMultiple;
            for (int n = 0; n < stageInfo.NormalBoxPro.Count; n++)
            {
                stageInfo.NormalBoxPro[n] *= info.DropMultiple;
            }
        }
    }

    /// <summary>
    /// Rolls which item boxes appear and attaches them to enemies, bosses or elites. It records the
    /// rolled ids in droplistStr and guarantees at least one drop.
    /// </summary>
    public void DecideDrop()
    {
        // Must run first, since the rolls below read the scaled chances.
        ChangeStageInfo();
        List<int> waveList = new List<int>();
        // n is the smaller of the box count and the wave count.
        int n = stageInfo.NormalBoxId.Count;
        if (stageInfo.waves.Count <= (stageInfo.NormalBoxId.Count))
        {
            n = stageInfo.waves.Count;
        }
        // Candidate waves for normal boxes exclude the last wave.
        for (int i = 0; i < stageInfo.waves.Count - 1; i++)
        {
            waveList.Add(i);
        }
        List<DropItem> itemList = new List<DropItem>();
        List<string> strListOrder = new List<string>();
        int highRate = 0;

        // Item ids are index + 2; highRate tracks the index with the largest chance. Example:
        // chances [0.2, 0.5, 0.1, 0.3] give ids 2, 3, 4 and highRate 1.
        for (int j = 0; j < n - 1; j++)
        {
            DropItem item = new DropItem(stageInfo.NormalBoxPro[j], stageInfo.NormalBoxId[j]);
            // Offsets item ids by 2, matching the fallback id highRate + 2 later.
            item.id = j + 2;
            itemList.Add(item);
            if (stageInfo.NormalBoxPro[highRate] < stageInfo.NormalBoxPro[j])
            {
                highRate = j;
            }
        }
        //强制添加万能碎片的掉落
        DropItem universal = new DropItem(stageInfo.NormalBoxPro[3], stageInfo.NormalBoxId[3]);
        // Entry 3 is always added with id 5, which is 3 + 2, so the same index-to-id rule holds.
        universal.id = 5;
        itemList.Add(universal);
        if (stageInfo.NormalBoxPro[highRate] < stageInfo.NormalBoxPro[3])
        {
            highRate = 3;
        }


        // Random.Range with ints excludes the maximum, so value is 0 to 99, and value < 100 × p
        // hits with chance p; e.g. p = 0.3 hits on 0 to 29.
        int value = Random.Range(0, 100);

        //生成稀有怪
        if (value < 100 * stageInfo.rareEnemyShowPro)
        {
            // The rare enemy goes to a random enemy in any wave except the last, since the maximum
            // is excluded.
            int pos = Random.Range(0, stageInfo.waves.Count - 1);
            int waveTime = Random.Range(0, stageInfo.waves[pos].Count);

            stageInfo.waves[pos][waveTime].enemyType = ENEMY_TYPE.ENEMY_ZOMBIE_01;
            stageInfo.waves[pos][waveTime].color = WEAPON_COLOR.WHITE;
            // A wave holding the rare enemy gets no normal box from the roll loop.
            waveList.Remove(pos);

            //生成稀有盒子
            value = Random.Range(0, 100);
            // A golden box on the rare enemy adds id "1", removes one random item from the
            // candidates and shortens the roll loop by one.
            if (value < 100 * stageInfo.goldenBoxPro)
            {
                stageInfo.waves[pos][waveTime].drop = stageInfo.RareDropRarity;
                stageInfo.waves[pos][waveTime].dropItemId = stageInfo.DropItemId;
                strListOrder.Add("1");
                // Random.Range with ints excludes the maximum, so tmp is always a valid index into
                // itemList.
                int tmp = Random.Range(0, itemList.Count);
                itemList.RemoveAt(tmp);
                n--;
            }
        }

        //逐个检测是否可以生成序列中的怪物盒子
        for (int i = 0; i < n - 1; i++)
        {
            // Each item gets an independent roll against its own dropPro.
            value = Random.Range(0, 100);
            if (value < 100 * itemList[i].dropPro)
            {
                // Only waves left in waveList can receive these boxes: every wave but the last,
                // minus the rare enemy's wave.
                int localPos = waveList[Random.Range(0, waveList.Count)];
                int localWavePos = Random.Range(0, stageInfo.waves[localPos].Count);
                stageInfo.waves[localPos][localWavePos].drop = itemList[i].rarity;
                stageInfo.waves[localPos][localWavePos].dropItemId = itemList[i].dropItemId;

                strListOrder.Add("" + itemList[i].id);
            }
        }

        //掉落最后一个物品:如果关卡中存在Boss， Elite强制掉落，如果不存在，则和以前一样
        value = Random.Range(0, 100);
        // The last candidate in itemList gets its own roll and prefers the first boss, then the
        // first elite, then a random enemy in the last wave.
        if (value < 100 * itemList[itemList.Count - 1].dropPro)
        {
            // The box is set on the boss config, so it drops wherever that boss is created.
            if (stageInfo.bosslist.Count > 0)
            {
                stageInfo.bosslist[0].drop = itemList[itemList.Count - 1].rarity;
                stageInfo.bosslist[0].dropItemId = itemList[itemList.Count - 1].dropItemId;
                strListOrder.Add("" + itemList[itemList.Count - 1].id);
            }
            else if (stageInfo.elites.Count > 0)
            {
                stageInfo.elites[0].drop = itemList[itemList.Count - 1].rarity;
                stageInfo.elites[0].dropItemId = itemList[itemList.Count - 1].dropItemId;
                strListOrder.Add("" + itemList[itemList.Count - 1].id);
            }
            else
            {
                // Without bosses or elites, the last wave is the only place this item can land.
                int localPos = stageInfo.waves.Count - 1;
                int localWavePos = Random.Range(0, stageInfo.waves[localPos].Count);
                stageInfo.waves[localPos][localWavePos].drop = itemList[itemList.Count - 1].rarity;
                stageInfo.waves[localPos][localWavePos].dropItemId = itemList[itemList.Count - 1].dropItemId;
                strListOrder.Add("" + itemList[itemList.Count - 1].id);
            }
        }

        //如果每一次检测都没有检测出需要生成一个的时候，强制生成一个基本掉落物
        if (strListOrder.Count == 0)
        {
            // If no roll succeeded, the highest-chance item is forced onto a random enemy outside
            // the last wave. Its id is highRate + 2, e.g. "3" for highRate 1.
            droplistStr = "" + (highRate + 2);

            
            // The maximum is excluded, so the last wave is never chosen here.
            int randomPos = Random.Range(0, stageInfo.waves.Count - 1);
            int randomWavePos = Random.Range(0, stageInfo.waves[randomPos].Count);
            stageInfo.waves[randomPos][randomWavePos].drop = itemList[highRate].rarity;
            stageInfo.waves[randomPos][randomWavePos].dropItemId = itemList[highRate].dropItemId;
        }
        else
        {
            // Ids are joined in the order rolled, e.g. ["1", "3", "5"] gives "135".
            droplistStr = "";
            foreach (string str in strListOrder)
            {
                droplistStr += str;
            }
        }
    }

    /// <summary>
    /// Records a collected drop for this stage; droplist is recreated in GetEnemyInfo.
    /// </summary>
    public void AddDropList(string _dropItemId) {
        droplist.Add(new DropItem(_dropItemId));
    }


    //复活特性-------------------
    public void Resurgence()
    {
        //复活期间屏蔽掉部分技能收入，和主角动画，等一波兵加入
        isResurgenced = true;
        //第一次复活奖励核弹一枚
        WeaponSkillFactory.instance.CreateFireBomb(30, 0, Vector3.zero, 2500, 1, true);
        WeaponSkillFactory.instance.CreateIceBomb(3,30,0f,Vector3.zero,1500,1,true);
        WeaponSkillFactory.instance.CreateThunder(3,30,0f,Vector3.zero,1500,1,true);
        // Revival sets isResurgenced, fires three screen-wide skills, vibrates the device and
        // notifies the "Fence" object by message name, then starts the shake sequence.
        Handheld.Vibrate();

        // GameObject.Find returns null if no active object is named "Fence", and the SendMessage
        // call then fails.
        GameObject.Find("Fence").SendMessage("Resurgence");
        //已经出现的怪物攻击和移动动画停止
        foreach (EnemyBase obj in aliveEnemyList)
        {
            // Runs on every enemy spawned so far through any path.
            obj.ResumeEnemyAnim();
        }

        //震动开始,震动开始的时候吟唱关闭
        StartCoroutine(ScreenShake());
    }

    /// <summary>
    /// Waits 1 s, plays the shake three times, then acts on enemies left of x = 0. Only then does
    /// it clear isResurgenced, so spawning stays delayed for the whole sequence.
    /// </summary>
    IEnumerator ScreenShake()
    {
        //等待恐惧动画结束
        yield return new WaitForSeconds(1f);
        int i = 0;
        while (i < 3)
        {
            screenShake.Play();
            // The delta time is sampled each time; at 60 fps it is about 15 × 0.0167 + 0.5 ≈ 0.75
            // s per shake.
            yield return new WaitForSeconds(15 * Time.deltaTime + 0.5f);
            i++;
        }

        //击杀所有当前诌媚中值钱的怪物，
        foreach (EnemyBase enemy in aliveEnemyList)
        {
            // Only enemies with a negative x position are affected.
            if (enemy.transform.position.x < 0)
            {
                enemy.m_HP = 100;
                enemy.CheckHp(false, false);
            }
        }
        //震动结束
        isResurgenced = false;
    }
    //---------------------------------


    //---------------------------
    public void CreateNextWave()
    {
        // The button is hidden and the sound plays even when the early return below skips the wave
        // change.
        Button_NextWave.SetActive(false);
        SoundController.m_pIns.PlaySoundByName("GainGold");

        // The last wave cannot be skipped.
        if (currentWave >= totalWave - 1)
        {
            return;
        }
        
        //结算硬币收入 ( 剩余时间TotalTime秒/场上等待时间是TotalTime+1 秒 )
        if (nextWaveleftTime > 0)
        {
            // Bonus grows with the time left. Example: 4 s left adds (1 + 4) / 25 = 0.2 to
            // CoinGetRatio.
            GameRunningData.m_pIns.CoinGetRatio += (1f + (nextWaveleftTime)) / 25;
        }


        // The float overload includes both ends, so the next wave is 5% to 10% tougher.
        float probablility = Random.Range(1.05f, 1.1f);
        foreach (EnemyInfomation enemy in stageInfo.waves[currentWave+1])
        {
            enemy.hp = (int)(enemy.hp * probablility);
            // Truncated to int; a -1 speed marker stays -1, since -1 × 1.07 truncates to -1.
            enemy.speed =(int)(enemy.speed * probablility);
        }
        

        // Starts the next wave even though the current wave's counter is not zero;
        // CheckWaveEnemyClear still only tests the new current wave.
        nextWave();
    }
    //--------------------------------

    /// <summary>
    /// 进入战斗，则改变为战斗背景音乐
    /// </summary>
    void changeBgMusic()
    {
        // Called only by name through Invoke from nextWave.
        MusicController.m_pIns.PlayMusicByIndex(1, true);
    }

    //暂停控制
    public void Invoke_Option()
    {
        //点击时候的音效
        SoundController.m_pIns.PlaySoundByName("Select");

        // Toggles between paused and running on each press.
        if (!isPause)
        {
            PauseGame(true);
        }
        else
        {
            PauseGame(false);
        }
    }

    /// <summary>
    /// Time.timeScale = 0 also freezes every WaitForSeconds and Invoke used here, so spawning,
    /// timers and delayed calls all stop while paused.
    /// </summary>
    public void PauseGame(bool bPause)
    {
        isPause = bPause;
        if (bPause == true)
        {
            Time.timeScale = 0;
            Button_Pause.SetActive(false);

        }
        else
        {
            Time.timeScale = 1f;

            Button_Pause.SetActive(true);
        }
    }

    //初始化Boss生成后的出现事件
    public void SetBossEvent(EventCallBack _bossAppear,EventCallBack _bossDie)
    {
        // Appear and die callbacks are added as a pair; Start is the only place these lists are
        // created.
        bossAppearEvent.Add(_bossAppear);
        bossDieEvent.Add(_bossDie);
    }
}

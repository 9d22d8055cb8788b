/// <summary>
/// Enumerations shared by battle code: areas, boss and enemy states and types, bullets, drops,
/// effects, messages, movement, recoil and stage kinds. None gives explicit values, so each
/// member's integer is its position counted from 0. Inserting or reordering members changes the
/// integer behind every later member.
/// </summary>
public enum Area
{
    Area1,
    Area2,
    Area3,
    Area4,
}

public enum BOSS_STATE
{
    WAITTING,
    MOVE,
    ATTACK,
    SKILL,
    BEATTACK,
    BESKILLATTACK,
    DIE,
    ACTION,
}

public enum BOSS_TYPE
{
    NONE,
    Uncle,
    Bird,
    UncleBrother,
    FatSon,
    FatFather,
    ShieldCommander,
    HeadBNurse,
    NewBird,
}

public enum BULLET_TYPE
{
    /// <summary>
    /// Three tiers per bullet family, from Normal_1 at 0 through Pistol_3 at 8.
    /// </summary>
    Normal_1,
    Normal_2,
    Normal_3,
    Snipe_1,
    Snipe_2,
    Snipe_3,
    Pistol_1,
    Pistol_2,
    Pistol_3,
}

public enum DROP_TYPE
{
    NONE,
    Weapon,
    Coin,
    FriendValue,
    Gem,
    Material,
}

public enum DigitAnimType
{
    NORMAL,
    LARGEN,
    SMALL,
}

public enum ENEMY_EFFECT
{
    Dizziness,
    SlowDown,
    BeShotByLaser,
}

public enum ENEMY_STATE
{
    ENEMY_MOVE,
    ENEMY_ATTACK,
    ENEMY_BEATTACK,
    ENEMY_DIE,
    ENEMY_SKILL,
    ENEMY_WAITING,
    ENEMY_GAMEOVER,
}

public enum ENEMY_TYPE
{
    ENEMY_BASE,
    ENEMY_ZOMBIE_01,
    ENEMY_ZOMBIE_02,
    ENEMY_ZOMBIE_03,
    ENEMY_ZOMBIE_04,
    ENEMY_ZOMBIE_05,
    ENEMY_ZOMBIE_06,
    ENEMY_ZOMBIE_07,
    ENEMY_ZOMBIE_08,
    ENEMY_THROW,
    ENEMY_NURSE,
    ENEMY_ZOMBIE_11,
}

public enum FENCE_STATE
{
    PERFECT,
    GOOD,
    WEAK,
    CRASH,
    /// <summary>
    /// NONE is declared last, so it is 4, after CRASH at 3, not 0 as in DROP_TYPE or STAGE_TYPE.
    /// </summary>
    NONE,
}

public enum HitType
{
    HighDamage,
    NormalDamage,
    LowDamage,
}

public enum ItemsType
{
    WEAPON,
    MATERIAL,
}

public enum MATERIAL_TYPE
{
    /// <summary>
    /// None is 0 here, so the material kinds run from 1 (TelescopicSight) to 5 (BluePrint).
    /// </summary>
    None,
    TelescopicSight,
    Barrel,
    Support,
    Sunandteel,
    BluePrint,
}

public enum MESSAGE_TYPE
{
    MSG_BATTLE,
    MSG_ITEM_FIREBOMB,
    MSG_DAMAGE,
    MSG_HEAL,
    MSG_REDUCEMANA,
    MSG_RECOVERMANA,
    MSG_SKILL_ICE,
    MSG_SKILL_THUNDER,
    MSG_SKILL_FIREDOT,
    MSG_SHOTGUN,
    MSG_SNIPE,
    MSG_CHANGECOLORBLACK,
    MSG_CHANGECOLORORIG,
    MSG_BOSS_SKILL_FURY,
}

public enum MOVE_TYPE
{
    MOVE_LINE,
    MOVE_CROSS,
    MOVE_CONFUSION,
}

public enum RecoilType
{
    None,
    Small,
    Normal,
    Large,
}

public enum SKILL_STATE
{
    SKILL_NONE,
    SKILL_MOVE,
    SKILL_SPELL,
}

public enum STAGE_TYPE
{
    NONE,
    Normal,
    Activity,
}

/*
 * Holds shared static tuning values for enemy spawning, weapons, the fence position and reloading.
 */
using UnityEngine;

public class Common : MonoBehaviour {
	public static float ENEMY_CREATE_RATE = 6.0f;	//in second
	public static float WEAPON_RATE = 0.5f;	//in second
	public static int WEAPON_AP = 30;
	
	public static int ERROR_INT = -1;
	/// <summary>
	/// Spawn types are negative codes; -1 is shared with ERROR_INT.
	/// </summary>
	public static int SPAWN_TYPE_RANDOM = -1;
	public static int SPAWN_TYPE_TOP = -2;
	public static int SPAWN_TYPE_VROW = -3;
	
	public static float DEAD_LINE_X = 1000f;
	public static float DEAD_LINE_Y = 1000f;
	
	//one third of screen width
	public static int ENEMY_SPAWN_MIN_X = -160;
	public static int ENEMY_SPAWN_MAX_X = 88;
	
	public static int ENEMY_SPAWN_ROW = 6;
	/// <summary>
	/// Spacing between the 6 spawn rows: (88 - (-160)) / 5 = 49.6, truncated to 49.
	/// </summary>
	public static int ENEMY_SPAWN_ROW_WIDTH = (int)((ENEMY_SPAWN_MAX_X - ENEMY_SPAWN_MIN_X) / (float)(ENEMY_SPAWN_ROW - 1));
	public static int ENEMY_SPAWN_TOP = 425;

	public static float ENEMY_SPAWN_VROW_CD = 2.5f;
	
    public static bool AUTO_SHOOT = false;
	
	public static int FENCE_X = -171;
	public static float ManualReloadRatio = 0.9f;
	public static float BulletBackGroundResume = 0.05f;
}

using UnityEngine;

/// <summary>
/// State that the scripts share across scenes: the chosen level, player and sky, the level's
/// targets, the player's health (damage_player), and the flags that the scripts raise and read.
/// </summary>
public class GlobalGameHandler
{
	public enum GameState
	{
		GameStart,
		GameOnMainMenu,
		GameOnLevelSelection,
		GameOnExit
	}

	public static GameState gameState;

	public static int LevelNo, playerNo, envSelection, PizzaNo, LevelTargetCount, bulletCount;

	public static float damage_player;

	public static bool LevelSuccessFlag, LevelOverFlag, LevelTimesUpFlag, LevelPauseFlag;

	public static bool inCar, nearCar, locked, hitbyBullet, gunpicked, isTransform;

	public static bool isAttackedDoneOnce, isSpecialAttackNinja, isPlayerFlying, pistolSelected;

	public static GameObject lastGun;
}

using UnityEngine;

/// <summary>
/// Counts the race's waypoints that the player has passed; OnTriggerController reads WayCount at
/// the finish line.
/// </summary>
public class Level2controller : MonoBehaviour
{
	public static int WayCount;

	void Awake()
	{
		WayCount = 0;
	}

	public void Level2Fun()
	{
		WayCount++;
	}
}

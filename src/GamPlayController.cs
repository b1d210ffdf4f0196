using UnityEngine;

/// <summary>
/// On the play scene's main camera. It starts the level (end flags cleared, full health, the
/// level's target count) and shows its end once: complete, which opens the next level in the
/// menu, or failed.
/// </summary>
public class GamPlayController : MonoBehaviour
{
	public GameObject GamePlay;

	public GameObject LevelCompletePanel;

	public GameObject LevelFailedPanel;

	/// <summary>
	/// Targets to bring down in each level, indexed by LevelNo.
	/// </summary>
	public int[] levelTargets;

	bool isEnded;

	void Awake()
	{
		GlobalGameHandler.LevelSuccessFlag = false;
		GlobalGameHandler.LevelOverFlag = false;
		GlobalGameHandler.LevelTimesUpFlag = false;
		GlobalGameHandler.damage_player = 100f;
		GlobalGameHandler.LevelTargetCount = levelTargets[GlobalGameHandler.LevelNo];
		LevelCompletePanel.SetActive(false);
		LevelFailedPanel.SetActive(false);
	}

	void Update()
	{
		if (isEnded) {
			return;
		}
		if (GlobalGameHandler.LevelSuccessFlag) {
			isEnded = true;
			GamePlay.SetActive(false);
			LevelCompletePanel.SetActive(true);
			// LevelOpen counts the open levels; the menu has 10, and it never goes down.
			int levelOpen = Mathf.Min(GlobalGameHandler.LevelNo + 2, 10);
			if (PlayerPrefs.GetInt("LevelOpen") < levelOpen) {
				PlayerPrefs.SetInt("LevelOpen", levelOpen);
			}
		} else if (GlobalGameHandler.LevelOverFlag) {
			isEnded = true;
			GamePlay.SetActive(false);
			LevelFailedPanel.SetActive(true);
		}
	}

	public void BackToMenu()
	{
		Application.LoadLevel("Main");
	}
}

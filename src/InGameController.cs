using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;

/// <summary>
/// The level's controller: the landing-gear switch, the throttle gauge's value and the end panels.
/// </summary>
public class InGameController : MonoBehaviour
{
	public static InGameController instance;

	public Toggle isGearBtn;
	public bool isGameOver;

	public GameObject LevelFailPanel;
	public GameObject LevelCompletePanel;

	/// <summary>
	/// The throttle gauge's fill, 0 to 1, read from the plane.
	/// </summary>
	public float FillValue
	{
		get { return AeroplaneController.instance.Throttle; }
	}

	void Awake()
	{
		instance = this;
	}

	public void LevelFail()
	{
		LevelFailPanel.SetActive(true);
	}

	public void LevelComplete()
	{
		// Completing a level beyond the unlocked count unlocks it; a replay unlocks nothing.
		if (GameEnums.iCurrentLevel > PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels))
		{
			PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, GameEnums.iCurrentLevel);
		}
		LevelCompletePanel.SetActive(true);
	}
}

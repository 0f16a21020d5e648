/// <summary>
/// PlayerPrefs keys, and the values passed from one scene to the next.
/// </summary>
public class GameEnums
{
	/// <summary>
	/// Each key's value is its own name, so changing a value leaves behind what PlayerPrefs already
	/// holds under the old one. GetInt gives 0 for this key until something sets it, and
	/// InGameController.LevelComplete only ever raises it, to the number of the level just
	/// completed.
	/// </summary>
	public const string sTotalUnlockedLevels = "sTotalUnlockedLevels";
	public const string TotalCoins = "TotalCoins";
	public const string NoAdsDone = "NoAdsDone";
	public const string PageCount_LevelSelection = "PageCount_LevelSelection";

	/// <summary>
	/// Ten plane keys; each has a matching _video_count key below, and Level_video_count has no
	/// plane key of its own.
	/// </summary>
	public const string Plane1 = "Plane1";
	public const string Plane2 = "Plane2";
	public const string Plane3 = "Plane3";
	public const string Plane4 = "Plane4";
	public const string Plane5 = "Plane5";
	public const string Plane6 = "Plane6";
	public const string Plane7 = "Plane7";
	public const string Plane8 = "Plane8";
	public const string Plane9 = "Plane9";
	public const string Plane10 = "Plane10";

	public const string Plane1_video_count = "Plane1_video_count";
	public const string Plane2_video_count = "Plane2_video_count";
	public const string Plane3_video_count = "Plane3_video_count";
	public const string Plane4_video_count = "Plane4_video_count";
	public const string Plane5_video_count = "Plane5_video_count";
	public const string Plane6_video_count = "Plane6_video_count";
	public const string Plane7_video_count = "Plane7_video_count";
	public const string Plane8_video_count = "Plane8_video_count";
	public const string Plane9_video_count = "Plane9_video_count";
	public const string Plane10_video_count = "Plane10_video_count";
	public const string Level_video_count = "Level_video_count";

	// The scene that the Loading scene loads next.
	public static string sSceneToBeLoaded = string.Empty;
	// The number of the level being played.
	public static int iCurrentLevel;
}

/*
 * Keeps one game manager alive across scene loads, seeds saved progress on the first launch and
 * keeps the coin balance in step with PlayerPrefs. Awake keeps the first copy and removes later
 * ones. On the first run it writes default unlocks, per-plane video counts and achievement flags.
 * Start then reads the saved coin total into totalCoins, and AddCoins and SubstractCoins change
 * that field and write it straight back.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	//make this class accessible via instance
	public static GameManager instance = null;

	public string bundle_id;
	
	public Texture2D downloadNow_texture;

	public string[] levelNames;
	
	public int totalCoins;

	public static GameManager Instance
	{
		get
		{
			if(instance == null)
			{
				// Lazy lookup covers callers that run before Awake has set instance; it returns
				// null if no GameManager exists in the loaded scenes.
				instance = FindObjectOfType(typeof(GameManager)) as GameManager;
			}
			return instance;
		}
		
		set
		{
			instance = value;
		}
	}

	void Awake()
	{
		// A copy arriving with a later scene destroys its own object, so the first registered
		// manager stays in place.
		if( instance != null && instance != this )
		{
			Destroy(this.gameObject);
		}
		else
		{
			DontDestroyOnLoad(this.gameObject);
			GameManager.instance = this;
		}

		//is it first time running app?
		if(!PlayerPrefs.HasKey("FirstRun"))
		{

			// Level init
			PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, 0);
			PlayerPrefs.SetInt(GameEnums.TotalCoins, 1000);
			PlayerPrefs.SetInt(GameEnums.Plane1, 1);
			PlayerPrefs.SetInt(GameEnums.Plane2, 0);
			PlayerPrefs.SetInt(GameEnums.Plane3, 0);
			PlayerPrefs.SetInt(GameEnums.Plane4, 0);
			PlayerPrefs.SetInt(GameEnums.Plane5, 0);
			PlayerPrefs.SetInt(GameEnums.Plane6, 0);
			PlayerPrefs.SetInt(GameEnums.Plane7, 0);
			PlayerPrefs.SetInt(GameEnums.Plane8, 0);
			PlayerPrefs.SetInt(GameEnums.Plane9, 0);
			PlayerPrefs.SetInt(GameEnums.Plane10, 0);

			PlayerPrefs.SetInt(GameEnums.Plane1_video_count, 0);
			PlayerPrefs.SetInt(GameEnums.Plane2_video_count, 5);
			PlayerPrefs.SetInt(GameEnums.Plane3_video_count, 7);
			PlayerPrefs.SetInt(GameEnums.Plane4_video_count, 8);
			PlayerPrefs.SetInt(GameEnums.Plane5_video_count, 10);
			PlayerPrefs.SetInt(GameEnums.Plane6_video_count, 10);
			PlayerPrefs.SetInt(GameEnums.Plane7_video_count, 12);
			PlayerPrefs.SetInt(GameEnums.Plane8_video_count, 12);
			PlayerPrefs.SetInt(GameEnums.Plane9_video_count, 13);
			PlayerPrefs.SetInt(GameEnums.Plane10_video_count, 14);
			PlayerPrefs.SetInt(GameEnums.Level_video_count, 10);

			PlayerPrefs.SetInt("ACH1",0);
			PlayerPrefs.SetInt("ACH2",0);
			PlayerPrefs.SetInt("ACH3",0);
			PlayerPrefs.SetInt("ACH4",0);

			
			// Written only after all defaults, so seeding happens once and later launches keep
			// earned progress.
			PlayerPrefs.SetInt("FirstRun",1);
		}
	}

	// Use this for initialization
	void Start ()
	{
		UpdateTotalCoins();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void UpdateTotalCoins()
	{
		// Missing keys read as 0, so calling this before Awake's seeding would show zero coins.
		totalCoins = PlayerPrefs.GetInt(GameEnums.TotalCoins);
	}

	public void AddCoins(int value)
	{
		totalCoins += value;
		// Saved on each change, e.g. 1000 coins plus AddCoins(250) stores 1250 at once.
		PlayerPrefs.SetInt(GameEnums.TotalCoins,totalCoins);
	}

	public void SubstractCoins(int value)
	{
		totalCoins -= value;
		// Same pattern in reverse: 1000 minus 300 saves 700.
		PlayerPrefs.SetInt(GameEnums.TotalCoins,totalCoins);

	}
}

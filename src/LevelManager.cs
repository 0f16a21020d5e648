/*
 * Drives the level selection screen. On start it reads the saved unlocked-level count, shows that
 * many level buttons and updates the rewarded-video text. It also counts visits to this screen and
 * may schedule a store pop-up. Level loads go through the Loading scene after
 * GameEnums.sSceneToBeLoaded is set, and rewarded videos count down a saved counter that unlocks
 * 15 levels at zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    public static LevelManager instance=null;


    public GameObject[] LevelButton;


    public GameObject videosNotAvailable;

    public GameObject UnlockAllLevel;

    public Text _text;

    public GameObject UnlockBtn;

    /// <summary>
    /// Unlocked count as read by CheckForLocks; LoadLevelNew loads the level one above it.
    /// </summary>
    public int GlowLevel;


    public GameObject Gamemanagerstop;

    public GameObject StorePopUp;

    // Use this for initialization
    void Start ()
    {
        instance = this;
        CheckForLocks();

        SetText();

        // Needs an object tagged GameManager with an AudioSource in the scene; this screen turns
        // that audio on, while the Loading screen turns it off.
        Gamemanagerstop = GameObject.FindWithTag("GameManager");
        Gamemanagerstop.GetComponent<AudioSource>().enabled = true;

        if (PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels) >= 15)
        {
            UnlockBtn.SetActive(false);
        }

        // The first visit stores 1 and later visits add 1, so the saved value counts how many
        // times this screen has started.
        if (!PlayerPrefs.HasKey(GameEnums.PageCount_LevelSelection))
        {
            PlayerPrefs.SetInt(GameEnums.PageCount_LevelSelection, 1);
        }
        else
        {
            PlayerPrefs.SetInt(GameEnums.PageCount_LevelSelection, PlayerPrefs.GetInt(GameEnums.PageCount_LevelSelection) + 1);
        }

        // Only even counts (2, 4, ...) reach the store check, so the pop-up is queued at most
        // every other visit, two seconds after start.
        if (PlayerPrefs.GetInt(GameEnums.PageCount_LevelSelection) % 2 == 0)
        {
            if (PlayerPrefs.GetInt(GameEnums.NoAdsDone) == 1 && PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels) >= 10)
            {
                Debug.Log("All purchase done>> no need to pop up");
            }
            else
            {

                 Invoke("ShowStore", 2f);
            }
        }



    }


    void ShowStore()
    {
        // A null rateme_id shows the pop-up, as does "1"; any other value shows nothing.
        if (ReadXML.rateme_id != null)
        {
	        if (ReadXML.rateme_id == "1")
	        {
	            StorePopUp.SetActive(true);
	            Debug.Log("CHK>>>> IF 1");
	        }
        }
        else
        {
            Debug.Log("CHK>>>> ELSE");
            StorePopUp.SetActive(true);
        }
    }

    public void LoadEndless()
    {

        GameEnums.sSceneToBeLoaded = "Endless";

        SceneManager.LoadScene("Loading");
    }

    /// <summary>
    /// reads the total unlocked levels and updates the level buttons
    /// </summary>
    void CheckForLocks()
    {
        int TotalCount = PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels);
        GlowLevel = TotalCount;
        SetUnlockedLevelCount(TotalCount);
    }


    public void SetText()
    {
        _text.text = "Watch " + (PlayerPrefs.GetInt(GameEnums.Level_video_count)) + " videos and get ALL LEVELS FREE! FREE!";
    }

    /// <summary>
    /// This method shows the buttons below the total unlocked count and hides the remaining
    /// </summary>
    /// <param name="totalUnlocked">Id total unlocked level</param>
    void SetUnlockedLevelCount(int totalUnlocked)
    {
        // Buttons with index below totalUnlocked are active and the rest hidden; for example,
        // totalUnlocked 3 shows buttons 0 to 2, and 0 hides every button.
        for (int i = 0; i < LevelButton.Length; i++)
        {
            if (i >= totalUnlocked)
            {
                Debug.Log("Unlocked: ");
                LevelButton[i].SetActive(false);
            }
            else
            {
                Debug.Log("Locked: ");
                LevelButton[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Each watched video lowers Level_video_count by one; at 0 all levels unlock.
    /// </summary>
    public void ShowRewardedVideo()
    {
        if (!GoogleMobileAdsDemoScript.instance)
        {
            videosNotAvailable.SetActive(true);
        }
        else if (GoogleMobileAdsDemoScript.instance.ShowRewardedVideo())
        {
            // Reached only when the ad script reports a shown video; the counter drops by one and
            // is saved, and at exactly 0 the unlocked count becomes 15 and the buttons are
            // refreshed. With no ad instance the not-available panel appears instead.
            PlayerPrefs.SetInt(GameEnums.Level_video_count, PlayerPrefs.GetInt(GameEnums.Level_video_count) - 1);
            SetText();
            if (PlayerPrefs.GetInt(GameEnums.Level_video_count) == 0)
            {
                PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, 15);
                CheckForLocks();
                UnlockBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// call for loading the selected level on the base of level number
    /// </summary>
    /// <param name="levelnumber">Level number to load</param>
    public void LoadLevel(int levelnumber)
    {
        // Levels up to the saved count load; for example, with 4 unlocked, LoadLevel(5) only logs
        // a message.
        if (PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels) >= levelnumber)
        {
            GameEnums.sSceneToBeLoaded = "Level" + levelnumber;
            SceneManager.LoadScene("Loading");
            // LoadScene takes effect on a later frame, so this assignment after it still happens
            // before the Loading scene runs.
            GameEnums.iCurrentLevel = levelnumber;
        }
        else
        {
            Debug.Log("Sorry Cant load this level...");
        }
    }

    public void LoadLevelNew()
    {
        if (PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels) >= GlowLevel)
        {
            // Loads and records the level one above GlowLevel. For example, GlowLevel 2 loads
            // "Level3" and sets iCurrentLevel to 3.
            GameEnums.sSceneToBeLoaded = "Level" + (GlowLevel+1);
            SceneManager.LoadScene("Loading");
            GameEnums.iCurrentLevel = GlowLevel+1;
        }
        else
        {
            Debug.Log("Sorry Cant load this level...");
        }
    }

    public void GoBack()
    {
        SceneManager.LoadScene("Upgrade");
    }
}

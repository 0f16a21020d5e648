/*
 * Drives the level-selection and loading scenes through the Play harness. Each test reaches the
 * scene from the menu with a chosen saved level count, calls LevelManager's public actions as its
 * buttons would, and runs frames so that delayed work happens. It then checks the buttons,
 * PlayerPrefs and the scene left loaded. A saved change is often seen only after the scene is
 * loaded again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : Play
{
    /// <summary>
    /// Gives each level button's active flag in LevelButton's order; the assertions expect fifteen
    /// entries.
    /// </summary>
    static bool[] Buttons => LevelManager.instance.LevelButton.Select(b => b.activeSelf).ToArray();

    [Fact]
    public void ShowsTheUnlockedLevelsAndTheVideosOffer()
    {
        ToLevelSelection(3);
        // With 3 saved, only the first three buttons show, and the offer counts down from the 10
        // videos that the menu's first run saves.
        Assert.Equal(new[] { true, true, true }.Concat(Enumerable.Repeat(false, 12)), Buttons);
        Assert.Equal("Watch 10 videos and get ALL LEVELS FREE! FREE!", LevelManager.instance._text.text);
        Assert.True(LevelManager.instance.UnlockBtn.activeSelf);
        Assert.True(Find("GameManager").GetComponent<AudioSource>().enabled);

        // 15 is the number of buttons, so every level shows and the unlock-all button hides.
        PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, 15);
        Load("LevelSelection");
        Assert.All(Buttons, Assert.True);
        Assert.False(LevelManager.instance.UnlockBtn.activeSelf);
    }

    [Fact]
    public void TheStorePopsUpOnEvenVisitsUnlessAllIsBought()
    {
        ToLevelSelection();
        Run(2.5f);
        Assert.False(LevelManager.instance.StorePopUp.activeSelf);

        Load("LevelSelection");
        // The first visit never shows the store, even after 2.5 s; on the second visit it appears
        // between 1.9 and 2.1 s of running after the load.
        Run(1.9f);
        Assert.False(LevelManager.instance.StorePopUp.activeSelf);
        Run(0.2f);
        Assert.True(LevelManager.instance.StorePopUp.activeSelf);

        // The feed's unlockmode 0 turns the store off; with no feed it always shows.
        foreach (var (rateme_id, shown) in new[] { ("0", false), (null, true) })
        {
            // Two loads per pass keep the visit even: visits three and four, then five and six.
            Load("LevelSelection");
            Load("LevelSelection");
            // The id is set only after both loads have run their frames, so the expected result
            // depends on the value in place when the delay ends.
            ReadXML.rateme_id = rateme_id;
            Run(2.1f);
            Assert.Equal(shown, LevelManager.instance.StorePopUp.activeSelf);
        }

        // With both of these saved, and 10 levels rather than 15, the eighth visit shows no store.
        PlayerPrefs.SetInt(GameEnums.NoAdsDone, 1);
        PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, 10);
        Load("LevelSelection");
        Load("LevelSelection");
        Run(2.1f);
        Assert.False(LevelManager.instance.StorePopUp.activeSelf);
    }

    [Fact]
    public void TheStoreSavesPurchasesGreysThemAndCloses()
    {
        ToLevelSelection();
        var store = LevelManager.instance.StorePopUp;
        store.SetActive(true);
        Run(0.1f);
        var inApp = store.GetComponent<InAppManager>();
        Assert.Equal(1f, inApp.removeAds.GetComponent<Image>().color.r);

        // Each purchase is saved at once, with no frame run: the no-ads flag, all 15 levels and
        // the Plane10 flag.
        inApp.OnNoadsPurchase();
        inApp.OnUnlockAllPurchase();
        Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.NoAdsDone));
        Assert.Equal(15, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));
        Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.Plane10));
        inApp.OnClose();
        Assert.False(store.activeSelf);

        // The greyed colour of 0.5 is checked only on a freshly loaded scene with the store
        // reopened.
        Load("LevelSelection");
        LevelManager.instance.StorePopUp.SetActive(true);
        Run(0.1f);
        inApp = LevelManager.instance.StorePopUp.GetComponent<InAppManager>();
        Assert.Equal(0.5f, inApp.removeAds.GetComponent<Image>().color.r);
        Assert.Equal(0.5f, inApp.unlockAll.GetComponent<Image>().color.r);
    }

    [Fact]
    public void ALockedLevelIsRefusedAndAnUnlockedOneLoads()
    {
        ToLevelSelection(1);
        // Level 2 is beyond the single saved level, so the refusal is logged and the level
        // selection stays loaded.
        LevelManager.instance.LoadLevel(2);
        Run(0.1f);
        Assert.Contains("Sorry Cant load this level...", log.ToString());
        Assert.True(Find("LevelManager"));

        LevelManager.instance.LoadLevel(1);
        Run(0.1f);
        Assert.True(Find("LoadingPage"));
        Assert.Equal(("Level1", 1), (GameEnums.sSceneToBeLoaded, GameEnums.iCurrentLevel));
    }

    [Fact]
    public void LoadLevelNewPlaysTheLevelAfterTheLastCompleted()
    {
        PlayNextLevel();
        Assert.Equal(("Level1", 1), (GameEnums.sSceneToBeLoaded, GameEnums.iCurrentLevel));
        Assert.True(InGameController.instance);

        // With 4 levels saved, LoadLevelNew picks level 5, one past the saved count.
        ToLevelSelection(4);
        LevelManager.instance.LoadLevelNew();
        Run(2.2f);
        Assert.Equal(("Level5", 5), (GameEnums.sSceneToBeLoaded, GameEnums.iCurrentLevel));

        LevelManager.instance.LoadEndless();
        Assert.Equal("Endless", GameEnums.sSceneToBeLoaded);
    }

    [Fact]
    public void TheLoadingScreenCountsToAHundredThenLoads()
    {
        Load("Menu");
        GameEnums.sSceneToBeLoaded = "Level3";
        Load("Loading");
        Assert.False(Find("GameManager").GetComponent<AudioSource>().enabled);
        Run(49 * Frame);
        Assert.Equal("50%", Find("LoadingText").GetComponent<Text>().text);
        Assert.Equal(0.5f, Find("l7").GetComponent<Image>().fillAmount);
        Assert.Equal(360 - 100 * 50 * Frame, Find("Spinner").transform.eulerAngles.z, 2);
        // After 100 frames in all, the loading page is still there; one more frame loads Level3.
        Run(49 * Frame);
        Assert.True(Find("LoadingPage"));
        Run(Frame);
        Assert.False(Find("LoadingPage"));
        Assert.True(InGameController.instance);

        // With no scene named, the screen stays at 100%.
        GameEnums.sSceneToBeLoaded = string.Empty;
        // With no scene name, nothing loads, and the counter stops at 100%.
        Load("Loading");
        Run(3f);
        Assert.Equal("100%", Find("LoadingText").GetComponent<Text>().text);
    }

    [Fact]
    public void TenRewardedVideosUnlockAllLevels()
    {
        ToLevelSelection();
        LevelManager.instance.ShowRewardedVideo();
        Assert.Equal("Watch 9 videos and get ALL LEVELS FREE! FREE!", LevelManager.instance._text.text);
        // After nine calls in all, the count has fallen by one per call, yet no level is unlocked.
        for (int i = 0; i < 8; i++) LevelManager.instance.ShowRewardedVideo();
        Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));
        LevelManager.instance.ShowRewardedVideo();
        Assert.Equal("Watch 0 videos and get ALL LEVELS FREE! FREE!", LevelManager.instance._text.text);
        Assert.Equal(15, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));
        Assert.All(Buttons, Assert.True);
        Assert.False(LevelManager.instance.videosNotAvailable.activeSelf);
    }

    [Fact]
    public void WithoutTheAdsScriptNoVideoIsAvailable()
    {
        ToLevelSelection();
        // With the ads script's object destroyed, the call shows the not-available panel and
        // leaves the saved count at its default of 10.
        Object.Destroy(GoogleMobileAdsDemoScript.instance.gameObject);
        LevelManager.instance.ShowRewardedVideo();
        Assert.True(LevelManager.instance.videosNotAvailable.activeSelf);
        Assert.Equal(10, PlayerPrefs.GetInt(GameEnums.Level_video_count));
    }
}

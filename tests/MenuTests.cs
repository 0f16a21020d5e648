/*
 * Checks the menu scene through the Play harness: first-run defaults and coin saving, the
 * GameManager that survives scene changes, the menu buttons, the feed read by ReadXML, and the
 * rate and share prompts. Most checks read PlayerPrefs, ReadXML's static fields or the captured
 * console output, which records ad requests and opened links.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    static ReadXML Feed => Find("ReadXML").GetComponent<ReadXML>();
    static RateMeManager Rate => Find("RateMeManager").GetComponent<RateMeManager>();

    [Fact]
    public void FirstRunSetsDefaultsAndCoinsAreSaved()
    {
        Load("Menu");
        Assert.Equal(1000, GameManager.instance.totalCoins);
        Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));
        Assert.Equal((1, 0, 10), (PlayerPrefs.GetInt(GameEnums.Plane1), PlayerPrefs.GetInt(GameEnums.Plane2), PlayerPrefs.GetInt(GameEnums.Level_video_count)));

        GameManager.instance.AddCoins(50);
        Assert.Equal(1050, PlayerPrefs.GetInt(GameEnums.TotalCoins));
        GameManager.instance.SubstractCoins(20);
        Assert.Equal(1030, PlayerPrefs.GetInt(GameEnums.TotalCoins));

        // A later launch keeps the saved progress.
        PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, 4);
        // Resetting the engine while keeping PlayerPrefs stands for a new launch, so the menu
        // keeps 1030 coins and 4 levels instead of the first-run defaults.
        Engine.Reset();
        Load("Menu");
        Assert.Equal(1030, GameManager.instance.totalCoins);
        Assert.Equal(4, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));
    }

    [Fact]
    public void OneGameManagerIsKeptAcrossScenes()
    {
        Load("Menu");
        var first = GameManager.instance;
        Load("Upgrade");
        Load("Menu");
        Assert.Same(first, GameManager.instance);
        // Loading the menu again must not leave a second GameManager alive.
        Assert.Single(GameObject.FindGameObjectsWithTag("GameManager"));
    }

    [Fact]
    public void PlayLoadsUpgradeAfterTheButtonsSecond()
    {
        Load("Menu");
        Assert.Contains("Ads: interstitial requested", log.ToString());
        // The click starts the button's animation; the scene changes between 0.9 and 1.1 s later,
        // and only the GameManager remains.
        MenuManager.instance.OnClick("Play");
        Assert.True(Find("PlayBtn").GetComponent<Animator>().enabled);
        Run(0.9f);
        Assert.True(Find("MenuManager"));
        Run(0.2f);
        Assert.False(Find("MenuManager"));
        Assert.True(Find("GameManager"));
    }

    [Fact]
    public void RateUsOpensTheStoreAndAnUnknownButtonDoesNothing()
    {
        Load("Menu");
        MenuManager.instance.OnClick("RateUS");
        Assert.True(Find("RateMe").GetComponent<Animator>().enabled);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.spaceshipsimulator", log.ToString());

        // An unknown name starts no animation and loads nothing, even after 1.5 s.
        MenuManager.instance.OnClick("Shop");
        Run(1.5f);
        Assert.True(Find("MenuManager"));
        Assert.False(Find("PlayBtn").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void TheFeedIsReadFromResourcesWhenOfflineOrTheServerFails()
    {
        Load("Menu");
        // When offline, the bundled copy has been read and the loading pop-up is gone within this
        // short run.
        Run(0.1f);
        Assert.False(Find("LoadingPopUp"));
        Assert.Equal("Enjoying the flights? Please rate us!", ReadXML.rateme_text);
        Assert.Equal("1", ReadXML.rateme_id);
        Assert.Equal("https://www.bajakestudios.example/games/1", ReadXML.downloadNow_gotolink);
        // This game is not the promoted one: the root's attributes.
        Assert.Equal("https://www.bajakestudios.example/games/promo", ReadXML.crossPromoLink);
        Assert.Equal("https://www.bajakestudios.example/ixlador/promo_landscape.png", Feed.crossPromoImage);
        MenuManager.instance.OnCrossPromo();
        Assert.Contains("OpenURL: https://www.bajakestudios.example/games/promo", log.ToString());

        // Online, but the server's address can't be reached: the bundled copy is read too.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // Clearing the document and the text makes the next menu read the feed again, and the wait
        // below watches the text.
        ReadXML.xmlDoc = null;
        ReadXML.rateme_text = null;
        Load("Menu");
        // The wait runs for up to 30 s of real time, since the server's answer is not tied to game
        // frames. An "Error:" in the log also ends it, and Dispose then fails the test.
        for (var end = System.DateTime.Now.AddSeconds(30); ReadXML.rateme_text == null && !log.ToString().Contains("Error:") && System.DateTime.Now < end;)
            Engine.Frame(Frame);
        Assert.Equal("Enjoying the flights? Please rate us!", ReadXML.rateme_text);
    }

    [Fact]
    public void ThePromotedGameReadsThePromoElement()
    {
        // Game 2 is the promoted one, so it reads the promo element: the cross link, the portrait
        // image and an id of 0.
        LoadMenuAs(2, portrait: true);
        Assert.Equal("https://www.bajakestudios.example/games/cross", ReadXML.crossPromoLink);
        Assert.Equal("https://www.bajakestudios.example/ixlador/cross_portrait.png", Feed.crossPromoImage);
        Assert.Equal("0", ReadXML.rateme_id);
    }

    [Fact]
    public void RatePromptOnEvenVisitsThenSharePrompt()
    {
        Load("Menu");
        Assert.False(Rate.RateMePoPUp.activeSelf);
        Assert.Equal("If you like our game, Please Rate Us to improve!", Rate.rateme_text.text);

        // The second visit shows the rate prompt with the feed's text instead of the scene's own,
        // and hides Guns.
        Load("Menu");
        Assert.True(Rate.RateMePoPUp.activeSelf);
        Assert.False(Rate.Guns.activeSelf);
        Assert.Equal("Enjoying the flights? Please rate us!", Rate.rateme_text.text);

        // With the id of 1, rating hides the prompt and opens the store but leaves Plane2 locked.
        Rate.RateUs();
        Assert.False(Rate.RateMePoPUp.activeSelf);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.ixlador.planesimulatorgames", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.Plane2));

        // After rating, the third visit shows nothing, and the fourth shows the share prompt
        // instead of the rate prompt.
        Load("Menu");
        Assert.False(Rate.SharePopUp.activeSelf);
        Load("Menu");
        Assert.True(Rate.SharePopUp.activeSelf);
        Assert.False(Rate.RateMePoPUp.activeSelf);
    }

    [Fact]
    public void RatingWithUnlockModeZeroUnlocksPlane2()
    {
        LoadMenuAs(2, portrait: false);
        // With the id of 0 that game 2 reads, rating saves RateDone and unlocks Plane2.
        Rate.RateUs();
        Assert.Equal(1, PlayerPrefs.GetInt("RateDone"));
        Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.Plane2));
    }

    /// <summary>The menu with ReadXML's game id and orientation set as another scene would.</summary>
    static void LoadMenuAs(int gameId, bool portrait)
    {
        // Only one frame runs before the two fields are set, one fewer than Load runs, and the
        // assertions expect the following 0.1 s to read the feed with the new values.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        Engine.Frame(Frame);
        Feed.game_id = gameId;
        Feed.isPortrait = portrait;
        Run(0.1f);
    }
}

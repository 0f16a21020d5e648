/*
 * Runs the main menu. It keeps the screen awake, turns the GameManager audio on, requests an
 * interstitial ad when the ad script exists, and routes button clicks by name through OnClick.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{

    public static MenuManager instance;

    public GameObject RateMe;
    public GameObject Settings;
    public GameObject Achivement;
    public GameObject LeaderBoard;
    public GameObject PlayBtn;

	public GameObject Gamemanagerstop;

    // Use this for initialization
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        instance = this;

		Gamemanagerstop = GameObject.FindWithTag ("GameManager");
		Gamemanagerstop.GetComponent<AudioSource> ().enabled = true;

        if(GoogleMobileAdsDemoScript.instance)
        {
            GoogleMobileAdsDemoScript.instance.RequestInterstitial();
        }



    }

    void Update()
    {
    }

    /// <summary>
    /// Opens the cross-promotion link that ReadXML holds.
    /// </summary>
    public void OnCrossPromo()
    {
       Application.OpenURL(ReadXML.crossPromoLink);
    }

    void Play()
    {
        SceneManager.LoadScene("Upgrade");
    }

    /// <summary>
    /// Play starts the button's animator and loads the Upgrade scene one second later through
    /// Invoke; RateUS starts its animator and opens the store page; Settings only starts its
    /// animator. Any other name does nothing.
    /// </summary>
    public void OnClick(string str)
    {
        switch (str)
        {
            case "Play":
                PlayBtn.GetComponent<Animator>().enabled = true;
                Invoke("Play", 1f);
               
                break;

            case "RateUS":
                RateMe.GetComponent<Animator>().enabled = true;
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.spaceshipsimulator");
                break;

            
            case "Settings":
                Settings.GetComponent<Animator>().enabled = true;
                break;


        }
    }
}

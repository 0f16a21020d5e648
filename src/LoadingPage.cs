/*
 * Runs the Loading scene. It mutes the GameManager audio, then each frame raises a percentage by
 * one, shows it as text and fills a ring and seven images. When the percentage reaches 100 it
 * starts loading the scene named in GameEnums.sSceneToBeLoaded asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour
{
    public Image ring;
    public Image l1;
    public Image l2;
    public Image l3;
    public Image l4;
    public Image l5;
    public Image l6;
    public Image l7;
    public Text Loading;

    float count;
    float percent;

    AsyncOperation _async;
    bool onlyonce;

    public GameObject Gamemanagerstop;


    void Start()
    {
        Gamemanagerstop = GameObject.FindWithTag("GameManager");
        Gamemanagerstop.GetComponent<AudioSource>().enabled = false;

    }

    void RequestToLoadNextScene()
    {
    }

    IEnumerator ieRequestToLoadNextScene()
    {
        // An empty scene name ends the coroutine without loading, leaving the screen at 100%.
        if (GameEnums.sSceneToBeLoaded == string.Empty)
            yield break;

        _async = SceneManager.LoadSceneAsync(GameEnums.sSceneToBeLoaded);
        yield return _async;
    }

    // Update is called once per frame
    void Update()
    {
        // Progress counts frames, not the real load: at 60 frames per second the bar fills in
        // about 1.7 seconds.
        if (percent <= 100)
        {
            percent++;
            if (percent < 101)
            {
                Loading.text = percent.ToString() + "%";

                ring.fillAmount = percent / 100f;
                l1.fillAmount = percent / 100f;
                l2.fillAmount = percent / 100f;
                l3.fillAmount = percent / 100f;
                l4.fillAmount = percent / 100f;
                l5.fillAmount = percent / 100f;
                l6.fillAmount = percent / 100f;
                l7.fillAmount = percent / 100f;
            }
        }
        // percent equals 100 on exactly one frame, so the load coroutine starts once. After that it
        // goes to 101 and stops.
        if (percent == 100)
        {
            Debug.Log("Done");
            StartCoroutine(ieRequestToLoadNextScene());
        }
     }
 }

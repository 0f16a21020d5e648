/*
 * Decides on each scene start whether to show the rating or share pop-up, using counters kept in
 * PlayerPrefs, and fills the rating text from values ReadXML loaded; RateUs records the rating and
 * may unlock a plane.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class RateMeManager : MonoBehaviour
{
	public GameObject RateMePoPUp;
	public Text rateme_text;
	public GameObject Guns;
	public GameObject SharePopUp;

    // Use this for initialization
    void Start()
	{
		if (!PlayerPrefs.HasKey("RateDone"))
		{
			PlayerPrefs.SetInt("RateDone", 0);
			PlayerPrefs.SetInt("ShareDone", 0);
			PlayerPrefs.SetInt("PageCount", 0);
		}
		// Only even counts prompt, so a fresh install reaches 1 and shows nothing, then 2 shows
		// the rating pop-up until RateDone is 1, after which the share pop-up shows until
		// ShareDone is set.
		PlayerPrefs.SetInt("PageCount", PlayerPrefs.GetInt("PageCount") + 1);
		if (PlayerPrefs.GetInt("PageCount") % 2 == 0)
		{
			if (PlayerPrefs.GetInt("RateDone") == 0)
			{
				RateMePoPUp.SetActive(true);
				Guns.SetActive(false);
			}
			else if (PlayerPrefs.GetInt("ShareDone") == 0)
			{
				SharePopUp.SetActive(true);
			}
		}

		if (ReadXML.rateme_text != null)
		{
			rateme_text.text = ReadXML.rateme_text;
		}
		else
		{
			rateme_text.text = "If you like our game, Please Rate Us to improve!";
		}

	}

	// Update is called once per frame
	void Update()
	{

	}
	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixlador.planesimulatorgames");
		PlayerPrefs.SetInt("RateDone", 1);
		RateMePoPUp.SetActive(false);
		// An unlockmode of "0" in the loaded XML grants the plane when the player rates.
		if (ReadXML.rateme_id != null && ReadXML.rateme_id == "0")
		{
			PlayerPrefs.SetInt(GameEnums.Plane2, 1);
		}
	}
}

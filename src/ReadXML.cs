/*
 * Loads a configuration XML, from a server when a network is reported and otherwise from a bundled
 * resource, and copies its attributes into fields other scripts read: rating text and unlock mode
 * for RateMeManager, the download-now texture for GameManager. Start runs the loader alongside a
 * ten-second timer that hides the loading pop-up in any case. After loading, unless no-ads was
 * bought, the cross-promotion and download-now images are fetched, and the cross-promotion image
 * closes the loading pop-up when it arrives.
 */
using System;
using System.Xml;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;


using System.Collections.Generic;

public class ReadXML : MonoBehaviour
{
	internal static XmlDocument xmlDoc;
	public bool isPortrait;
	[HideInInspector]
	public string crossPromoImage;
	public static string crossPromoLink;

	public Texture2D img;
	public Texture2D imgdownloadnow;
	public Image crossImageSprite;
	public Image donwloadNowImageSprite;
	public GameObject CrossPopUp;
	public GameObject LoadingPopUp;
	public static string rateme_text;
	public static string rateme_id;
	public static string promocode;
	public int game_id;

	Rect myRect;
	bool onlyonce;
	bool onlyonceagain;
	string promogameID;
	public static string downloadNow_gotolink;
	public string downloadnow_link;


    void Start()
	{
		StartCoroutine(LoadXMLData());
		StartCoroutine(SkipCrossAd());
	}
	IEnumerator SkipCrossAd()
	{
		yield return new WaitForSeconds(10);
		LoadingPopUp.SetActive(false);
	}
	IEnumerator loadImg()
	{
		// Waiting one frame lets LoadXMLData finish readDataToVariables, which sets
		// crossPromoImage, before the URL is read here.
		yield return 0;
		WWW imgLink = new WWW(crossPromoImage);
		yield return imgLink;
		img = imgLink.texture;
		LoadingPopUp.SetActive(false);
	}
	IEnumerator loadImgDownloadNow()
	{
		// The same one-frame wait lets downloadnow_link be filled from the XML before this request
		// is built.
		yield return 0;
		WWW imgLink = new WWW(downloadnow_link);
		yield return imgLink;
		imgdownloadnow = imgLink.texture;
		GameManager.instance.downloadNow_texture = imgdownloadnow;
	}

	public IEnumerator LoadXMLData()
	{
		yield return new WaitForSeconds(0);
		if (IsInternetAvailable())
		{
			WWW www = new WWW("https://www.bajakestudios.example/ixlador/ixlador.xml");
			yield return www;
			// On a failed download the pop-up is closed and the bundled copy is used, but the
			// image downloads below still start.
			if (www.error == null)
			{
				xmlDoc = new XmlDocument();  // xmlDoc is the new xml document.
				// A null resolver keeps the parser from fetching external resources such as DTDs.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(www.text);  // load the file.

				Debug.Log("Loading Successful from server");
			}
			else
			{
				LoadingPopUp.SetActive(false);
				LoadLocalXML();
			}
			if (PlayerPrefs.GetInt(GameEnums.NoAdsDone) != 1)
			{
				StartCoroutine("loadImg");
				StartCoroutine("loadImgDownloadNow");
			}
			else
			{
				Debug.Log("Purchase no ads");
				LoadingPopUp.SetActive(false);
			}
		}
		else
		{
			LoadingPopUp.SetActive(false);
			LoadLocalXML();
		}
		// all the other functionalities are
		// done here 
		readDataToVariables();
	}

    // Update is called once per frame
    void Update()
	{

	}
	void readDataToVariables()
	{
		// The root's gameid decides the source: if it equals game_id, the image and link come from
		// the first promo child, otherwise from the root's own attributes; portrait picks the
		// attribute ending in p, landscape the one ending in l.
		promogameID = xmlDoc.SelectNodes("ixlador")[0].Attributes.GetNamedItem("gameid").Value;
		if (promogameID == game_id.ToString())
		{
			if (isPortrait)
			{
				crossPromoImage = xmlDoc.SelectNodes("ixlador/promo")[0].Attributes.GetNamedItem("crossimagep").Value;
			}
			else
			{
				crossPromoImage = xmlDoc.SelectNodes("ixlador/promo")[0].Attributes.GetNamedItem("crossimagel").Value;
			}

			crossPromoLink = xmlDoc.SelectNodes("ixlador/promo")[0].Attributes.GetNamedItem("crosslinkto").Value;
			promocode = xmlDoc.SelectNodes("ixlador")[0].Attributes.GetNamedItem("promo").Value;
		}
		else
		{
			if (isPortrait)
			{
				crossPromoImage = xmlDoc.SelectNodes("ixlador")[0].Attributes.GetNamedItem("imagep").Value;
			}
			else
			{
				crossPromoImage = xmlDoc.SelectNodes("ixlador")[0].Attributes.GetNamedItem("imagel").Value;
			}

			crossPromoLink = xmlDoc.SelectNodes("ixlador")[0].Attributes.GetNamedItem("linkto").Value;
			promocode = xmlDoc.SelectNodes("ixlador")[0].Attributes.GetNamedItem("promo").Value;
		}
		Debug.Log("Crosspromo link: " + crossPromoImage);

		// Per-game settings sit in a child named g plus the id, so game_id 7 reads the element g7
		// under the root.
		rateme_text = xmlDoc.SelectNodes("ixlador/g" + game_id)[0].Attributes.GetNamedItem("ratetext").Value;
		rateme_id = xmlDoc.SelectNodes("ixlador/g" + game_id)[0].Attributes.GetNamedItem("unlockmode").Value;

		downloadnow_link = xmlDoc.SelectNodes("ixlador/g" + game_id)[0].Attributes.GetNamedItem("downloadnow").Value;
		downloadNow_gotolink = xmlDoc.SelectNodes("ixlador/g" + game_id)[0].Attributes.GetNamedItem("downloadnow_goto").Value;
	}

	public void LoadGlobalXML()
	{
	}

	/// <summary>
	/// Errors are logged and not rethrown, leaving xmlDoc as the new empty document.
	/// </summary>
	void LoadLocalXML()
	{
		try
		{
			xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			// Loads the bundled file named ixlador from a Resources folder.
			TextAsset textAsset = (TextAsset)Resources.Load("ixlador");
			xmlDoc.LoadXml(textAsset.text);
			Debug.Log("Loading Successful from local");
		}

		catch (XmlException res)
		{
			Debug.LogError("IXLADOR XML reading error please check resources xml file name with the name you have given " + res.Message);
		}
		catch (System.Exception)
		{
			Debug.Log("Exception ");
		}
	}
	/// <summary>
	/// Only the two reachable states count; reachability reports a network type, not that the
	/// server answers.
	/// </summary>
	public bool IsInternetAvailable()
	{
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			//It is reachable
			return true;
		}
		//It is not reachable
		return false;
	}

}

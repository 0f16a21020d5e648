/*
 * Records two in-app purchases as PlayerPrefs flags: the purchase handlers write them, and Start
 * reads them to dim the matching buttons, so dimming appears only when this object next starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppManager : MonoBehaviour
{
	public GameObject removeAds;
	public GameObject unlockAll;
	void Start ()
	{
		if (PlayerPrefs.GetInt (GameEnums.NoAdsDone) == 1) {
			removeAds.GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		}

		// Any count of 10 or more dims unlock-all, including levels earned normally.
		if(PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels) >= 10) {
			unlockAll.GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//remove ADs
	public void OnNoadsPurchase () {
		PlayerPrefs.SetInt (GameEnums.NoAdsDone, 1);
		Debug.Log ("OnNoADS purchase Successful");
	}

	//unlock all
	public void OnUnlockAllPurchase () {
		PlayerPrefs.SetInt (GameEnums.Plane1, 1);
		PlayerPrefs.SetInt (GameEnums.Plane2, 1);
		PlayerPrefs.SetInt (GameEnums.Plane3, 1);
		PlayerPrefs.SetInt (GameEnums.Plane4, 1);
		PlayerPrefs.SetInt (GameEnums.Plane5, 1);
		PlayerPrefs.SetInt (GameEnums.Plane6, 1);
		PlayerPrefs.SetInt (GameEnums.Plane7, 1);
		PlayerPrefs.SetInt (GameEnums.Plane8, 1);
		PlayerPrefs.SetInt (GameEnums.Plane9, 1);
		PlayerPrefs.SetInt (GameEnums.Plane10, 1);
		// Writing 15 clears the 10-level check in Start, marking unlock-all as done.
		PlayerPrefs.SetInt (GameEnums.sTotalUnlockedLevels, 15);
		Debug.Log ("Unlock all Successful");
	}

	public void OnClose () {
		// Hides this panel.
		gameObject.SetActive (false);
	}
}

/*
 * Registers itself as the static instance and, on start, finds the cameras, plane and UI objects
 * by tag, replacing any inspector values, then hides the side camera and both fade screens so play
 * begins on the main camera.
 */
using UnityEngine;

public class SpaceEntry : MonoBehaviour
{

	public GameObject Maincamera;
	public GameObject SideCamera;
	public GameObject PlaneForTilt;
	public GameObject IngameUI;
	public GameObject FadedScreen;
	public GameObject Fadeout;
	public static SpaceEntry instance;

    // Use this for initialization
    void Start()
	{
		instance = this;
		IngameUI = GameObject.FindWithTag("IngameUI");
		FadedScreen = GameObject.FindWithTag("FadedScreen");
		Fadeout = GameObject.FindWithTag("FadeOut");
		Maincamera = GameObject.FindWithTag("MainCamera");
		SideCamera = GameObject.FindWithTag("SideCamera");
		PlaneForTilt = GameObject.FindWithTag("PlaneForTilt");
		SideCamera.SetActive(false);
		FadedScreen.SetActive(false);
		Fadeout.SetActive(false);

	}

	// Update is called once per frame
	void Update()
	{

	}
}

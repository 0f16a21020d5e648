using UnityEngine;
using UnityEngine.UI;

public class throttlescript : MonoBehaviour
{
	public Image Scroll;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// fillAmount is clamped to 0–1, so a FillValue outside that range shows as empty or full.
		Scroll.fillAmount = InGameController.instance.FillValue;
	}
}

/*
 * Holds references to one scene's effect, warning and camera objects behind a static instance, so
 * other scripts can reach them.
 */
using UnityEngine;

public class GameManagerForScene : MonoBehaviour 
{
	
	public static GameManagerForScene instance;
	public GameObject Level,Scene;

	public GameObject CameraForWait;
	public GameObject StoneBlast;
	public GameObject Blood;
	public GameObject Missed;
	public GameObject BlastAfterMissed;
	public GameObject UmissedMsg;
	public GameObject RestrictedWarning;
	public GameObject FuelWarning;

	public Material skybox;


	// Use this for initialization

	void Start () 
	{
		// Set in Start, so scripts reading it in their own Awake may see it unset.
		instance = this;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}

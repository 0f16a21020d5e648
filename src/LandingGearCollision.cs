using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;

/// <summary>
/// Reacts to runway and level-end triggers, and which checks apply depends on the name of the
/// object this script is attached to.
/// </summary>
public class LandingGearCollision : MonoBehaviour {
    /// <summary>
    /// Particles prefab to show when aircraft crashes
    /// </summary>
    public GameObject Explosion;

    /// <summary>
    /// Start method
    /// </summary>
	// Use this for initialization
	void Start ()
	{
        // Start sets the shared flag true whenever any instance starts, wherever the gear actually
        // is.
        backLandDone = true;
	}

    /// <summary>
    /// Update method
    /// </summary>
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// method to stop the camera follow and show the fail screen
    /// </summary>
    void CallLF()
    {
        Camera.main.GetComponent<SmoothFollow>().enabled = false;
        InGameController.instance.LevelFail();
    }

    /// <summary>
    /// method to stop the camera follow and show the complete screen
    /// </summary>
    void CallLC()
    {
        Camera.main.GetComponent<SmoothFollow>().enabled = false;
        InGameController.instance.LevelComplete();
    }

    /// <summary>
    /// Method executes whenever two collider collide in the isTrigger mode
    /// </summary>
    /// <param name="other">Other object collide</param>
    void OnTriggerStay(Collider other)
    {
        // The back gear touching the level-end zone with the gear toggle off counts as a crash.
        // The isGameOver check stops this from repeating on every physics step.
        if ((gameObject.name == "BackLandingGear") && (other.gameObject.tag == "LevelComplete") && (InGameController.instance.isGearBtn.isOn == false)
            && (InGameController.instance.isGameOver == false))
        {
            Explosion.SetActive(true);
            Debug.Log("Collide with obstacle.... Plane Crash!!");
            // Set before the one-second Invoke, so any trigger calls during the delay skip both
            // the crash and the complete branches.
            InGameController.instance.isGameOver = true;
            AeroplaneController.instance.Immobilize();
            Invoke("CallLF", 1f);
        }

        // Any gear touching the zone finishes the level once forward speed drops below 0.65. If
        // the crash branch above ran in the same call, isGameOver is already true and this branch
        // is skipped.
        if (other.gameObject.tag == "LevelComplete" && AeroplaneController.instance.ForwardSpeed < 0.65f && InGameController.instance.isGameOver == false)
        {
            InGameController.instance.isGameOver = true;
            Camera.main.GetComponent<SmoothFollow>().enabled = false;
            InGameController.instance.LevelComplete();
        }
        if ((gameObject.name == "AircraftWingsPropellerGearFront") && other.gameObject.tag.Equals("LandingTrack1"))
        {

        }
        if ((gameObject.name == "AircraftWingsPropellerGearFront") && other.gameObject.tag.Equals("LandingTrack2"))
        {

        }

        // backLandDone is true while the back gear overlaps an object whose name contains
        // "Runway"; OnTriggerExit clears it.
        if ((gameObject.name == "BackLandingGear") && other.gameObject.name.Contains("Runway"))
        {
            backLandDone = true;
        }


    }

   

    /// <summary>
    /// Method executes whenever two collider collide in the isTrigger mode
    /// </summary>
    /// <param name="other">Other object collide</param>
    void OnTriggerEnter(Collider other)
    {
        // Same checks as in OnTriggerStay, so they also apply on the first frame of contact.
        if ((gameObject.name == "BackLandingGear") && (other.gameObject.tag == "LevelComplete") && (InGameController.instance.isGearBtn.isOn == false)
            && (InGameController.instance.isGameOver == false))
        {
            Explosion.SetActive(true);
            Debug.Log("Collide with obstacle.... Plane Crash!!");
            InGameController.instance.isGameOver = true;
            AeroplaneController.instance.Immobilize();
            Invoke("CallLF", 1f);
        }

        if (other.gameObject.tag == "LevelComplete" && AeroplaneController.instance.ForwardSpeed < 0.65f && InGameController.instance.isGameOver == false)
        {
            InGameController.instance.isGameOver = true;
            Camera.main.GetComponent<SmoothFollow>().enabled = false;
            InGameController.instance.LevelComplete();
        }
        
    }

    void OnTriggerExit(Collider other)
    {
        if((gameObject.name == "BackLandingGear") && other.gameObject.name.Contains("Runway"))
            {
            backLandDone = false;
            }
    }

/// <summary>
/// Static, so all instances share one value and it outlives scene loads.
/// </summary>
public static bool backLandDone = false;    
}

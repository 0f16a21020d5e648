using UnityEngine;

public class NotificationCollider : MonoBehaviour {

    public GameObject ObstacalsToOn;

    // Use this for initialization
    void Start()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// check for the trigger to happen and turn on the obstalces
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Only colliders tagged "Target" turn the obstacles on, and nothing here turns them off
        // again.
        if (other.tag == "Target")
        {
            Debug.Log("Yes Plane Collide with notification");
            ObstacalsToOn.SetActive(true);
        }
    }

}

// This script displaying Radar on the screen 
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

/// <summary>
/// Shows a blip for every object tagged trackingObjectsTagName, placed around the player relative
/// to the player's heading.
/// </summary>
public class RadarDisplayer : MonoBehaviour
{
    // Tag of the target objects which you want to show on the radar
    public string trackingObjectsTagName;

    // indicator Default 
    public GameObject indicatorDefault;
    // indicator player
    public GameObject indicatorPlayer;

    public Transform player;

    private Vector3 blipOriginalScale;
    radarElements playerRadar;
    // Update radar @ every 0.1 seconds
    float lastTime;

	// Create a List of radarElements
	List<radarElements> AllObjects = new List<radarElements>();

    public float mapScale = 0.01f;
    public float maxDist = 200f;
    public int radarBlipLimit = 30;

    /// <summary>
    /// StartRadar runs one second after enabling. playerRadar starts with a null trans, so the
    /// first rebuild adds the player blip.
    /// </summary>
    void OnEnable()
    {
        Invoke("StartRadar", 1);
		playerRadar = new radarElements();
    }

    void OnDisable()
    {
    }

    void StartRadar()
    {
        // The template is activated so its clones start active. It is hidden again once cloning is
        // done.
        indicatorDefault.gameObject.SetActive(true);

        // Now remove everything from Radar List (besides player)
        foreach (radarElements radarElements in AllObjects)
        {
            // Blips whose name contains "Player" survive the rebuild. Every other blip is
            // destroyed.
            if (!radarElements.blip.name.Contains("Player"))
            {
                radarElements.blip.localScale = Vector3.zero;
                Destroy(radarElements.blip.gameObject);
            }
        }
        AllObjects.Clear();

        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        }

        // Read before cloning, because every clone is reset to this scale.
        blipOriginalScale = indicatorDefault.transform.localScale;

        // Find game objects with tag and fill our List with them
        GameObject[] gos = GameObject.FindGameObjectsWithTag(trackingObjectsTagName);
        foreach (GameObject go in gos)
        {
            radarElements radar;
            radar = new radarElements();

            radar.trans = go.transform;
            GameObject radarBlip = (GameObject)Instantiate(indicatorDefault);
            radarBlip.transform.SetParent(indicatorDefault.transform.parent.transform); // Check the hierarchy to see structure
            radarBlip.transform.position = indicatorDefault.transform.position;
            radarBlip.transform.localScale = blipOriginalScale;

            radar.blip = radarBlip.transform;

            AllObjects.Add(radar);
        }
        // The player entry is filled while its trans is null, which is only on the first run, and
        // added back on every rebuild.
        if (playerRadar.trans == null)
        {
            playerRadar.trans = player;
            playerRadar.blip = indicatorPlayer.transform;
        }
        AllObjects.Add(playerRadar);

        indicatorDefault.gameObject.SetActive(false);

    }

    /// <summary>
    /// Event-handler signature. Rebuilds the radar one second later to pick up newly tagged
    /// objects.
    /// </summary>
    public void ShowEnemyLocation(object Obj, EventArgs args)
    {
        Invoke("StartRadar", 1);
    }

    void Update()
    {
        // Update Radar @ x second
        if (Time.timeSinceLevelLoad - lastTime > 0.1f)
        {
            foreach (radarElements radarElements in AllObjects)
            {
                // A destroyed target compares equal to null. Its blip is hidden with zero scale
                // but stays in the list.
                if (radarElements.trans == null)
                {
                    radarElements.blip.localScale = Vector3.zero;
                }
                else
                {
                    drawBlip(radarElements.trans.gameObject, radarElements.blip);
                }
            }

            // Update the last time radar finished update
            lastTime = Time.timeSinceLevelLoad;
        }

    }

    void drawBlip(GameObject go, Transform blip)
    {
        if (player == null)
        {
            return;
        }

        Vector3 playerPos = player.position;
        Vector3 targetPos = go.transform.position;
        float distanceBetween = Vector3.Distance(playerPos, targetPos);

        float deltaX = playerPos.x - targetPos.x;
        float deltaZ = playerPos.z - targetPos.z;
        // Gives a screen angle relative to the player's yaw. With yaw 0, a target straight ahead
        // gives atan2(0,-d)=180, so the angle is -90, x=0 and the blip is drawn straight up. A
        // target to the right gives -360, so x=d.
        float angleBetween = Mathf.Atan2(deltaX, deltaZ) * Mathf.Rad2Deg - 270 - player.eulerAngles.y;

        float x = distanceBetween * Mathf.Cos(angleBetween * Mathf.Deg2Rad);
        float y = distanceBetween * Mathf.Sin(angleBetween * Mathf.Deg2Rad);

        // mapScale converts world distance to radar units, so 100 at 0.01 gives 1.
        x *= mapScale;
        y *= mapScale;

        if (distanceBetween <= maxDist)
        {
            blip.localScale = blipOriginalScale;
            blip.localPosition = new Vector3(x, -y, 0);
        }
        else
        {
            float clampedX = x;
            float clampedY = -y;
            // if the target is outside the radar distance then we are trying to binding it into the maximum radar radius
            clampedX = Mathf.Clamp(clampedX, -radarBlipLimit, radarBlipLimit);
            clampedY = Mathf.Clamp(clampedY, -radarBlipLimit, radarBlipLimit);

            blip.localPosition = new Vector3(clampedX, clampedY, 0);
        }

    }

	/// <summary>
	/// A struct, so foreach and Add work on copies. Writes still reach the scene because trans and
	/// blip are references.
	/// </summary>
	struct radarElements
	{
		public Transform trans;
		public Transform blip;
	}

}

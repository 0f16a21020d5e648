// Plays the engine's part, which cannot run here: fills the engine stand-in's scene table with
// the scenes built in code (Scenes.cs), then plays one session from the first scene, frame by
// frame and with no input from the user. The log is printed as it comes, and between steps what
// a player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;

const float frame = 0.02f;

Scenes.Register();

Step("Start: the first scene, Menu (first run; the feed is read from Resources, there is no network)");
SceneManager.LoadScene("Menu");
Run(1);
Show("coins " + GameManager.instance.totalCoins + ", unlocked levels " + PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels)
    + ", rating text from the feed \"" + ReadXML.rateme_text + "\"");

Step("Menu: Play");
MenuManager.instance.OnClick("Play");
Run(1.5f);
Show("the menu is gone: " + !GameObject.Find("MenuManager") + ", the Upgrade screen is up");

Step("Upgrade: its button opens the level selection");
SceneManager.LoadScene("LevelSelection");
Run(1);
ShowLevelSelection();

Step("Level selection: play the next new level");
LevelManager.instance.LoadLevelNew();
Run(1);
Show("loading " + GameObject.Find("LoadingText").GetComponent<Text>().text);
Run(1.5f);
ShowLevel();

Step("Level 1: gear down, throttle up, fly, slow down on the runway and touch its end zone");
Fly(true);
ShowLevel();

Step("Level complete: back to the level selection");
SceneManager.LoadScene("LevelSelection");
Run(1);
ShowLevelSelection();

Step("Level selection: play on, and fly level 2 with the gear left up");
LevelManager.instance.LoadLevelNew();
Run(2.5f);
Fly(false);
ShowLevel();

void Step(string text) => Console.WriteLine("\n== " + text);

void Show(string text) => Console.WriteLine("   >> " + text);

void Run(float seconds)
{
    for (int i = 0; i < Math.Round(seconds / frame); i++) Engine.Frame(frame);
}

void ShowLevelSelection()
{
    var shown = LevelManager.instance.LevelButton.Where(b => b.activeSelf).Select(b => b.name).ToArray();
    Show("scene LevelSelection, unlocked levels " + PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels)
        + ", level buttons shown: " + (shown.Length == 0 ? "none" : string.Join(" ", shown))
        + ", \"" + LevelManager.instance._text.text + "\"");
}

void ShowLevel()
{
    var panel = InGameController.instance.LevelCompletePanel.activeSelf ? "level complete"
        : InGameController.instance.LevelFailPanel.activeSelf ? "level failed" : "none";
    Show("scene " + GameEnums.sSceneToBeLoaded + " (level " + GameEnums.iCurrentLevel + "), plane at " + AeroplaneController.instance.transform.position
        + ", speed " + AeroplaneController.instance.ForwardSpeed + ", panel open: " + panel);
}

// Plays the flight model and the physics that the engine would: the plane flies along +z and
// descends to the runway, brakes, and its back gear touches the end zone.
void Fly(bool gearDown)
{
    var plane = AeroplaneController.instance;
    var zone = GameObject.Find("NotificationZone");
    InGameController.instance.isGearBtn.isOn = gearDown;
    plane.Throttle = 0.8f;
    plane.ForwardSpeed = 60;
    Run(0.1f);
    Show("throttle gauge " + GameObject.Find("ThrottleFill").GetComponent<Image>().fillAmount);
    while (plane.ForwardSpeed > 0.5f)
    {
        if (plane.transform.position.y > 0)
        {
            plane.transform.position += new Vector3(0, -12.5f * frame, 0);
        }
        else
        {
            plane.Throttle = 0;
            plane.ForwardSpeed = Math.Max(0.5f, plane.ForwardSpeed - 30 * frame);
        }
        plane.transform.position += new Vector3(0, 0, plane.ForwardSpeed * frame);
        if (zone && plane.transform.position.z >= zone.transform.position.z)
        {
            zone.SendMessage("OnTriggerEnter", GameObject.Find("PlaneBody").GetComponent<Collider>());
            zone = null;
        }
        Run(frame);
    }
    Show("radar: first target's blip at " + GameObject.Find("IndicatorDefault(Clone)").transform.localPosition
        + ", obstacles on: " + GameObject.Find("Obstacles").activeSelf);
    Show("camera at " + Camera.main.transform.position + ", speed " + plane.ForwardSpeed);
    GameObject.Find("BackLandingGear").SendMessage("OnTriggerEnter", GameObject.Find("RunwayEnd").GetComponent<Collider>());
    Run(1.5f);
}

using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;
using Xunit;

public class LevelTests : Play
{
    static AeroplaneController Plane => AeroplaneController.instance;
    static GameObject CompletePanel => InGameController.instance.LevelCompletePanel;
    static GameObject FailPanel => InGameController.instance.LevelFailPanel;

    [Fact]
    public void LandingWithTheGearDownCompletesAndUnlocksTheNextLevel()
    {
        PlayNextLevel();
        // With the gear toggle on and a forward speed of 0.5, the plane lands; the first
        // completion saves 1 as the level count.
        InGameController.instance.isGearBtn.isOn = true;
        Plane.ForwardSpeed = 0.5f;
        TouchEndZone();
        Assert.True(CompletePanel.activeSelf);
        Assert.False(Camera.main.GetComponent<SmoothFollow>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));

        PlayNextLevel();
        Assert.Equal("Level2", GameEnums.sSceneToBeLoaded);

        // Replaying a completed level unlocks nothing more.
        Load("LevelSelection");
        LevelManager.instance.LoadLevel(1);
        Run(2.2f);
        // The replay's plane is a new controller whose speed is still 0, and completing the level
        // again leaves the count at 1.
        InGameController.instance.isGearBtn.isOn = true;
        TouchEndZone();
        Assert.True(CompletePanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));
    }

    [Fact]
    public void LandingWithTheGearUpCrashesAndFailsASecondLater()
    {
        PlayNextLevel();
        // The gear stays off, so touching down explodes the plane and immobilizes it, which zeroes
        // both values set here.
        Plane.Throttle = 0.7f;
        Plane.ForwardSpeed = 0.5f;
        TouchEndZone();
        Assert.True(Find("Explosion"));
        Assert.Equal((0f, 0f), (Plane.ForwardSpeed, Plane.Throttle));
        Assert.True(InGameController.instance.isGameOver);
        Assert.False(CompletePanel.activeSelf);
        // The fail panel appears between 0.9 and 1.1 s after the crash.
        Run(0.9f);
        Assert.False(FailPanel.activeSelf);
        Run(0.2f);
        Assert.True(FailPanel.activeSelf);
        Assert.False(Camera.main.GetComponent<SmoothFollow>().enabled);
        Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));
    }

    [Fact]
    public void TouchingTheEndZoneTooFastDoesNothingUntilThePlaneSlows()
    {
        PlayNextLevel();
        InGameController.instance.isGearBtn.isOn = true;
        // At speed 10, neither entering nor staying in the zone decides anything, even 1.5 s
        // later; once the speed is 0.6, a stay message completes the level.
        Plane.ForwardSpeed = 10;
        TouchEndZone();
        TouchEndZone("OnTriggerStay");
        Run(1.5f);
        Assert.False(CompletePanel.activeSelf || FailPanel.activeSelf || InGameController.instance.isGameOver);

        Plane.ForwardSpeed = 0.6f;
        TouchEndZone("OnTriggerStay");
        Assert.True(CompletePanel.activeSelf);
    }

    [Fact]
    public void TheThrottleGaugeShowsThePlanesThrottle()
    {
        PlayNextLevel();
        var gauge = Find("ThrottleFill").GetComponent<Image>();
        Plane.Throttle = 0.3f;
        Run(Frame);
        // The fill follows the throttle each frame and is capped at 1.
        Assert.Equal(0.3f, gauge.fillAmount);
        Plane.Throttle = 1.5f;
        Run(Frame);
        Assert.Equal(1f, gauge.fillAmount);
    }

    [Fact]
    public void TheCameraFollowsBehindTheTarget()
    {
        PlayNextLevel();
        Plane.transform.position = new Vector3(10, 50, 100);
        Run(Frame);
        var camera = Camera.main.transform.position;
        // The camera keeps the target's x and sits 10 behind it on z.
        Assert.Equal((10f, 90f), (camera.x, camera.z));

        // With the target gone, the camera stays at z 90 although the plane moved to 500, so the
        // camera follows the target and not the plane.
        Object.Destroy(Find("CameraTarget"));
        Plane.transform.position = new Vector3(0, 50, 500);
        Run(Frame);
        Assert.Equal(90f, Camera.main.transform.position.z);
    }

    [Fact]
    public void TheRadarPlacesClampsAndHidesBlips()
    {
        PlayNextLevel();
        Plane.transform.position = new Vector3(0, 50, 200);
        Run(1.2f);
        // Blips are clones of the IndicatorDefault template under the radar panel; the template
        // itself is not found.
        var blips = Find("RadarPanel").transform.children.Where(b => b.name == "IndicatorDefault(Clone)").ToArray();
        Assert.False(Find("IndicatorDefault"));

        // The balloon, 100 ahead, shows straight up; the tower, 5000 to the right, is clamped.
        Assert.Equal(0f, blips[0].localPosition.x, 3);
        Assert.Equal(1f, blips[0].localPosition.y, 3);
        // The tower's offset of 5000 is clamped to 30 on the radar's x.
        Assert.Equal(30f, blips[1].localPosition.x);

        Object.Destroy(Find("Balloon"));
        // A destroyed target's blip is hidden by a scale of 0 rather than removed; the tower's
        // blip keeps a scale of 1.
        Run(0.2f);
        Assert.Equal(0f, blips[0].localScale.x);
        Assert.Equal(1f, blips[1].localScale.x);
    }

    [Fact]
    public void ObstacleMoversReverseAfterFiveSecondsAndTheFastPlaneStops()
    {
        PlayNextLevel();
        // Each mover has moved since the frame after the level loaded; a frame is 0.4 of a move.
        Run(5 - Time.timeSinceLevelLoad);
        // The expected values fit a speed of 20 units a second that turns every 5 s: 100 at 5 s,
        // 50 at 7.5 s, 0 at 10 s and 50 again at 12.5 s. The 1-unit tolerance covers the frame
        // alignment.
        Assert.Equal(100f, Find("SideToSide").transform.position.z, 1f);
        Assert.Equal(100f, Find("UpAndDown").transform.position.y, 1f);
        Run(2.5f);
        Assert.Equal(50f, Find("SideToSide").transform.position.z, 1f);
        Assert.Equal(50f, Find("UpAndDown").transform.position.y, 1f);
        Run(5f);
        Assert.Equal(50f, Find("SideToSide").transform.position.z, 1f);
        // The fast plane has stepped forward and back seven times each, then dashed forward once.
        Assert.Equal(100 * Frame, Find("FastPlane").transform.position.z, 3);
    }

    [Fact]
    public void TheNotificationZoneTurnsObstaclesOnForTheTargetOnly()
    {
        PlayNextLevel();
        var zone = Find("NotificationZone");
        // The back gear's collider is not the zone's target, so the obstacles stay off; the plane
        // body's collider turns them on.
        zone.SendMessage("OnTriggerEnter", Find("BackLandingGear").GetComponent<Collider>());
        Assert.False(zone.GetComponent<NotificationCollider>().ObstacalsToOn.activeSelf);
        zone.SendMessage("OnTriggerEnter", Find("PlaneBody").GetComponent<Collider>());
        Assert.True(Find("Obstacles"));
    }

    [Fact]
    public void SpaceEntryHidesItsThreeObjects()
    {
        PlayNextLevel();
        // By the level's first frames, these three objects are hidden, while the in-game UI and
        // the tilt plane remain.
        Assert.False(Find("SideCamera") || Find("FadedScreen") || Find("FadeOut"));
        Assert.True(Find("IngameUI") && Find("PlaneForTilt"));
        Assert.Same(Camera.main.gameObject, SpaceEntry.instance.Maincamera);
    }

    [Fact]
    public void ParticlesDestroyThemselvesUnlessLooping()
    {
        PlayNextLevel();
        var explosion = Find("BackLandingGear").GetComponent<LandingGearCollision>().Explosion;
        explosion.SetActive(true);
        // The explosion outlives 1.4 s and is gone by 1.6 s.
        Run(1.4f);
        Assert.True(explosion);
        Run(0.2f);
        Assert.False(explosion);

        var looping = new GameObject("Smoke");
        looping.AddComponent<ParticleSystem>().loop = true;
        var autodestruct = looping.AddComponent<PPFXAutodestruct>();
        // A looping system survives 12 s; only DestroyPSystem removes it, within the following
        // 10.1 s.
        Run(12f);
        Assert.True(looping);
        autodestruct.DestroyPSystem(looping);
        Run(10.1f);
        Assert.False(looping);
    }
}

/*
 * Checks in-episode behaviour that unfolds over time or through held buttons: intro objects and
 * typing, the attachable part and its rocking, the loading overlay, the back key, the camera, the
 * arrow and wheel turning. Most tests start with Play.Episode and pass the hint with
 * Play.PastHint. They then step frames or play time and compare positions, rotations, and which
 * objects GameObject.Find still returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    [Fact]
    public void LevelZeroSwapsItsIntroObjectsAfterFourSecondsAndHintsLater()
    {
        Play.Episode(1);
        // Episode 1 starts with neither truck findable. The intro truck shows within 3.9 s,
        // LevelTruck replaces it by 4.1 s, and the hint follows by 5.6 s.
        Assert.Null(Play.Find("Truck"));
        Assert.Null(Play.Find("LevelTruck"));
        Host.Run(3.9f);
        Assert.NotNull(Play.Find("IntroTruck"));
        Host.Run(0.2f);
        Assert.Null(Play.Find("IntroTruck"));
        Assert.NotNull(Play.Find("LevelTruck"));
        Assert.Null(Play.Find("HelpDialogue"));
        Host.Run(1.5f);
        Assert.NotNull(Play.Find("HelpDialogue"));
    }

    [Fact]
    public void OtherLevelsKeepTheirIntroObjects()
    {
        Play.Episode(2);
        Play.PastHint();
        // In episode 2 the intro truck is still there after 5.1 s, so the four-second swap belongs
        // to level zero alone.
        Host.Run(3);
        Assert.NotNull(Play.Find("IntroTruck"));
        Assert.Null(Play.Find("LevelTruck"));
    }

    [Fact]
    public void PartAttachesRocksWhileHeldAndDetaches()
    {
        Play.Episode(2);
        Play.PastHint();
        Play.Click("Joint");
        Assert.NotNull(Play.Find("On0"));
        Assert.Null(Play.Find("FirstOff0"));
        Assert.Null(Play.Find("Joint"));
        Assert.Null(Play.Find("JointParticle"));
        Assert.False(Play.Get<MapMarker>("mapmarker").isActive);
        Assert.True(GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive);
        // Kept as a variable because On0 is hidden after Unjoint and GameObject.Find would no
        // longer return it.
        var part = Play.Find("On0").transform;
        Assert.True(Host.Down("Animate"));
        var tilt = new List<float>();
        for (int i = 0; i < 150; i++)
        {
            Host.Frame();
            tilt.Add(part.localRotation.x);
        }
        // Holding Animate for 150 frames must rock the part through a full swing: tilt above 0.08,
        // then below -0.018, then above 0.08 again, in that order.
        int top = tilt.FindIndex(x => x > 0.08f), bottom = tilt.FindIndex(x => x < -0.018f);
        Assert.True(top >= 0 && bottom > top && tilt.FindIndex(bottom, x => x > 0.08f) > bottom);
        Host.Up("Animate");
        // Releasing Animate freezes the tilt exactly, and Rock sets it moving again.
        float held = part.localRotation.x;
        Play.Frames(5);
        Assert.Equal(held, part.localRotation.x);
        Play.Click("Rock");
        Play.Frames(5);
        Assert.NotEqual(held, part.localRotation.x);
        Play.Click("Unjoint");
        // Off0 is held in a variable because after rejoining it is inactive, and GameObject.Find
        // does not return inactive objects.
        var off = Play.Find("Off0");
        Assert.True(off.GetComponent<BoxCollider>().enabled);
        Assert.Null(Play.Find("On0"));
        Assert.NotNull(Play.Find("Joint"));
        Play.Click("Joint");
        // Rejoining puts Off0 back under OnableOBjects, inactive and with its collider off.
        Assert.Equal("OnableOBjects", off.transform.parent.name);
        Assert.False(off.activeSelf || off.GetComponent<BoxCollider>().enabled);
        Assert.NotNull(Play.Find("On0"));
    }

    [Theory]
    [InlineData(10, 1)]
    [InlineData(4, 2)]
    [InlineData(9, 3)]
    [InlineData(5, 4)]
    [InlineData(3, -1)]
    [InlineData(11, -1)]
    public void EachLevelAttachesItsOwnPartOrNone(int episode, int part)
    {
        Play.Episode(episode);
        Play.Click("Joint");
        // Worked cases: episode 10 attaches On1, 4 attaches On2, 9 attaches On3, 5 attaches On4,
        // and episode 2 attaches On0. Episodes 3 and 11 attach none and keep the Joint button.
        for (int i = 0; i < 5; i++) Assert.Equal(i == part, Play.Find("On" + i) != null);
        Assert.Equal(part < 0, Play.Find("Joint") != null);
    }

    [Fact]
    public void IntroTypesLetterByLetterThenRevealsTheControls()
    {
        Play.Episode(2);
        var intro = Play.Get<Text>("IntroText");
        Assert.Equal("", intro.text);
        Play.PastHint();
        Host.Run(1.5f);
        Assert.InRange(intro.text.Length, 3, 5);
        Assert.False(Play.Get<Button>("Pause").enabled);
        Assert.Null(Play.Find("Up"));
        Host.Run(5);
        Assert.Equal("Ride to the pickup stop!", intro.text);
        // Once the line is typed, the panel moves to y = -70, and the joysticks, minimap, driving
        // buttons, Pause and Help are all revealed.
        Assert.Equal(new Vector3(0, -70, 0), Play.Find("IntroPanel").transform.localPosition);
        Assert.True(Play.Get<Image>("Joystick").enabled && Play.Get<Image>("MobileJoystick").enabled);
        Assert.Equal(Vector3.one, Play.Find("MiniMapCircle").transform.localScale);
        Assert.True(Play.Find("Up") != null && Play.Find("Down") != null);
        Assert.True(Play.Get<Button>("Pause").enabled && Play.Get<Button>("Help").enabled);
    }

    [Fact]
    public void LoadingOverlayShowsWithTimeStoppedAtWakeAndStartHidesIt()
    {
        // Host is driven directly so the scene can be inspected before its first frame: time is
        // already stopped, and the overlay and Start button show from wake.
        Host.Reset();
        Scenes.Register();
        Host.Open("Episode2");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Play.Find("LoadingObjects"));
        Assert.NotNull(Play.Find("Start"));
        Host.Frame();
        Play.Click("Start");
        Assert.Null(Play.Find("LoadingObjects"));
        Assert.Null(Play.Find("Start"));
    }

    [Fact]
    public void BackKeyLeavesForTheSelectionAfterTheBannerIsHidden()
    {
        Play.Episode(2);
        // By 2.1 s the banner is hidden. Escape then leaves for LevelSelection with an
        // interstitial from either network, matched by suffix.
        Host.Run(2.1f);
        Assert.Contains("[AdMob] banner hidden", Host.Log);
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("LevelSelection", Host.Scene);
        Assert.Contains(Host.Log, l => l.EndsWith("interstitial shown"));
    }

    [Fact]
    public void CameraOrbitsTheVehicleArrowPointsAndWheelsTurn()
    {
        Play.Episode(2, vehicle: 1);
        Play.Frames(2);
        Transform camera = Play.Find("IntroCamera").transform, vehicle = Play.Find("Vehicle1").transform;
        Vector3 before = camera.position;
        Play.Frames(10);
        // The camera position sampled after two frames must differ after ten more.
        Assert.NotEqual(before, camera.position);
        Host.Frame();
        Vector3 toVehicle = (vehicle.position - camera.position).normalized, facing = camera.rotation * Vector3.forward;
        // A near-zero cross product means the camera's forward and the direction to the vehicle
        // are parallel, so the camera faces the vehicle.
        Assert.True(Math.Abs(Vector3.Cross(toVehicle, facing).magnitude) < 0.01f);
        var arrow = Play.Find("Arrow").transform;
        Vector3 toPickup = (Play.Find("Pickup").transform.position - arrow.position).normalized;
        // The arrow's forward must match the unit direction to the pickup within 0.001.
        Assert.True((arrow.rotation * Vector3.forward - toPickup).magnitude < 0.001f);
        var wheels = Play.Get<wheelrotate>("Vehicle1");
        wheels.wh1.rpm = 100;
        Host.Frame();
        // A 12-degree turn about x has quaternion x sin 6°, which 100 rpm (600 degrees a second)
        // gives in 0.02 s. wheel2, with no rpm set here, must stay at 0.
        Assert.Equal(Math.Sin(6 * Math.PI / 180), wheels.wheel1.localRotation.x, 4);
        Assert.Equal(0, wheels.wheel2.localRotation.x);
    }
}

/*
 * Plays whole episodes through Play.Episode, which stores the chosen episode and vehicle in
 * PlayerPrefs and opens the episode scene. Objects are then moved and controls clicked to check
 * spawning, fading, checkpoints, pausing, the timer and the game-over screen. Progress is read
 * from the scene itself: which objects GameObject.Find still returns, the target of the LookTar
 * arrow, the Fader's alpha, PlayerPrefs, and Host.Scene after a scene change. Play.Move places a
 * vehicle or the person at a marker and runs one frame, and Host.Run advances play time so delayed
 * steps such as the hint and the fade can be checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EpisodeTests
{
    /// <summary>
    /// The Transform the LookTar arrow aims at; its name shows which stop the mission expects next.
    /// </summary>
    static Transform ArrowTarget => Object.FindObjectOfType<LookTar>()._Tar;

    [Fact]
    public void EpisodePlacesTheChosenVehicleAtASpawnWithThePickupAndFadesIn()
    {
        Play.Episode(2, vehicle: 1);
        // Episode 2 stores LevelNo 1. With CurrentEpisode set, the level number is one below the
        // episode, as Level2 for episode 3 further down also shows.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        var spawns = Enumerable.Range(0, 3).Select(i => Play.Find("Spawn" + i).transform.position);
        // The vehicle may stand at any of Spawn0 to Spawn2, so all three positions are accepted.
        Assert.Contains(Play.Find("Vehicle1").transform.position, spawns);
        Assert.Equal("Pickup", ArrowTarget.name);
        // The fade starts fully opaque, is between 0.4 and 0.5 after 3 s, and is fully clear by
        // 5.6 s.
        Assert.Equal(1, Fader.Instance.screen.color.a, 2);
        Host.Run(3);
        Assert.InRange(Fader.Instance.screen.color.a, 0.4f, 0.5f);
        Host.Run(2.6f);
        Assert.Equal(0, Fader.Instance.screen.color.a);
    }

    [Fact]
    public void EpisodeOneStartsOnTheTractorAndRideSwapsIt()
    {
        Play.Episode(1, vehicle: 2);
        // In episode 1 the chosen vehicle waits as Tractor2. Neither the driving vehicle nor the
        // pickup exists until the ride.
        Assert.NotNull(Play.Find("Tractor2"));
        Assert.Null(Play.Find("Vehicle2"));
        Assert.Null(Play.Find("Pickup"));
        Play.Move("Person", "TractorPoint");
        // One Ride click swaps the walking set-up for the driving one and points the arrow at the
        // pickup.
        Play.Click("Ride");
        Assert.Null(Play.Find("Ride"));
        Assert.Null(Play.Find("Tractor2"));
        Assert.Null(Play.Find("Person"));
        Assert.Null(Play.Find("trackerPos"));
        Assert.NotNull(Play.Find("Level1Props"));
        Assert.NotNull(Play.Find("Vehicle2"));
        Assert.Equal("Pickup", ArrowTarget.name);
        Host.Run(0.1f);
        // 0.1 s after the swap the fader is back to fully opaque.
        Assert.Equal(1, Fader.Instance.screen.color.a);
    }

    [Fact]
    public void CheckpointsLeadToTheDropStopsAndTheLastCompletes()
    {
        Play.Episode(5);
        // Checkpoint 1 stays hidden until the pickup is reached, and each checkpoint shows the
        // next one when driven through.
        Assert.Null(Play.Find("1"));
        Play.Move("Vehicle0", "Pickup");
        Assert.NotNull(Play.Find("1"));
        Assert.Equal("Drop1", ArrowTarget.name);
        Play.Move("Vehicle0", "1");
        Assert.Null(Play.Find("1"));
        Assert.NotNull(Play.Find("2"));
        Assert.Equal("Drop2", ArrowTarget.name);
        // GameObject.Find skips inactive objects, so any Move here throws on null if a checkpoint
        // is not shown after the previous one. Passing 12 ends the episode with MissionCompleted.
        for (int i = 2; i <= 12; i++) Play.Move("Vehicle0", i.ToString());
        Assert.Equal(("GameOver", "MissionCompleted"), (Host.Scene, PlayerPrefs.GetString("GameOver")));
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(4, false)]
    public void FieldsPassOnAtPoints4_8_12InEpisodes1To3Only(int episode, bool fields)
    {
        Play.Episode(episode);
        // Reads whether each field's BoxCollider is enabled, in field order.
        bool[] Enabled() => new[] { "field1", "field2", "field3" }.Select(f => Play.Get<BoxCollider>(f).enabled).ToArray();
        Play.Move("Vehicle0", "Pickup");
        for (int i = 1; i <= 3; i++) Play.Move("Vehicle0", i.ToString());
        // Three objects tagged marks exist after checkpoints 1 to 3.
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("marks").Length);
        Play.Move("Vehicle0", "4");
        // Worked case: in episode 2, checkpoint 4 turns field1 off, field2 on and removes all
        // three marks. In episode 4, field1 stays on and the marks stay.
        Assert.Equal(fields ? new[] { false, true, false } : new[] { true, false, false }, Enabled());
        Assert.Equal(fields ? 0 : 3, GameObject.FindGameObjectsWithTag("marks").Length);
        for (int i = 5; i <= 8; i++) Play.Move("Vehicle0", i.ToString());
        // Checkpoint 8 hands on to field3 in episode 2, while episode 4 still has field1 alone.
        Assert.Equal(fields ? new[] { false, false, true } : new[] { true, false, false }, Enabled());
        for (int i = 9; i <= 11; i++) Play.Move("Vehicle0", i.ToString());
        Play.Find("Vehicle0").transform.position = Play.Find("12").transform.position;
        Host.Frame();
        Assert.Equal("GameOver", Host.Scene);
    }

    [Fact]
    public void PauseContinueRestartAndMenuInPlay()
    {
        Play.Episode(2);
        // The hint holds time almost still, so it is closed first; 8 s of play then pass before
        // pausing.
        Play.PastHint();
        Host.Run(8);
        Play.Click("Pause");
        // Pausing stops time and, as the log shows, also plays a Unity Ads video.
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Play.Find("PauseScreen"));
        Assert.Contains("[UnityAds] video shown", Host.Log);
        Play.Click("Continue");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Play.Find("PauseScreen"));
        Play.Click("Pause");
        // Restart puts timeScale back to 1 before leaving, so the next scene does not open frozen.
        // The way out goes through the temp loading scene.
        Play.Click("Restart");
        Assert.Equal(1, Time.timeScale);
        Host.Frame();
        Assert.Equal("temp", Host.Scene);
        Play.Episode(1);
        // Episode 1 shows its hint later than the others, so 5.6 s are run before closing it.
        Host.Run(5.6f);
        Play.Click("HelpOK");
        Host.Run(8);
        Play.Click("Pause");
        // In episode 1, pausing also shrinks the mobile joystick to zero scale.
        Assert.Equal(Vector3.zero, Play.Find("MobileJoystick").transform.localScale);
        Play.Click("Menu");
        Host.Frame();
        // Leaving for the menu from pause also restores normal time.
        Assert.Equal(("Menu", 1f), (Host.Scene, Time.timeScale));
    }

    [Fact]
    public void CrashIntoTheWaterFailsTheEpisode()
    {
        Play.Episode(2);
        Play.Move("Vehicle0", "Water");
        // Reaching the water stores Crashed at once, but the scene switch comes only after a short
        // run, so the scene is checked after 0.1 s.
        Assert.Equal("Crashed", PlayerPrefs.GetString("GameOver"));
        Host.Run(0.1f);
        Assert.Equal("GameOver", Host.Scene);
        Assert.NotNull(Play.Find("Failed"));
    }

    [Fact]
    public void TimerShowsPausesResumesResetsAndEndsOnce()
    {
        Play.Episode(2);
        var timer = Object.FindObjectOfType<DigitalTimer>();
        // CurrentTime starts at 3 * 3600 and shows as 03:00. Half a second later it is just under
        // that and shows 02:59, so the display rounds down.
        Assert.Equal("03:00", Play.Text("TimerText"));
        Host.Run(0.5f);
        Assert.Equal("02:59", Play.Text("TimerText"));
        timer.PauseTimer();
        // While paused, CurrentTime must not change at all, hence exact equality.
        float held = timer.CurrentTime;
        Host.Run(0.5f);
        Assert.Equal(held, timer.CurrentTime);
        timer.ResumeTimer();
        Host.Run(0.2f);
        Assert.True(timer.CurrentTime < held);
        timer.ResetTimer();
        Assert.Equal(3 * 3600, timer.CurrentTime);
        // Set near zero so it runs out within 0.3 s. Across the frames spent at zero, Time's Up is
        // logged once, and the loss is stored as Crashed, the same as a crash.
        timer.CurrentTime = 10;
        Host.Run(0.3f);
        Assert.Single(Host.Log, l => l.StartsWith("Time's Up"));
        Assert.Equal("Crashed", PlayerPrefs.GetString("GameOver"));
        Host.Run(0.1f);
        Assert.Equal("GameOver", Host.Scene);
    }

    [Fact]
    public void CompletedUnlocksTheNextEpisodeAndNextOpensIt()
    {
        // Completing the furthest unlocked episode, 3, unlocks 4 and shows an AdMob interstitial.
        // Next then opens temp with CurrentEpisode 4.
        Play.Open("GameOver", ("GameOver", "MissionCompleted"), ("CurrentEpisode", 3), ("UnlockedEpisodes", 3));
        Assert.NotNull(Play.Find("Completed"));
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedEpisodes"));
        Assert.Contains("[AdMob] interstitial shown", Host.Log);
        Play.Click("Next");
        Host.Frame();
        Assert.Equal(("temp", 4), (Host.Scene, PlayerPrefs.GetInt("CurrentEpisode")));
    }

    [Theory]
    [InlineData("MissionCompleted", 2, 3, 3, true)]
    [InlineData("MissionCompleted", 20, 20, 20, false)]
    [InlineData("Crashed", 2, 3, 3, true)]
    [InlineData("Crashed", 3, 3, 3, false)]
    public void GameOverUnlocksOnlyFromTheFurthestEpisodeUpTo20(string outcome, int current, int unlocked, int after, bool next)
    {
        // Worked cases: finishing 2 with 3 unlocked leaves 3, since only the furthest episode
        // unlocks; finishing 20 with 20 stays at 20, the cap; a crash never unlocks. Next is
        // enabled just when the current episode is below the unlocked count (2 < 3, but not 3 < 3
        // or 20 < 20). A crash shows 0 earned instead of the stored 40.
        Play.Open("GameOver", ("GameOver", outcome), ("CurrentEpisode", current), ("UnlockedEpisodes", unlocked), ("Earning", 40));
        Assert.Equal(after, PlayerPrefs.GetInt("UnlockedEpisodes"));
        Assert.Equal(next, Play.Get<Button>("Next").interactable);
        Assert.Equal(outcome == "Crashed" ? "0" : "40", Play.Text("Earning"));
    }

    [Fact]
    public void FailedShowsFailureAndMenuOrRestartLeave()
    {
        // A crash still shows the stored total, 700 here, even though the episode's own earning
        // reads 0.
        Play.Open("GameOver", ("GameOver", "Crashed"), ("TotalEarning", 700));
        Assert.NotNull(Play.Find("Failed"));
        Assert.Null(Play.Find("Completed"));
        Assert.Equal("700", Play.Text("TotalEarning"));
        Play.Click("Restart");
        Host.Frame();
        Assert.Equal("temp", Host.Scene);
        // Reopened with Play.Open so the Menu click starts from a fresh failure screen.
        Play.Open("GameOver", ("GameOver", "Crashed"));
        Play.Click("Menu");
        Host.Frame();
        Assert.Equal("Menu", Host.Scene);
    }

    [Fact]
    public void OnScreenControlsStoreRaceMoveBrakeAndCamera()
    {
        Play.Episode(2);
        float Pref(string key) => PlayerPrefs.GetFloat(key);
        // The controls write PlayerPrefs floats: race is 1 for Race, -1 for Reverse, and 0 on
        // release.
        Host.Down("Race");
        Assert.Equal(1, Pref("race"));
        Host.Up("Race");
        Host.Down("Reverse");
        Assert.Equal(-1, Pref("race"));
        Host.Up("Reverse");
        Assert.Equal(0, Pref("race"));
        Host.Down("Left");
        Assert.Equal(-1, Pref("move"));
        // Right pressed while Left is still held wins, and releasing Right sets move to 0 although
        // Left was never released. The last press or release decides the value.
        Host.Down("Right");
        Assert.Equal(1, Pref("move"));
        Host.Up("Right");
        Assert.Equal(0, Pref("move"));
        Host.Down("Brake");
        Assert.Equal(1, Pref("brake"));
        Host.Up("Brake");
        Assert.Equal(0, Pref("brake"));
        // A click on Camera stores cam as 1.
        Play.Click("Camera");
        Assert.Equal(1, Pref("cam"));
    }

    [Fact]
    public void WalkingMovesTurnsAnimatesFallsBoostsAndEscapeLeavesWithoutQuitting()
    {
        Play.Episode(2);
        var person = Play.Find("Person").transform;
        var animator = Play.Get<Animator>("Person");
        Host.SetAxis("Vertical", 1);
        // The position is sampled only after two frames of input, so the measured 0.1 s covers
        // walking already under way.
        Play.Frames(2);
        float z = person.position.z;
        Host.Run(0.1f);
        // The expected gain is 5 * 0.02 * 17 = 1.7 over 0.1 s, a walking speed of 17 units per
        // second of play.
        Assert.Equal(z + 5 * 0.02f * 17, person.position.z, 3);
        Assert.Equal(1, animator.GetFloat("Walk"));
        Host.SetAxis("Vertical", -0.5f);
        Play.Frames(2);
        // Backing at half input sets WalkBack to -0.5 and clears Walk.
        Assert.Equal((0f, -0.5f), (animator.GetFloat("Walk"), animator.GetFloat("WalkBack")));
        Host.SetAxis("Vertical", 0);
        Host.SetAxis("Horizontal", 1);
        Play.Frames(2);
        // Horizontal input turns the person so its forward vector gains a positive x.
        Assert.True((person.rotation * Vector3.forward).x > 0.01f);
        Host.SetAxis("Horizontal", 0);
        person.position = new Vector3(-30, 5, -30);
        Host.Run(0.5f);
        // From y = 5 the person is expected to fall 0.5 in 0.5 s.
        Assert.Equal(4.5f, person.position.y, 2);
        person.position = new Vector3(-30, 0.25f, -30);
        Play.Frames(2);
        z = person.position.z;
        // Placed at y = 0.25 and given two frames, the person must move forward after Boost, with
        // boost left at 1.
        Play.Click("Boost");
        Play.Frames(3);
        Assert.True(person.position.z > z);
        Assert.Equal(1, Object.FindObjectOfType<PlayerMove>().boost);
        Object.FindObjectOfType<PlayerMove>().clickPause();
        Assert.NotNull(Play.Find("PauseScreen"));
        // Escape from the pause screen goes to LevelSelection without quitting the application.
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(("LevelSelection", false), (Host.Scene, Host.Quitting));
    }

    [Fact]
    public void RideButtonsShowNearTheirPoints()
    {
        Play.Episode(1);
        Play.Move("Person", "TractorPoint");
        // Each ride button shows only while the person is at its point, and moving away hides it
        // again.
        Assert.NotNull(Play.Find("Ride"));
        Play.Move("Person", "TreasurePoint");
        Assert.Null(Play.Find("Ride"));
        Assert.NotNull(Play.Find("RideTreasure"));
        Play.Move("Person", "StartPlace0");
        Assert.Null(Play.Find("RideTreasure"));
    }

    [Fact]
    public void TheChosenLevelStaysThePersonStartsThereAndTheHintHoldsTheGame()
    {
        Play.Episode(3);
        var levels = Object.FindObjectOfType<GamePlayController>().LevelArr;
        Assert.NotNull(Play.Find("Level2"));
        // 19 entries of LevelArr are null, and Level2, one below episode 3, stays.
        Assert.Equal(19, levels.Count(level => level == null));
        var person = Play.Find("Person").transform.position;
        // The person starts at the start place whose index matches the level, not at StartPlace0.
        Assert.Equal(Play.Find("StartPlace2").transform.position, person);
        Assert.NotEqual(Play.Find("StartPlace0").transform.position, person);
        // The hint appears between 1.9 s and 2.1 s and slows time to 0.0001 rather than stopping
        // it. HelpOK restores 1.
        Host.Run(1.9f);
        Assert.Null(Play.Find("HelpDialogue"));
        Host.Run(0.2f);
        Assert.StartsWith("Level 3:", Play.Text("HelpText"));
        Assert.Equal(0.0001f, Time.timeScale);
        Play.Click("HelpOK");
        Assert.Null(Play.Find("HelpDialogue"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AnEpisodeOpenedWithNoneChosenPlaysLevelZero()
    {
        // Opened directly with no CurrentEpisode stored, episode 2 falls back to LevelNo 0 and the
        // level 1 hint, which needs 5.6 s to appear.
        Play.Open("Episode2");
        Host.Run(5.6f);
        Assert.Equal(0, PlayerPrefs.GetInt("LevelNo"));
        Assert.NotNull(Play.Find("Level0"));
        Assert.StartsWith("Level 1:", Play.Text("HelpText"));
    }
}

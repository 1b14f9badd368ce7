/*
 * Checks the menu, garage, selection and loading scenes by clicking their buttons, then reading
 * texts, PlayerPrefs and the scene reached. Each test opens its scene with Play.Open, which can
 * seed PlayerPrefs first. Where a test must keep what a scene saved, it reopens with Host.Open,
 * without the Host.Reset that Play.Open does first. Scene changes are read only after one or more
 * further frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuSwitchesSoundAndKeepsTheVolume()
    {
        Play.Open("MainMenu");
        var sources = Play.Find("Canvas").GetComponents<AudioSource>();
        // Sound starts off: every AudioSource on the Canvas stays disabled until Sound is clicked,
        // which stores SoundOnOff as 1.
        Assert.All(sources, s => Assert.False(s.enabled));
        Play.Click("Sound");
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOnOff"));
        Assert.All(sources, s => Assert.True(s.enabled));
        Assert.Equal("soundon", Play.Get<Image>("Sound").sprite.name);
        Play.Click("Settings");
        // The slider reads ten times the stored volume: 5 is saved as 0.5 and applied to every
        // source.
        Play.Get<Slider>("Volume").value = 5;
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("volumevaluefromslider"));
        Assert.All(sources, s => Assert.Equal(0.5f, s.volume));
        Play.Click("Close");
        Assert.Null(Play.Find("SettingsDialog"));
        Play.Click("Sound");
        Assert.All(sources, s => Assert.False(s.enabled));
    }

    [Fact]
    public void RateButtonShowsFromTheFourthLevelAndPlayOpensSelection()
    {
        // RateUs is hidden at LevelNo 2 and shown from 3, the fourth level counting from 0.
        Play.Open("MainMenu", ("LevelNo", 2));
        Assert.Null(Play.Find("RateUs"));
        Play.Open("MainMenu", ("LevelNo", 3));
        Play.Click("RateUs");
        Assert.Contains("[OpenURL] https://play.google.com/store/apps/details?id=com.examplestudio.YOUR_GAME", Host.Log);
        Play.Click("Play");
        Host.Frame();
        Assert.Equal("LevelSelection", Host.Scene);
    }

    [Fact]
    public void PlayerNameIsSavedGreetedAndShownOnTheNextVisit()
    {
        Play.Open("MainMenu");
        // With no name saved, the greeting is the prefix alone, trailing space included.
        Assert.Equal("Helo ", Play.Text("UserName"));
        Play.Click("Play1");
        Play.Get<InputField>("NameInput").text = "Sam";
        Play.Click("Save");
        Assert.Equal("Helo Sam", Play.Text("UserName"));
        Assert.Null(Play.Find("NameDialog"));
        Assert.NotNull(Play.Find("MainMenuDialog"));
        // Host.Open keeps the saved name, so the greeting on reopening proves it is stored and
        // read back.
        Host.Open("MainMenu");
        Host.Frame();
        Assert.Equal("Helo Sam", Play.Text("UserName"));
    }

    [Fact]
    public void MenuOpensGarageBehindLoadingQuitsAndOpensLinks()
    {
        Play.Open("Menu");
        foreach (var link in new[] { "MoreGames", "Facebook", "Twitter", "RateUs", "GooglePlus" }) Play.Click(link);
        // The menu links are bare prefixes with nothing after them. Substring(10) strips the
        // "[OpenURL] " tag, which is ten characters long.
        Assert.Equal(new[] { "https://play.google.com/store/apps/developer?id=", "https://www.facebook.com/", "https://twitter.com/",
            "https://play.google.com/store/apps/details?id=", "https://plus.google.com/u/0/" },
            Host.Log.Where(l => l.StartsWith("[OpenURL] ")).Select(l => l.Substring(10)));
        Play.Click("Play");
        // Play shows the Loading object first, and Garage is reached one frame later.
        Assert.NotNull(Play.Find("Loading"));
        Host.Frame();
        Assert.Equal("Garage", Host.Scene);
        Host.Open("Menu");
        Play.Click("Exit");
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void GarageBrowsesBuysWithEarningsAndSavesTheChoice()
    {
        Play.Open("Garage");
        // The first vehicle shows no price, the next costs 3000, and Next stays off while that
        // vehicle is not bought.
        Assert.Equal("", Play.Text("Price"));
        Play.Click("NextVehicle");
        Assert.Equal("3000", Play.Text("Price"));
        Assert.False(Play.Get<Button>("Next").interactable);
        Play.Click("Buy");
        Assert.NotNull(Play.Find("Buy"));
        // Seven Watch clicks bring the total to 3500 and make it blink. Buying the 3000 vehicle
        // then leaves 500 and removes the Buy button.
        for (int i = 0; i < 7; i++) Play.Click("Watch");
        Assert.Equal("3500", Play.Text("TotalEarning"));
        Assert.True(Play.Get<Animation>("TotalEarning").IsPlaying("Blinko"));
        Play.Click("Buy");
        Assert.Equal("500", Play.Text("TotalEarning"));
        Assert.Null(Play.Find("Buy"));
        // Buying stores 1 under AutoMobile11. Next saves the choice in Auto, and the scene changes
        // after four frames.
        Assert.Equal(1, PlayerPrefs.GetInt("AutoMobile11"));
        Play.Click("Next");
        Assert.Equal(1, PlayerPrefs.GetInt("Auto"));
        Play.Frames(4);
        Assert.Equal("EpisodeSelection", Host.Scene);
    }

    [Fact]
    public void GarageRaisesPricesOnTheFirstVisitOnlyAndGoesBack()
    {
        Play.Open("Garage");
        // The second open, through Host.Open, keeps PlayerPrefs, so the prices below are those set
        // on the first visit: 0 for vehicle 0 and 3000 for vehicle 2.
        Host.Open("Garage");
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("CostAutoMobile0"));
        Assert.Equal(3000, PlayerPrefs.GetInt("CostAutoMobile2"));
        Play.Click("PreviousVehicle");
        Play.Click("NextVehicle");
        Play.Click("NextVehicle");
        Play.Click("NextVehicle");
        Assert.NotNull(Play.Find("AutoMobile2"));
        Play.Click("Back");
        Host.Frame();
        Assert.Equal("Menu", Host.Scene);
    }

    [Fact]
    public void SelectionShowsPriceAndEnablesNextForAnOwnedVehicleOnly()
    {
        // Vehicle 1 is priced 3000 and not owned, while AutoMobile22 marks vehicle 2, so Next is
        // enabled for vehicle 2 alone.
        Play.Open("Selection", ("CostAutoMobile1", 3000), ("AutoMobile22", 1));
        Play.Click("NextVehicle");
        Assert.Equal("3000", Play.Text("Price"));
        Assert.False(Play.Get<Button>("Next").interactable);
        Play.Click("NextVehicle");
        Assert.True(Play.Get<Button>("Next").interactable);
        Play.Click("PreviousVehicle");
        Assert.NotNull(Play.Find("AutoMobile1"));
        Assert.False(Play.Get<Button>("Next").interactable);
        // Host.Click reports false on the disabled Next, where Play.Click would fail the test.
        Assert.False(Host.Click("Next"));
        Play.Click("NextVehicle");
        Play.Click("Next");
        Assert.Equal(2, PlayerPrefs.GetInt("Auto"));
        Play.Frames(4);
        Assert.Equal("EpisodeSelection", Host.Scene);
    }

    [Fact]
    public void EpisodeSelectionOpensUnlockedEpisodesOnly()
    {
        Play.Open("EpisodeSelection", ("UnlockedEpisodes", 3));
        // With 3 unlocked, buttons 1 to 3 are enabled, and 4 is not and ignores a click.
        Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(1, 4).Select(i => Play.Get<Button>("Episode" + i).interactable));
        Assert.False(Host.Click("Episode4"));
        Play.Click("Episode3");
        Assert.NotNull(Play.Find("Loading"));
        Host.Frame();
        // Opening an episode also stores its number as CurrentEpisode.
        Assert.Equal(("Episode3", 3), (Host.Scene, PlayerPrefs.GetInt("CurrentEpisode")));
        Play.Open("EpisodeSelection");
        // With nothing stored, UnlockedEpisodes is set to 1 on opening.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedEpisodes"));
        Play.Click("Back");
        Host.Frame();
        Assert.Equal("Garage", Host.Scene);
    }

    [Theory]
    [InlineData("Episode12", 12)]
    [InlineData("Episode20", 20)]
    public void EpisodeNumberIsTheLastMatch(string episode, int number)
    {
        Play.Open("EpisodeSelection", ("UnlockedEpisodes", 20));
        // Episode12 must give 12, not 1 or 2, and Episode20 must give 20, so the whole trailing
        // number counts.
        Play.Click(episode);
        Assert.Equal(number, PlayerPrefs.GetInt("CurrentEpisode"));
    }

    [Fact]
    public void EpisodeShortcutsOpenTheirEpisodes()
    {
        Play.Open("EpisodeSelection");
        Object.FindObjectOfType<LevelSelectionManager>().episode6();
        Host.Frame();
        Assert.Equal("Episode6", Host.Scene);
    }

    [Fact]
    public void LoadingSceneOpensTheStoredScene()
    {
        Play.Open("AdsTest");
        Play.Click("Back");
        Host.Frame();
        // Back from AdsTest goes through PELSALIAInGameLoading, with the target stored under
        // PELSALIASceneToLoadName; the target opens on the following frame.
        Assert.Equal(("PELSALIAInGameLoading", "MainMenu"), (Host.Scene, PlayerPrefs.GetString("PELSALIASceneToLoadName")));
        Host.Frame();
        Assert.Equal("MainMenu", Host.Scene);
    }

    [Fact]
    public void TempShowsProgressFillsTheSpinnerAndSwitches()
    {
        Play.Open("temp");
        // Progress shows 0 % on the first frame and 50 % two frames later, when the spinner fill
        // is 3 * 0.02 / 4 = 0.015. Two more frames reach Episode1, with no CurrentEpisode stored.
        Assert.Equal("Loading 0 %", Play.Text("LoadingText"));
        Assert.Null(Play.Find("PlayButton"));
        Play.Frames(2);
        Assert.Equal("Loading 50 %", Play.Text("LoadingText"));
        Assert.Equal(3 * 0.02f / 4, Play.Get<Image>("Spinner").fillAmount, 4);
        Play.Frames(2);
        Assert.Equal("Episode1", Host.Scene);
    }
}

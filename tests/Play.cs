using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a clean engine on the scenes as the example builds them.</summary>
public static class Play
{
    /// <summary>Opens the scene with these PlayerPrefs stored and runs its first frame.</summary>
    public static void Open(string scene, params (string key, object value)[] prefs)
    {
        Host.Reset();
        Scenes.Register();
        foreach (var (key, value) in prefs)
        {
            if (value is string text) PlayerPrefs.SetString(key, text);
            else PlayerPrefs.SetInt(key, (int)value);
        }
        Host.Open(scene);
        Host.Frame();
    }

    /// <summary>The episode as chosen in the selection, with its first frame run.</summary>
    public static void Episode(int episode, int vehicle = 0) =>
        Open("Episode" + episode, ("CurrentEpisode", episode), ("Auto", vehicle));

    /// <summary>Lets an episode run past its hint, which holds the game until it is closed.</summary>
    public static void PastHint()
    {
        Host.Run(2.1f);
        Click("HelpOK");
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static string Text(string name) => Get<Text>(name).text;
    public static void Click(string name) => Assert.True(Host.Click(name), "click " + name);

    /// <summary>Puts NAME at OTHER's place and runs a frame, as driving there would.</summary>
    public static void Move(string name, string other)
    {
        Find(name).transform.position = Find(other).transform.position;
        Host.Frame();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame();
    }
}

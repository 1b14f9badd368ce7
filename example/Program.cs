// The start: does the Unity player's part. Opens "Splash", then reads one command a line (a
// player's taps, keys and waits) and runs one frame after each, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Host.Open("Splash");
string line;
while (!Host.Quitting && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    string rest = words.Length > 1 ? words[1].Trim() : "";
    try
    {
        if (!Command(words[0], rest)) Console.WriteLine("? " + line.Trim());
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException || e is NullReferenceException)
    {
        Console.WriteLine("? " + line.Trim() + ": " + e.Message);
    }
    // A scene that loads in a frame is seen by the player only after its own first frame.
    for (string scene = null; scene != Host.Scene;)
    {
        scene = Host.Scene;
        Host.Frame();
    }
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static GameObject Find(string name) =>
    GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

static bool Command(string verb, string rest)
{
    string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string first = args.FirstOrDefault(), text = first == null ? "" : rest.Substring(first.Length).Trim();
    switch (verb)
    {
        case "load": Host.Open(rest); return true;
        case "click": return Host.Click(rest);
        case "down": return Host.Down(rest);
        case "up": return Host.Up(rest);
        case "type": Find(first).GetComponent<InputField>().text = text; return true;
        case "slide": Find(first).GetComponent<Slider>().value = Number(text); return true;
        case "key": Host.Press(Enum.Parse<KeyCode>(rest)); return true;
        case "axis": Host.SetAxis(first, Number(text)); return true;
        case "wait": Host.Run(Number(rest)); return true;
        case "prefs":
            foreach (var pref in Host.Prefs) Console.WriteLine($"  {pref.Key} = {pref.Value}");
            return true;
        case "show": Show(rest); return true;
        case "move":
            var moved = Find(first).transform;
            moved.position = args.Length == 4
                ? new Vector3(Number(args[1]), Number(args[2]), Number(args[3]))
                : Find(text).transform.position;
            return true;
    }
    return false;
}

/// <summary>
/// The active objects (under NAME, with where it is) with what a player sees of them, then the GUI labels.
/// </summary>
static void Show(string under)
{
    Console.WriteLine("Scene " + Host.Scene);
    foreach (var go in Host.Objects)
    {
        int depth = 0;
        bool inside = under == "";
        for (var t = go.transform; t != null; t = t.parent, depth++) inside |= t.name == under;
        if (!inside) continue;
        string seen = "";
        if (go.GetComponent<Text>() is Text label) seen += $" \"{label.text}\"";
        if (go.GetComponent<Button>() is Button button) seen += button.enabled && button.interactable ? " [button]" : " [button, off]";
        if (go.GetComponent<Slider>() is Slider slider) seen += $" [slider {slider.value}]";
        if (go.GetComponent<InputField>() is InputField field) seen += $" [input \"{field.text}\"]";
        if (go.GetComponent<Image>() is Image image && (image.fillAmount < 1 || image.color.a < 1))
            seen += $" [image, filled {image.fillAmount:0.##}, alpha {image.color.a:0.##}]";
        if (go.name == under)
        {
            Quaternion turn = go.transform.rotation;
            seen += $" at {go.transform.position}, turned ({turn.x:0.###}, {turn.y:0.###}, {turn.z:0.###}, {turn.w:0.###})";
        }
        Console.WriteLine(new string(' ', 2 * depth) + go.name + seen);
    }
    foreach (var label in Host.GuiLabels) Console.WriteLine("  GUI " + label);
}

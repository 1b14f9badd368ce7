using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene's screen fader: a full-screen Image whose alpha FadeIn takes to 1 (covered) and
/// FadeOut to 0 (uncovered), on unscaled time, so a paused game still fades. A new fade takes over
/// from one under way.
/// </summary>
public class Fader : MonoBehaviour
{
    private static Fader instance;

    public Image screen;
    float target;
    float speed;

    /// <summary>
    /// The scene's Fader; a scene that has none gets one, its screen covered as a new Image starts.
    /// </summary>
    public static Fader Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<Fader>();
            }
            if (instance == null)
            {
                GameObject fader = new GameObject("Fader");
                instance = fader.AddComponent<Fader>();
                instance.screen = fader.AddComponent<Image>();
                instance.screen.color = Color.black;
                instance.target = 1;
            }
            return instance;
        }
    }

    public void FadeIn(float time)
    {
        target = 1;
        speed = 1 / time;
    }

    public void FadeOut(float time)
    {
        target = 0;
        speed = 1 / time;
    }

    void Update()
    {
        Color color = screen.color;
        color.a = Mathf.MoveTowards(color.a, target, speed * Time.unscaledDeltaTime);
        screen.color = color;
    }
}

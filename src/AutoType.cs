/*
 * Reveals a UI Text's string one letter at a time after sliding its parent into place, then
 * switches on the game controls. Start stores and clears the text, then runs TypeText, which
 * bounces the parent to a local position, waits, appends each character with an optional sound,
 * and finally activates the held controls and enables the named joystick, minimap and buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AutoType : MonoBehaviour
{
    public AudioClip sound;
    public GameObject[] controls;
    private string message;
    public float letterPause = 0.2f;

    void Start()
    {
        message = gameObject.GetComponent<Text>().text;
        gameObject.GetComponent<Text>().text = string.Empty;
        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {

        iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("position", new Vector3(0f, -70f, 0f), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 4f));
        // Typing begins 2.5 seconds in, while the 4-second bounce tween is still settling.
        yield return new WaitForSeconds(2.5f);
        foreach (char letter in message.ToCharArray())
        {
            gameObject.GetComponent<Text>().text += letter;
            if (sound)
                GetComponent<AudioSource>().PlayOneShot(sound);
            // Each letter waits a frame and then letterPause.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
        // Find skips inactive objects, so the hidden controls (Up, Down) are held in controls.
        foreach (GameObject control in controls)
            control.SetActive(true);
        // Each named object must exist and be active here, since Find returns null otherwise.
        GameObject.Find("Joystick").GetComponent<Image>().enabled = true;
        GameObject.Find("MobileJoystick").GetComponent<Image>().enabled = true;
        GameObject.Find("MiniMapCircle").transform.localScale = new Vector3(1, 1, 1);
        GameObject.Find("Pause").GetComponent<Button>().enabled = true;
        GameObject.Find("Help").GetComponent<Button>().enabled = true;
    }
}

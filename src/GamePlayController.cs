/*
 * Reads the level index from PlayerPrefs, keeps only that level's object, and destroys every other
 * one. It moves the player to that level's start marker. After a delay it shows the level's help
 * text and slows time to almost a stop.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GamePlayController : MonoBehaviour {

    // Use this for initialization

    public static int LevelNO = 0;
    public static int UnLockedLev = 0;


    public GameObject[] PlayerPositionAtStart;
    public GameObject[] LevelArr;
    public GameObject HelpDialogue;
    public Text HelpingText;
    public string[] HelpTextArr;

    public GameObject Player;
    void Start()
    {
        Time.timeScale = 1;
        HelpDialogue.SetActive(false);
        LevelNO = PlayerPrefs.GetInt("LevelNo", 0);
        UnLockedLev = PlayerPrefs.GetInt("UnLocked");
        Debug.Log("Level No is &&&&& " + LevelNO);
        // If LevelNO is outside 0 to Length−1, every level is destroyed and the player is not
        // moved.
        for (int i = LevelArr.Length, j = 0; j < i; j++)
        {
            if (LevelNO == j)
            {

                Player.transform.position = PlayerPositionAtStart[j].transform.position;
                Player.transform.rotation = PlayerPositionAtStart[j].transform.rotation;
                LevelArr[j].SetActive(true);
            }
            else
            {
                Destroy(LevelArr[j]);
            }
        }
        // Invoke counts scaled time, which Start has set to 1: level 0 waits 5.5 seconds and other
        // levels wait 2.
        if (PlayerPrefs.GetInt("LevelNo", 0) == 0)
        {
            Invoke("Help", 5.5f);
        }
        else
        {
            Invoke("Help", 2);
        }
    }

    void Update()
    {
       
    }
    void Help()
    {
        HelpingText.text = HelpTextArr[LevelNO];
        HelpDialogue.SetActive(true);
        // Time slows almost to a stop but not fully; GameOver.Restart sets it back to 1.
        Time.timeScale = 0.0001f;
    }
}

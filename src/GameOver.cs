/*
 * Drives the results screen from the outcome saved in PlayerPrefs under "GameOver". On
 * "MissionCompleted" it can unlock the next episode and requests one AdMob interstitial. On
 * "Crashed" it shows an earning of 0. The buttons load the menu or the "temp" scene and may
 * request an ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {

    public GameObject Loading;
    public Button Next;
    public Text _Total_Earning, Earning;
    public GameObject _Episode_Completed, _Episode_Failed;
    public bool isonce = false;
    // Use this for initialization
    void Awake()
    {



        
  

    }
    void Start () {
      
        if (PlayerPrefs.GetString("GameOver") == "MissionCompleted")
        {
            _Episode_Completed.SetActive(true);
            // Unlocks only when the player has just finished the highest unlocked episode, capped
            // below 20. For example, Unlocked 3 and Current 3 gives Unlocked 4.
            if (PlayerPrefs.GetInt("UnlockedEpisodes") == PlayerPrefs.GetInt("CurrentEpisode") && PlayerPrefs.GetInt("UnlockedEpisodes") < 20)
           {
                PlayerPrefs.SetInt("UnlockedEpisodes", PlayerPrefs.GetInt("UnlockedEpisodes") + 1);
                Next.GetComponent<Button>().interactable = true;
            }
            // Limits the ad to one per instance of this component.
            if (!isonce)
            {
                isonce = true;
                AdInitializer.ShowAdmobIntestetial();
            }

        }
        else if (PlayerPrefs.GetString("GameOver") == "Crashed")
        {
            _Episode_Failed.SetActive(true);
            Earning.text = 0.ToString();
        }
        // Also enables Next when an earlier episode is replayed, and after the unlock above.
        if (PlayerPrefs.GetInt("UnlockedEpisodes") > PlayerPrefs.GetInt("CurrentEpisode"))
        {
            Next.GetComponent<Button>().interactable = true;
        }

        _Total_Earning.text = PlayerPrefs.GetInt("TotalEarning").ToString();
        // A crash keeps the 0 set above; otherwise the stored Earning value shows.
        if (PlayerPrefs.GetString("GameOver") != "Crashed")
        {
            Earning.text = PlayerPrefs.GetInt("Earning").ToString();
        }
    }
	public void Menu () {
        Loading.SetActive(true);
        SceneManager.LoadScene("Menu");
        AdInitializer.ShowAdmobIntestetial();
	}
    public void Restart()
    {
        Loading.SetActive(true);
        // Restores normal speed, since GamePlayController slows time to 0.0001.
        Time.timeScale = 1;

        SceneManager.LoadScene("temp");
    }
    public void _Next_Episode()
    {
        Loading.SetActive(true);
        // The next episode number is saved before the reload.
        PlayerPrefs.SetInt("CurrentEpisode", PlayerPrefs.GetInt("CurrentEpisode") + 1);

        SceneManager.LoadScene("temp");
        AdInitializer.ShowAdmobIntestetial();
    }
}

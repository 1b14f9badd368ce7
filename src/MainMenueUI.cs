/*
 * Sets up the main menu. Start applies the saved volume and sound switch to the AudioSources on
 * the object named Canvas, and shows the rate button once the saved level reaches 3. SoundOnOff
 * toggles the stored switch between 0 and 1, and SliderValue saves and applies the volume; both
 * write PlayerPrefs so that the next Start restores them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MainMenueUI : MonoBehaviour 
{
    int LevelNO;
    int UnLockedLev;
	 public GameObject  RateUsButton;
    public GameObject SettingDialouge;
    public Button soundbtn;
    public Sprite soundon;
    public Sprite soundoff;
    public GameObject canvas;
    public Slider volumeslider;

	void Start()
	{
        Time.timeScale = 1.0f;
        // GameManager stores LevelNo as the episode minus one, so a LevelNO of 3 means episode 4
        // or later was last started.
        LevelNO = PlayerPrefs.GetInt("LevelNo", 0);
        UnLockedLev = PlayerPrefs.GetInt("UnLocked", 0);
        if(LevelNO >= 3)
        {
            RateUsButton.SetActive(true);
        }
        else
        {
            RateUsButton.SetActive(false);
        }
        var audiosource = GameObject.Find("Canvas").GetComponents<AudioSource>();
        for (int i = 0; i < audiosource.Length; i++)
        {
            // The 0.5 default applies until SliderValue has saved a volume.
            audiosource[i].volume = PlayerPrefs.GetFloat("volumevaluefromslider", 0.5f);
        }
        print("value" + PlayerPrefs.GetInt("SoundOnOff", 0));
        // A missing SoundOnOff key reads as 0, so sound starts disabled until the button is first
        // pressed.
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            var audiosource1 = GameObject.Find("Canvas").GetComponents<AudioSource>();
            for (int i = 0; i < audiosource1.Length; i++)
            {
                audiosource1[i].enabled = false;
            }
            soundbtn.GetComponent<Image>().sprite = soundoff;
        }
        else
        {
            var audiosource1 = GameObject.Find("Canvas").GetComponents<AudioSource>();
            for (int i = 0; i < audiosource1.Length; i++)
            {
                audiosource1[i].enabled = true;
            }
            soundbtn.GetComponent<Image>().sprite = soundon;
        }
    }
	public void PlayButtonClick()
	{
		SceneManager.LoadScene("LevelSelection");		//Pass Level name
	}
/// <summary>
/// A stored 0 becomes 1 and enables the audio sources, while any other value becomes 0 and disables
/// them.
/// </summary>
public void SoundOnOff()
    {
        print("clic" + PlayerPrefs.GetInt("SoundOnOff", 0));
        if (PlayerPrefs.GetInt("SoundOnOff", 0) == 0)
        {
            PlayerPrefs.SetInt("SoundOnOff", 1);
            var audiosource1 = GameObject.Find("Canvas").GetComponents<AudioSource>();
            for (int i = 0; i < audiosource1.Length; i++)
            {
                audiosource1[i].enabled = true;
            }
            soundbtn.GetComponent<Image>().sprite = soundon;
        }

        else
        {
            PlayerPrefs.SetInt("SoundOnOff", 0);
            
            var audiosource1 = GameObject.Find("Canvas").GetComponents<AudioSource>();
            for (int i = 0; i < audiosource1.Length; i++)
            {
                audiosource1[i].enabled = false;
                soundbtn.GetComponent<Image>().sprite = soundoff;
            }
        }

        print("clic" + PlayerPrefs.GetInt("SoundOnOff", 0));
    }

public void HideDialouge()
    {
        SettingDialouge.SetActive(false);
    }
public void ShowDialouge()
    {
        SettingDialouge.SetActive(true);
    }

/// <summary>
/// normalizedValue maps the slider's range onto 0 to 1, so a value of 5 on a 0 to 10 slider stores
/// 0.5, which fits the range of AudioSource volume.
/// </summary>
public void SliderValue()
    {
        PlayerPrefs.SetFloat("volumevaluefromslider", volumeslider.normalizedValue);
        print(PlayerPrefs.GetFloat("volumevaluefromslider"));
        //OnValueChanged
        var audiosource = GameObject.Find("Canvas").GetComponents<AudioSource>();
        for (int i = 0; i < audiosource.Length; i++)
        {
            audiosource[i].volume = PlayerPrefs.GetFloat("volumevaluefromslider");
        }
    }
}

/*
 * Runs one driving episode. Awake turns the chosen episode into a zero-based level number and
 * starts the fades. Start places the vehicle selected by Auto at a random spawn point and turns
 * LookTar toward the first pickup stop; in episode 1 a tractor runs first, and enableTractor later
 * repeats that setup. PointActivator raises pointNumber and calls Set_Drop_Stop to reveal drop
 * stops. The pause and scene-change handlers manage Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Each parent holds its stops as children, and a child's index is the stop number.
	/// </summary>
	public GameObject  _Pickup_Stops, _Drop_Stops;
	/// <summary>
	/// It is set to 0 and nothing here changes it, so only the first pickup child is activated.
	/// </summary>
	private int _Station_Pickup_Flag;
	private int _Station_Drop_Flag;
	public int pointNumber;
	
    public GameObject _Pause_Screen,Loading;
    public DigitalTimer StopTime;
    public PointActivator pointActivatorObject;

    /// <summary>
    /// The child at index Auto is the player's vehicle, and children 3, 4 and 5 supply the spawn
    /// positions and rotations.
    /// </summary>
    public GameObject _Limos;
    int location;


    public GameObject[] level1Materials;
    public GameObject[] personMaterials;
    public GameObject[] tractors;

    public GameObject hideDescDiag;

	void Awake()
	{
        _Station_Pickup_Flag = 0;
        // The level scripts count levels from 0, the episode selection from 1; none chosen plays level 0.
        PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("CurrentEpisode", 1) - 1);
        Fader.Instance.FadeIn(0.01f);
        Fader.Instance.FadeOut(5.5f);
        Global.Instance.isStopCheckingDistance = false;						
	}

// Use this for initialization
void Start () {
        GameObject.Find("Total Earning Text").GetComponent<Text>().text = PlayerPrefs.GetInt("TotalEarning").ToString();
        Debug.Log("current episode" + PlayerPrefs.GetInt("CurrentEpisode"));
        // Any episode other than 1 sets up the vehicle at once, while episode 1 shows the tractor
        // instead and leaves the vehicle setup to enableTractor.
        if (PlayerPrefs.GetInt("CurrentEpisode") != 1)
        {
            _Limos.transform.GetChild(PlayerPrefs.GetInt("Auto")).gameObject.SetActive(true);

            PlayerPrefs.SetFloat("race", 0);

            StopTime = FindObjectOfType(typeof(DigitalTimer)) as DigitalTimer;
            PlayerPrefs.SetString("GameOver", string.Empty);


            _Pickup_Stops.transform.GetChild(_Station_Pickup_Flag).gameObject.SetActive(true);
		    FindObjectOfType<LookTar>()._Tar = _Pickup_Stops.transform.GetChild(_Station_Pickup_Flag).transform;

		    // The int overload of Random.Range excludes its upper bound, so location is 3, 4 or 5;
		    // for example, 4 copies child 4's position and rotation onto the vehicle.
		    location = Random.Range(3, 6);
		    _Limos.transform.GetChild(PlayerPrefs.GetInt("Auto")).transform.position = _Limos.transform.GetChild(location).transform.position;
		    _Limos.transform.GetChild(PlayerPrefs.GetInt("Auto")).transform.rotation = _Limos.transform.GetChild(location).transform.rotation;
        }

		if (PlayerPrefs.GetInt("CurrentEpisode") == 1)
        {
            tractors[PlayerPrefs.GetInt("Auto")].SetActive(true);
        }
        

    }
		
		/// <summary>
		/// Moves episode 1 from the tractor to the vehicle. It turns on every level1Materials
		/// object, turns off every personMaterials object, repeats Start's vehicle setup and hides
		/// the tractor that has the same Auto index.
		/// </summary>
		public void enableTractor()
		{
        for(int i=0;i<level1Materials.Length;i++)
        {
            level1Materials[i].SetActive(true);
        }


        for(int i=0;i<personMaterials.Length;i++)
        {
            personMaterials[i].SetActive(false);
        }
        _Limos.transform.GetChild(PlayerPrefs.GetInt("Auto")).gameObject.SetActive(true);

        PlayerPrefs.SetFloat("race", 0);

        StopTime = FindObjectOfType(typeof(DigitalTimer)) as DigitalTimer;
        PlayerPrefs.SetString("GameOver", string.Empty);


        _Pickup_Stops.transform.GetChild(_Station_Pickup_Flag).gameObject.SetActive(true);
        FindObjectOfType<LookTar>()._Tar = _Pickup_Stops.transform.GetChild(_Station_Pickup_Flag).transform;
        tractors[PlayerPrefs.GetInt("Auto")].SetActive(false);
        location = Random.Range(3, 6);
        _Limos.transform.GetChild(PlayerPrefs.GetInt("Auto")).transform.position = _Limos.transform.GetChild(location).transform.position;
        _Limos.transform.GetChild(PlayerPrefs.GetInt("Auto")).transform.rotation = _Limos.transform.GetChild(location).transform.rotation;

        // GameObject.Find only finds active objects, so trackerPos must still be active here.
        GameObject.Find("trackerPos").SetActive(false);
        StartCoroutine(fadeEffect());
		}

	IEnumerator fadeEffect()
	{
		Fader.Instance.FadeIn(0.1f);
		yield return new WaitForSeconds(0.2f);
		Fader.Instance.FadeOut(4.5f);
	}

    public void hideDesc()
    {
        hideDescDiag.SetActive(false);
    }
	
 public void Set_Drop_Stop()
   {
		// Reaching past the last drop stop completes the episode.
		if (pointNumber >= _Drop_Stops.transform.childCount)
		{
			PlayerPrefs.SetString("GameOver", "MissionCompleted");
			SceneManager.LoadScene("GameOver");
			return;
		}
		// For example, with three drop stops, pointNumber 1 shows child 1, and a pointNumber of 3
		// takes the early return above instead.
		_Station_Drop_Flag = pointNumber;
		_Drop_Stops.transform.GetChild(_Station_Drop_Flag).gameObject.SetActive(true);
		FindObjectOfType<LookTar>()._Tar = _Drop_Stops.transform.GetChild(_Station_Drop_Flag).transform;
 	}
    
    /// <summary>
    /// A timeScale of 0 freezes physics and scaled time until _Continue, _Restart or _Menu sets it
    /// back to 1.
    /// </summary>
    public void _Pause()
    {
        Time.timeScale = 0;
        _Pause_Screen.SetActive(true);
        if(PlayerPrefs.GetInt("CurrentEpisode") == 1)
        {
            // A zero scale hides the joysticks but keeps them active, so GameObject.Find in
            // _Continue can still reach them.
            GameObject.Find("MobileJoystick (1)").transform.localScale = new Vector3(0, 0, 0);
            GameObject.Find("MobileJoystick").transform.localScale = new Vector3(0, 0, 0);
        }
        AdInitializer.ShowBackToMainMenuScreenAdd();
    }

    public void _Continue()
    {
        Time.timeScale = 1;
        _Pause_Screen.SetActive(false);
        if (PlayerPrefs.GetInt("CurrentEpisode") == 1)
        {
            GameObject.Find("MobileJoystick (1)").transform.localScale = new Vector3(1, 1, 1);
            GameObject.Find("MobileJoystick").transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public void _Restart()
    {
        // timeScale carries over across scene loads, so a paused value would freeze the next
        // scene.
        Time.timeScale = 1;
        Loading.SetActive(true);
        SceneManager.LoadScene("temp");
        AdInitializer.ShowBackToMainMenuScreenAdd();
    }

    public void _Menu()
    {
        Time.timeScale = 1;
        Loading.SetActive(true);
        SceneManager.LoadScene("Menu");
        AdInitializer.ShowBackToMainMenuScreenAdd();
    }

    IEnumerator Load_Menu()
    {
        AsyncOperation asyn = SceneManager.LoadSceneAsync("Menu");
        yield return asyn;
        
    }
    IEnumerator Load_Restart()
    {
        AsyncOperation asyn = SceneManager.LoadSceneAsync("Episode1");
        yield return asyn;
    }
}

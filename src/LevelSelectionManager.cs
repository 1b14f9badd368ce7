/*
 * Runs the episode selection screen. It makes the first N episode buttons clickable, where N is
 * the saved UnlockedEpisodes count, raised to 1 when unset. Clicking an episode stores its number
 * as CurrentEpisode and loads the scene with the given name. Back returns to Garage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionManager : MonoBehaviour 
{
	public GameObject _Loading;
	public GameObject _Episode_Container;
	// Use this for initialization
	void Start () 
	{
		// A stored 0 means the value was never set, so at least the first episode is always
		// unlocked.
		if(PlayerPrefs.GetInt("UnlockedEpisodes") == 0)
		{
			PlayerPrefs.SetInt ("UnlockedEpisodes", 1);
		}
		Set_Episodes_Interactable ();

		AdInitializer.ShowAdmobIntestetial();
	}

	public void Set_Episodes_Interactable ()
	{
		// Only turns buttons on. The container needs at least UnlockedEpisodes children, or
		// GetChild fails.
		for (int i = 0; i < PlayerPrefs.GetInt ("UnlockedEpisodes"); i++) 
		{
			_Episode_Container.transform.GetChild (i).GetComponent<Button> ().interactable = true;
		}
	}


	public void Back()
	{
		_Loading.SetActive (true);
		SceneManager.LoadScene ("Garage");

	}

	public void Load_Episode_Clicked (string Episode_Name)
	{	
			_Loading.SetActive (true);
			// Uses a substring match where the last hit wins: "Episode12" matches 1, 2 and 12 and
			// stores 12. i starts at 1, so 0 is never stored, and runs to the last button's number.
			for (int i = 1; i <= _Episode_Container.transform.childCount; i++) 
			{
				if(Episode_Name.Contains(i.ToString()))
				{
					PlayerPrefs.SetInt ("CurrentEpisode", i);
					Debug.Log ("current episode" + PlayerPrefs.GetInt("CurrentEpisode"));
				}		
			}		
		// Loads by the passed name, so the string must match a scene in the build.
		SceneManager.LoadScene (Episode_Name);


	}
	IEnumerator Load_Episode()
	{
		AsyncOperation asyn = SceneManager.LoadSceneAsync ("Episode1");
		yield return asyn;
	}

	IEnumerator Load_Garage()
	{
		AsyncOperation asyn = SceneManager.LoadSceneAsync ("Garage");
		yield return asyn;
	}

	/// <summary>
	/// These load fixed scenes through the older Application.LoadLevel call, without showing the
	/// loading panel or setting CurrentEpisode.
	/// </summary>
	public void episode2()
	{
		Application.LoadLevel ("Episode2");
	}
	public void episode3()
	{
		Application.LoadLevel ("Episode3");
	}
	public void episode4()
	{
		Application.LoadLevel ("Episode4");
	}
	public void episode5()
	{
		Application.LoadLevel ("Episode5");
	}
	public void episode6()
	{
		Application.LoadLevel ("Episode6");
	}
}

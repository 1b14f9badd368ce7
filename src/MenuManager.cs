/*
 * Handles the main menu buttons. Start shows a banner ad, Play shows the loading overlay and loads
 * the Garage scene, and the other buttons quit or open external store and social pages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class MenuManager : MonoBehaviour 
{
   
	public GameObject _Loading;
	
	
	// Use this for initialization
	void Start () 
	{
        AdInitializer.ShowBannerView();

    }


	public void Play_Button()
	{
        _Loading.SetActive(true);
        SceneManager.LoadScene("Garage");
    }
	
	IEnumerator Load_Garage()
    {
        AsyncOperation asyn = SceneManager.LoadSceneAsync("Garage");
        yield return asyn;
    }

	public void exitBtn()
	{
		// Application.Quit does nothing in the editor.
		Application.Quit();
	}
	
	public void More_Games_Button()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=");
	}
	
	public void Facebook_Like_Button()
	{
		Application.OpenURL("https://www.facebook.com/");
	}
	

	public void twitterbtn()
	{
		Application.OpenURL("https://twitter.com/");
	}

	public void rateus() 
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=");
	}

	public void googleplus()
	{
		Application.OpenURL("https://plus.google.com/u/0/");
	}

	

}

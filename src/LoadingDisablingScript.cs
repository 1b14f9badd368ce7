/*
 * Freezes time on awake and shows a loading overlay until a button press restores time and hides
 * both.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LoadingDisablingScript : MonoBehaviour
{
	public GameObject LoadingObjects;
	public GameObject Button;
	void Awake()
	{
		LoadingObjects.SetActive (true);
		Time.timeScale = 0;
	}
	void Start ()
	{
		
	}

	public void ButtonPressed()
	{
		Time.timeScale = 1;
		LoadingObjects.SetActive (false);
		Button.SetActive (false);
	}

}

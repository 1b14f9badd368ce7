using UnityEngine;


public class AdsTestSceneHandler : MonoBehaviour
{
	// Use this for initialization
	void Start(){
	}
	
	/// <summary>
	/// This goes through the loading scene, not straight to MainMenu.
	/// </summary>
	public void BackButtonPressed(){
		PELSALIAApplication.LoadLevel("MainMenu");
		

    }
	
	
	
	// Update is called once per frame
	void Update(){
		
	}
}

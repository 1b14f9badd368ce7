/*
 * Applies this scene's banner setting 2 seconds after the scene starts. On Escape it requests a
 * random interstitial and loads BackSceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlaySceneBackHandler : MonoBehaviour {
	public bool ShowBannerInThisScene = false;
	// Use this for initialization


    public string BackSceneName = "LevelSelection";

	void Start () {

        Invoke("ShowingBannerStatus", 2.0f);


	}

    void ShowingBannerStatus() {
        if (ShowBannerInThisScene)
        {
            AdInitializer.ShowBannerView();
        }
        else
        {
            AdInitializer.HideBannerView();
        }
    }
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
               Debug.Log("GamePlay Back");
                // Only starts the request; an AdMob interstitial shows on its own once it loads.
                AdInitializer.ShowRandomIntertetial();
                
               
               Application.LoadLevel(BackSceneName);
               Debug.Log("GamePlay Back 2");
                
         }
	}
}

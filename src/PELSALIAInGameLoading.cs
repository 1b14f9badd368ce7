using UnityEngine;

public class PELSALIAInGameLoading : MonoBehaviour {

	// Use this for initialization
	void Start () {
      
           // This reads the name stored by PELSALIAApplication.LoadLevel. An empty value means no
           // scene name is available.
           Application.LoadLevel(PlayerPrefs.GetString("PELSALIASceneToLoadName"));

       
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

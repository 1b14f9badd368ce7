using UnityEngine;

public class PELSALIAStartLoading : MonoBehaviour {

    public string SceneToLoad = "MainMenu";
    public float AnimationTime = 1;
	// Use this for initialization
	void Start () {
        // The extra 0.2 s lets the splash animation finish before the scene changes.
        Invoke("StartLoading", AnimationTime + 0.2f);
	}

    void StartLoading(){
        Application.LoadLevel(SceneToLoad);
     }
	
	// Update is called once per frame
	void Update () {
        
	}
}

/*
 * Ends the run as crashed when an object tagged Underside enters this trigger, and loads the
 * GameOver scene.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
public class LimitOut : MonoBehaviour 
{
	void OnTriggerEnter (Collider col)
	{
		if(col.GetComponent<Collider>().tag == "Underside")
		{
			PlayerPrefs.SetString("GameOver","Crashed");
             SceneManager.LoadSceneAsync("GameOver");
  
		}
	}
}

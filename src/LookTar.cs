using UnityEngine;

public class LookTar : MonoBehaviour {
	public Transform _Tar;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// GameManager switches _Tar between the pickup and drop stops.
		transform.LookAt(_Tar);
	
	}
}

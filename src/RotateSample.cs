using UnityEngine; 

public class RotateSample : MonoBehaviour {
	
	//use iTween's RotateBy() to bounce this cube a quarter turn on its x axis.
	void Start(){
		// RotateBy amounts are in full turns, so 0.25 is 90 degrees.
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}

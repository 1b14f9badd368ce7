using UnityEngine; 

public class MoveSample : MonoBehaviour {
	
	//use iTween's MoveBy() to bounce this cube back and forth by 2 on the x axis.
	void Start(){
		// Ping-pong loops forever, so the cube keeps bouncing with no stop call here.
		iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
	}
}

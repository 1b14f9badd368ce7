/*
 * Orbits the camera around the child of _Limos picked by the saved "Auto" index.
 */
using UnityEngine;

public class CamRotate : MonoBehaviour
{
   public GameObject _Limos;
    private Transform Target;
    void Start ()
    {
        Target = _Limos.transform.GetChild(PlayerPrefs.GetInt("Auto")).transform;
    }



    // Update is called once per frame
    void Update () {
        this.transform.LookAt(Target);
        // Sliding along local right after aiming each frame sweeps the camera around the target at
        // one unit per second.
        this.transform.Translate(Vector3.right * Time.deltaTime);
	}
}

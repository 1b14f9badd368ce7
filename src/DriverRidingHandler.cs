/*
 * Shows riding buttons while this object's trigger overlaps a tagged riding point and hides them
 * on exit. The ridingPoint tag drives the treasure button and the ridingPointTractor tag drives
 * the plain one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DriverRidingHandler : MonoBehaviour
{
    public Button Ridingbutton;
    public Button UnRidingbutton;

    public Button RidingbuttonThreasure;
    public Button UnRidingbuttonThreasure;
    int LevelNumber;
    void Start()
    {
        LevelNumber = PlayerPrefs.GetInt("LevelNo", 0);
    }
    private void OnTriggerEnter(Collider other)
    {


        // Each tag is checked on its own, so a collider toggles only the button for its tag.
        if (other.gameObject.CompareTag("ridingPoint") )
        {
            RidingbuttonThreasure.gameObject.SetActive(true);
        }
        if (other.gameObject.CompareTag("ridingPointTractor"))
        {
            Ridingbutton.gameObject.SetActive(true);
        }
       
    }
    /// <summary>
    /// Exit mirrors enter, and the unriding buttons are left unchanged here.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {

        if (other.gameObject.CompareTag("ridingPoint"))
        {
            RidingbuttonThreasure.gameObject.SetActive(false);
        }



        if (other.gameObject.CompareTag("ridingPointTractor"))
        {
            Ridingbutton.gameObject.SetActive(false);
        }
    }
}

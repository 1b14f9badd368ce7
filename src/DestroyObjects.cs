/*
 * Sets a scene's starting visibility: objects_to_destroy are shown and Showable are hidden. On
 * level 0, the two sets swap after four seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestroyObjects : MonoBehaviour
{
    public GameObject[] objects_to_destroy;
    public GameObject[] Showable;
    public GameObject TrukOffable;
    private void Start()
    {
        TrukOffable.SetActive(false);
        // Applies the default state first so both branches start from it. On level 0 it holds
        // until the delayed swap.
        otherlevels();
        if (PlayerPrefs.GetInt("LevelNo",0) == 0)
        {
            print("ineteert");
            Invoke("destroy_hide", 4);
        }
        else
        {
            Invoke("otherlevels", 0);
        }
    }
    /// <summary>
    /// Deactivates rather than destroys the objects, so otherlevels can turn them back on.
    /// </summary>
    void destroy_hide()
    { 
        for (int i = 0; i < objects_to_destroy.Length; i++)
        {
            objects_to_destroy[i].SetActive(false);
        }
        for (int i = 0; i < Showable.Length; i++)
        {
            Showable[i].SetActive(true);
        }
    }
    void otherlevels()
    {
        for (int i = 0; i < objects_to_destroy.Length; i++)
        {
            objects_to_destroy[i].SetActive(true);
        }
        for (int i = 0; i < Showable.Length; i++)
        {
            Showable[i].SetActive(false);
        }
    }
}

/*
 * Button press and release handlers store the current control state as PlayerPrefs floats. Press
 * handlers write a nonzero value and release handlers write zero, so code reading these keys sees
 * what is held.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControlSetting : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Race_D()
    {
        PlayerPrefs.SetFloat("race", 1);
    }

    /// <summary>
    /// Race and reverse share the race key, so releasing either button clears the value set by
    /// both.
    /// </summary>
    public void Race_U()
    {
        PlayerPrefs.SetFloat("race", 0);
    }

    public void Reverse_D()
    {
        PlayerPrefs.SetFloat("race", -1);
    }

    public void Reverse_U()
    {
        PlayerPrefs.SetFloat("race", 0);
    }

    public void LeftUp()
    {
        PlayerPrefs.SetFloat("move", 0);
    }

    public void LeftDown()
    {
        PlayerPrefs.SetFloat("move", -1);
    }

    public void RightUp()
    {
        PlayerPrefs.SetFloat("move", 0);
    }

    public void RightDown()
    {
        PlayerPrefs.SetFloat("move", 1);
    }

    public void HB_D()
    {
        PlayerPrefs.SetFloat("brake", 1);
    }
   
    public void HB_U()
    {
        PlayerPrefs.SetFloat("brake", 0);
    }
    /// <summary>
    /// Only ever sets cam to 1; nothing here resets it.
    /// </summary>
    public void cam()
    {
        PlayerPrefs.SetFloat("cam", 1);
    }

}

/*
 * Resets the image fill to zero on each enable, then grows it so it fills over time seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CircularProgressBar : MonoBehaviour 
{
    public Image circularSilder;
    public float time;
    private void OnEnable()
    {
        circularSilder.fillAmount = 0;
    }
    void Update()
    {
        circularSilder.fillAmount += Time.deltaTime / time;
    }
}

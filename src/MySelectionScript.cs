/*
 * Works as a vehicle selector that shows the children of Container one at a time, with index as
 * the shown child, starting at 0. Next saves index as Auto, which GameManager uses to pick the
 * vehicle and the tractor, and then loads episode selection. Buy_Or_NotBough shows the saved price
 * of the shown child and enables the next button only when that child is owned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class MySelectionScript : MonoBehaviour
{

    public Text AutoPrice;
    int index;
    public GameObject Container;
    public Button _Next;

    public GameObject _Buy;

    void Start()
    {
        // Stores the starting index, 0.
        PlayerPrefs.SetInt("Select", index);
    }

    public void NextButton()
    {

        // These bounds keep index between 0 and childCount - 1; with 4 children, pressing at index
        // 3 does nothing.
        if (index < Container.transform.childCount - 1)
        {
            if (index > -1)
            {
                Container.transform.GetChild(index).gameObject.SetActive(false);
            }
            index += 1;
            Container.transform.GetChild(index).gameObject.SetActive(true);
        }
    }

    public void PreviousButton()
    {
        Debug.Log("test");

        if (index >= 1)
        {
            if (index < Container.transform.childCount)
            {
                Container.transform.GetChild(index).gameObject.SetActive(false);
            }
            index -= 1;
            Container.transform.GetChild(index).gameObject.SetActive(true);
        }
    }

    public void Next()
    {
        PlayerPrefs.SetInt("Auto", index);

        StartCoroutine("Load_Next");
    }

    IEnumerator Load_Next()
    {
        AsyncOperation asyn = SceneManager.LoadSceneAsync("EpisodeSelection");
        yield return asyn;
    }

    public void Buy_Or_NotBough()
    {
        AutoPrice.text = PlayerPrefs.GetInt("Cost" + Container.transform.GetChild(index).name.ToString()).ToString();
        

        // The ownership key is the child name followed by its index, e.g. "Car2". _Next is on
        // only for an owned vehicle.
        if (PlayerPrefs.GetInt(Container.transform.GetChild(index).name.ToString() + index.ToString()) == 1)
        {
            _Next.interactable = true;

        }
        else
        {
            _Next.interactable = false;
        }
    }
}

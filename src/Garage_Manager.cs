/*
 * Runs the garage screen, which shows the children of a container one at a time, shows each one's
 * stored price and buys it from the saved earnings total. All of its state lives in PlayerPrefs.
 * "TotalEarning" holds the money, "Cost" plus a child's name holds that child's price, and the
 * child's name plus its index is a bought flag. N and P move the shown index and refresh the
 * buttons through Bought_Or_Not_Check. Next saves the index as "Auto" before loading the episode
 * selection scene.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Garage_Manager : MonoBehaviour
{
	public GameObject cameraclose;
	public GameObject _Loading;

	/// <summary>
	/// Position of the shown child in _Container. It starts at 0, and N and P keep it within 0 to
	/// childCount-1.
	/// </summary>
	int index;

	public GameObject _Buy;
	public GameObject _Next;

	public Text _TotalEarning;
	public Text _Curent_Auto_Price;

	public GameObject _Container;
	public GameObject _Specs;

	public Material _BusBodyMat;
	public Material _Mat1,_Mat2,_Mat3;
	// Use this for initialization
	void Start () 
	{ PlayerPrefs.SetInt ("AutoMobile00", 1);
		// index is still 0 here, so each start resets "Auto" to the first child until Next stores
		// another.
		PlayerPrefs.SetInt ("Auto", index);

		_TotalEarning.text = PlayerPrefs.GetInt("TotalEarning").ToString();
		// One-time setup guarded by StartedFirstTime: it adds 3000 to each stored cost, so a cost
		// that was never set (read as 0) becomes 3000.
		if(PlayerPrefs.GetInt("StartedFirstTime") == 0)
		{
			PlayerPrefs.SetInt("StartedFirstTime", 1);

			// Starts at 1, so the first child's cost is left as it was.
			for (int i = 1; i < _Container.transform.childCount; i++) 
			{
				PlayerPrefs.SetInt ("Cost"+ _Container.transform.GetChild (i).name.ToString (),PlayerPrefs.GetInt("Cost"+ _Container.transform.GetChild (i).name.ToString ())+3000);
				Debug.Log(PlayerPrefs.GetInt ("Cost" + _Container.transform.GetChild (i).name.ToString ()));

			}
		}
		Bought_Or_Not_Check ();

		AdInitializer.ShowAdmobIntestetial();
	}

	public void WatchThis()
	{
		// Adds a fixed 500 to the saved earnings, then redraws the label and plays its "Blinko"
		// animation, which needs an Animation component on the label.
		PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt("TotalEarning")+500);
		_TotalEarning.text = PlayerPrefs.GetInt("TotalEarning").ToString();
		_TotalEarning.transform.GetComponent<Animation>().CrossFade("Blinko");
	}

	public void N()
	{
		// Moves only when a next child exists. With 4 children, index stops at 3.
		if(index < _Container.transform.childCount-1)
		{
		if(index > -1)
		_Container.transform.GetChild(index).gameObject.SetActive(false);
		index++;
		_Container.transform.GetChild(index).gameObject.SetActive(true);

		Bought_Or_Not_Check ();
		}
	}

	public void P()
	{
		// Moves back only while index is at least 1, so it stops at the first child.
		if(index >= 1)
		{
		if(index < _Container.transform.childCount)
		_Container.transform.GetChild (index).gameObject.SetActive (false);
		index--;
		_Container.transform.GetChild (index).gameObject.SetActive (true);
			
		Bought_Or_Not_Check ();
		}
	}

	public void Back()
	{
		// Shows the loading panel, then loads Menu synchronously.
		_Loading.SetActive (true);
		cameraclose.SetActive(false);
		SceneManager.LoadScene ("Menu");
	}

	IEnumerator Load_Back_Menu()
	{
		AsyncOperation asyn = SceneManager.LoadSceneAsync ("Menu");
		yield return asyn;
	}

	public void Next()
	{
		_Loading.SetActive (true);
		cameraclose.SetActive(false);
		// Saves the chosen index for later scenes before the coroutine starts the asynchronous
		// load.
		PlayerPrefs.SetInt ("Auto", index);
		StartCoroutine ("Load_Next");
	}

	IEnumerator Load_Next()
	{
		AsyncOperation asyn = SceneManager.LoadSceneAsync ("EpisodeSelection");
		yield return asyn;
	}

	public void Bought_Or_Not_Check ()
	{
		// The bought flag key is the child's name followed by its index. A child named "Bus" at
		// index 2 reads "Bus2".
		_Curent_Auto_Price.text = PlayerPrefs.GetInt ("Cost" +  _Container.transform.GetChild(index).name.ToString()).ToString ();
		if(PlayerPrefs.GetInt ( _Container.transform.GetChild(index).name.ToString()+index.ToString()) == 1)
		{
			_Next.GetComponent<Button> ().interactable = true;
			_Curent_Auto_Price.text = string.Empty;
			_Buy.SetActive(false);
		}else
		{
			_Next.GetComponent<Button> ().interactable = false;
			_Buy.SetActive(true);
		}
	}

	public void _Buy_Auto()
	{
		// Buys only when the earnings cover the price, otherwise it does nothing. It writes the
		// same flag key that Bought_Or_Not_Check reads.
		if(PlayerPrefs.GetInt("TotalEarning") >= PlayerPrefs.GetInt ("Cost" + _Container.transform.GetChild(index).name.ToString()))
		{
			PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt("TotalEarning") - PlayerPrefs.GetInt ("Cost" + _Container.transform.GetChild(index).name.ToString()));
			_TotalEarning.text = PlayerPrefs.GetInt ("TotalEarning").ToString();
			PlayerPrefs.SetInt (_Container.transform.GetChild (index).name.ToString () + index.ToString (), 1);
			_Curent_Auto_Price.text = string.Empty;
			_Buy.SetActive (false);
			_Next.GetComponent<Button> ().interactable = true;

		}
	}

}

/*
 * Swaps a level's fixed piece for its movable counterpart and rocks that piece back and forth
 * about its local x axis. The level number, read from the PlayerPrefs key "LevelNo", picks one
 * slot in the parallel On, Off and FirstOffObjects arrays: level 1 uses slot 0, 9 uses 1, 3 uses
 * 2, 8 uses 3 and 4 uses 4. animateButton shows the On object and swaps the joint buttons, and
 * UNanimateButton reverses that. LateUpdate rocks the On object while IsRotating is set by the
 * three button handlers.
 */
using UnityEngine;

public class OnOffManager : MonoBehaviour
{
	/// <summary>
	/// These are indexed by the level slot, so each array needs at least five entries for level 4
	/// to work.
	/// </summary>
	public GameObject[] On, Off,FirstOffObjects;
	/// <summary>
	/// Hidden by animateButton and shown again by UNanimateButton.
	/// </summary>
	public GameObject JointPointPartical;
	public GameObject AnimateButton,UnAnimateButton;
	public GameObject jointButton, UnjointButton;
	/// <summary>
	/// Gates the rocking in LateUpdate. The phase flags keep their values while this is false, so
	/// rocking resumes in the same direction.
	/// </summary>
	bool IsRotating;
	/// <summary>
	/// IsUp and isChecking form a two-phase rocking state; it starts in the forward phase.
	/// </summary>
	bool IsUp = false;
	/// <summary>
	/// Only the first animateButton call after Start hides the FirstOffObjects entry and moves the
	/// active map marker. Later calls hide the Off entry instead.
	/// </summary>
	bool IsFirstTime = true;

	/// <summary>
	/// Degrees per second passed to Transform.Rotate. At the default of 0.01, one frame at 60 fps
	/// turns the piece by about 0.00017 degrees.
	/// </summary>
	public float rotationSpeed = 0.01f;
	bool IsUpRotating;

	bool isChecking = true;
	/// <summary>
	/// Read once in Start and used only by LateUpdate. The button handlers re-read PlayerPrefs into
	/// a local of the same name.
	/// </summary>
	int levelno;

	void Start()
	{
				// Rotation is scaled by Time.deltaTime, which stays zero while timeScale is zero,
				// so this keeps the rocking from freezing if time was paused before this object
				// started.
				Time.timeScale = 1 ;
				isChecking = true;
				IsFirstTime = true;
				levelno = PlayerPrefs.GetInt("LevelNo",0) ;
	}
	void LateUpdate()
	{
		if(IsRotating)
		{
			// Each case rocks a different On slot with the same two-phase logic; only the upper
			// threshold differs.
			switch (levelno)
			{
				case 1:
					if(isChecking)
					{
						On[0].transform.Rotate(rotationSpeed * Time.deltaTime, 0, 0);
						// localRotation.x is a quaternion component, not an angle. For a pure x
						// rotation it equals sin(angle/2), so 0.085 is about 9.75 degrees.
						if(On[0].transform.localRotation.x > 0.085f || isChecking == false)
						{isChecking = false; IsUp = true;}
					}
					// The backward phase takes over in the frame the forward phase ends.
					if(IsUp == true)
				{
						On[0].transform.Rotate(-rotationSpeed * Time.deltaTime, 0, 0);
						// For a pure x rotation, -0.018 is about -2.06 degrees. Crossing it
						// restarts the forward phase.
						if(On[0].transform.localRotation.x <	-0.018f || IsUp == false)
						{IsUp = false; isChecking = true;}
				}
						break;
								


				case 9:
					if(isChecking)
					{
						On[1].transform.Rotate(rotationSpeed * Time.deltaTime, 0, 0);
						// Level 9 turns back sooner, at about 7.57 degrees.
						if(On[1].transform.localRotation.x > 0.066 || isChecking == false)
						{isChecking = false; IsUp = true;}
					}
					if(IsUp == true)
					{
						On[1].transform.Rotate(-rotationSpeed * Time.deltaTime, 0, 0);
						if(On[1].transform.localRotation.x <	-0.018f || IsUp == false)
						{IsUp = false; isChecking = true;}
					}
					break;


				case 3:
					if(isChecking)
					{
						On[2].transform.Rotate(rotationSpeed * Time.deltaTime, 0, 0);
						// Levels 3, 4 and 8 share 0.077, which is about 8.83 degrees.
						if(On[2].transform.localRotation.x > 0.077f || isChecking == false)
						{isChecking = false; IsUp = true;}
					}
					if(IsUp == true)
					{
						On[2].transform.Rotate(-rotationSpeed * Time.deltaTime, 0, 0);
						if(On[2].transform.localRotation.x <	-0.018f || IsUp == false)
						{IsUp = false; isChecking = true;}
					}
					break;

				case 4:
					if(isChecking)
					{
						On[4].transform.Rotate(rotationSpeed * Time.deltaTime, 0, 0);
						if(On[4].transform.localRotation.x > 0.077f || isChecking == false)
						{isChecking = false; IsUp = true;}
					}
					if(IsUp == true)
					{
						On[4].transform.Rotate(-rotationSpeed * Time.deltaTime, 0, 0);
						if(On[4].transform.localRotation.x <	-0.018f || IsUp == false)
						{IsUp = false; isChecking = true;}
					}
					break;
				case 8:
					if(isChecking)
					{
						On[3].transform.Rotate(rotationSpeed * Time.deltaTime, 0, 0);
						if(On[3].transform.localRotation.x > 0.077f || isChecking == false)
						{isChecking = false; IsUp = true;}
					}
					if(IsUp == true)
					{
						On[3].transform.Rotate(-rotationSpeed * Time.deltaTime, 0, 0);
						if(On[3].transform.localRotation.x <	-0.018f || IsUp == false)
						{IsUp = false; isChecking = true;}
					}
					break;		
			}
		}
	}

	public void animateButton()
	{		
		// Because the key is read again here, a LevelNo written after Start still picks the case.
		int levelno = PlayerPrefs.GetInt("LevelNo",0) ;
		switch(levelno)
		{
			case 9:
				if(IsFirstTime == true)
		{
				// On the first activation, the active marker passes from the object named
				// mapmarker to the one tagged endpoint.
				GameObject.Find("mapmarker").GetComponent<MapMarker>().isActive = false;
				GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive = true;
			FirstOffObjects[1].SetActive(false);
			On[1].SetActive(true);
			IsFirstTime = false;
		}
		else
		{
			On[1].SetActive(true);
			Off[1].SetActive(false);
		}
				// Every matched case ends in the same button state: unjoint and animate shown,
				// joint hidden.
				UnjointButton.SetActive(true);
			AnimateButton.SetActive(true);
				jointButton.SetActive(false);
				break;


			case 8:

				if(IsFirstTime == true)
				{
					GameObject.Find("mapmarker").GetComponent<MapMarker>().isActive = false;
					GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive = true;
					On[3].SetActive(true);
					FirstOffObjects[3].SetActive(false);
					IsFirstTime = false;
				}
				else
				{
					On[3].SetActive(true);
					Off[3].SetActive(false);
				}

				UnjointButton.SetActive(true);
				AnimateButton.SetActive(true);
				jointButton.SetActive(false);
				break;


			case 1:			
				if(IsFirstTime == true)
				{
					GameObject.Find("mapmarker").GetComponent<MapMarker>().isActive = false;
					GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive = true;
					On[0].SetActive(true);
					FirstOffObjects[0].SetActive(false);
					IsFirstTime = false;
				}
				else
				{
					On[0].SetActive(true);
					// Levels 1, 3 and 4 also disable the Off object's collider and park it under
					// OnableOBjects before hiding it. Levels 8 and 9 only hide it.
					Off[0].transform.GetComponent<BoxCollider>().enabled = false;
					Off[0].transform.parent = GameObject.Find("OnableOBjects").transform;
					Off[0].SetActive(false);
				}
				UnjointButton.SetActive(true);
				AnimateButton.SetActive(true);
				jointButton.SetActive(false);
				break;


			case 3:	
			
				if(IsFirstTime == true)
				{
					GameObject.Find("mapmarker").GetComponent<MapMarker>().isActive = false;
					GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive = true;
					On[2].SetActive(true);
					FirstOffObjects[2].SetActive(false);
					IsFirstTime = false;
				}
				else
				{
					On[2].SetActive(true);
					Off[2].transform.GetComponent<BoxCollider>().enabled = false;
					Off[2].transform.parent = GameObject.Find("OnableOBjects").transform;
					Off[2].SetActive(false);
				}
				UnjointButton.SetActive(true);
				AnimateButton.SetActive(true);
				jointButton.SetActive(false);
				break;


			case 4:	

				if(IsFirstTime == true)
				{
					GameObject.Find("mapmarker").GetComponent<MapMarker>().isActive = false;
					GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive = true;
					On[4].SetActive(true);
					FirstOffObjects[4].SetActive(false);
					IsFirstTime = false;
				}
				else
				{
					On[4].SetActive(true);
					Off[4].transform.GetComponent<BoxCollider>().enabled = false;
					Off[4].transform.parent = GameObject.Find("OnableOBjects").transform;
					Off[4].SetActive(false);
				}
				UnjointButton.SetActive(true);
				AnimateButton.SetActive(true);
				jointButton.SetActive(false);
				break;

		}
		// Runs for every level, including levels that no case matches.
		JointPointPartical.SetActive(false);
	}


	public void UNanimateButton()
	{
		int levelno = PlayerPrefs.GetInt("LevelNo",0) ;

		switch(levelno)
		{
			case 1:


				// Undoes animateButton: the Off piece is detached to the scene root and its
				// collider is re-enabled.
				Off[0].SetActive(true);
				Off[0].transform.parent = null;
				Off[0].transform.GetComponent<BoxCollider>().enabled = true;
				On[0].SetActive(false);

				// AnimateButton stays visible here; only the joint pair is swapped.
				UnjointButton.SetActive(false);
				jointButton.SetActive(true);
				break;

			case 3:

				Off[2].SetActive(true);
				Off[2].transform.parent = null;
				Off[2].transform.GetComponent<BoxCollider>().enabled = true;
				On[2].SetActive(false);
				
				UnjointButton.SetActive(false);
				jointButton.SetActive(true);
				break;

			case 4:

				Off[4].SetActive(true);
				Off[4].transform.parent = null;
				Off[4].transform.GetComponent<BoxCollider>().enabled = true;
				On[4].SetActive(false);

				UnjointButton.SetActive(false);
				jointButton.SetActive(true);
				break;


			case 8:

				Off[3].SetActive(true);
				Off[3].transform.parent = null;
				Off[3].transform.GetComponent<BoxCollider>().enabled = true;
				On[3].SetActive(false);

				UnjointButton.SetActive(false);
				jointButton.SetActive(true);
				break;

			case 9:

			Off[1].SetActive(true);
			Off[1].transform.parent = null;
			Off[1].transform.GetComponent<BoxCollider>().enabled = true;
			On[1].SetActive(false);

			UnjointButton.SetActive(false);
			jointButton.SetActive(true);
			break;
		
		}

		// Shown even when no case matches the level.
		JointPointPartical.SetActive(true);

	}
	
	/// <summary>
	/// AnimationButtonDown and AnimationButtonUp give press-and-hold rocking, while
	/// AnimateButtonFunction flips the same flag for a tap toggle. Mixing them flips whatever state
	/// the other left.
	/// </summary>
	public void AnimationButtonUp()
	{
				IsRotating = false;
	}

	public void AnimationButtonDown()
	{
				IsRotating = true;
	}

	public void AnimateButtonFunction()
	{
			IsRotating = !IsRotating;
	}



}

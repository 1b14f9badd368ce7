/*
 * Marks a route point as reached when an object tagged Player enters its trigger. It then shows
 * the next point, raises GameManager.pointNumber and asks for the next drop stop. Points named 1
 * to 18 hide themselves afterwards. In episodes 1 to 3, points 4, 8 and 12 move the enabled field
 * collider from field1 to field2 to field3 and then to none, and destroy every object tagged
 * marks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PointActivator : MonoBehaviour {

    public GameObject activateNextPoint;
    public GameManager gameManagerObjects;
    private int counter;
    private int temp;
    // Use this for initialization
    void Start () {
        // The next point stays hidden until this one is reached, so the points appear one at a
        // time.
        activateNextPoint.SetActive(false);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void disableAllMarks()
    {
        GameObject[] objs = GameObject.FindGameObjectsWithTag("marks");

        foreach (GameObject item in objs)
        {
            // Destroy removes each object at the end of the frame.
            Destroy(item);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.GetComponent<Collider>().tag == "Player")
        {
            activateNextPoint.SetActive(true);
            // The increment has to come before Set_Drop_Stop, which reads pointNumber as the drop
            // stop index; starting from 0, the first point reached shows drop stop 1.
            gameManagerObjects.pointNumber++;
            gameManagerObjects.Set_Drop_Stop();
        }

        if (col.GetComponent<Collider>().tag == "Player")
        {
            if(transform.name == "1" || transform.name == "2" || transform.name == "3" ||
                transform.name == "4" || transform.name == "5" || transform.name == "6" ||
                transform.name == "7" || transform.name == "8" || transform.name == "9" ||
                 transform.name == "10" || transform.name == "11" || transform.name == "12" ||
                  transform.name == "13" || transform.name == "14" || transform.name == "15" ||
                  transform.name == "16" || transform.name == "17" || transform.name == "18")
            {
                Debug.Log("inside  value");
          
           // The rest of this call still runs after the object is deactivated.
           this.gameObject.SetActive(false);

                if(PlayerPrefs.GetInt("CurrentEpisode") == 1 || PlayerPrefs.GetInt("CurrentEpisode") == 2 || PlayerPrefs.GetInt("CurrentEpisode") == 3)
                {

                    if(transform.name == "4")
                    {
                        GameObject.Find("field1").GetComponent<BoxCollider>().enabled = false;
                        GameObject.Find("field2").GetComponent<BoxCollider>().enabled = true;
                        disableAllMarks();
                    }else if(transform.name == "8")
                    {
                        GameObject.Find("field2").GetComponent<BoxCollider>().enabled = false;
                        GameObject.Find("field3").GetComponent<BoxCollider>().enabled = true;
                        disableAllMarks();
                    }
                    else if(transform.name == "12")
                    {
                        GameObject.Find("field3").GetComponent<BoxCollider>().enabled = false;
                        disableAllMarks();
                    }

                }

            }
        }


    }
}

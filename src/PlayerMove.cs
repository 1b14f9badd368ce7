/*
 * Moves the player each frame. Vertical input, plus 1 once BoostRun has been called, drives
 * forward translation and the Walk or WalkBack animator values, and Horizontal input turns the
 * player. When the ground raycast misses, the player also sinks at DownAccel units per second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMove : MonoBehaviour 
{
    public float frwspeed = 17;
    public float bckspeed = 10;
    public float rotatespeed = 100;
    public Transform pausePanel;
    public int boost;
    bool isboost;
    float x;
    float frwd;
    float back;
    Animator anim;
public LayerMask ground;
    public float distanceToGrounded = 0.5f;
    public float DownAccel=1;
    // Use this for initialization
    void Start () 
    {
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(isboost)
        {
            boost = 1;
        } else if(!isboost)
        {
            boost = 0;
        }
        Exit();
        if (!Grounded())
        {
            transform.Translate(Vector3.down * DownAccel * Time.deltaTime);
        }
        // Movement runs before inputmanager, so each frame moves with the input read on the
        // previous frame.
        horemovement();

        inputmanager();
	}

    void inputmanager()
    {
        frwd = Input.GetAxis("Vertical") + boost;
        back = Input.GetAxis("Horizontal");
    }

    void horemovement()
    {
       
            // Values above 0.1 go to Walk, and values below 0.1, negatives included, go to
            // WalkBack; exactly 0.1 updates neither.
            if (frwd > 0.1)
            {
                anim.SetFloat("WalkBack", 0);
                anim.SetFloat("Walk", frwd);
            }
            else if (frwd < 0.1)
            {
                anim.SetFloat("Walk", 0);
                anim.SetFloat("WalkBack", frwd);
            }
        transform.Translate(Vector3.forward * Time.deltaTime * frwspeed * frwd);
        transform.Rotate(Vector3.up * Time.deltaTime * rotatespeed * back);
    }

    public bool Grounded()
    {
        Debug.DrawRay(transform.position, Vector3.down * 0.25f, Color.red);
        // The test uses distanceToGrounded and the ground mask, while the red debug ray is drawn
        // only 0.25 units long.
        return Physics.Raycast(transform.position, Vector3.down, distanceToGrounded, ground);
    }

    public void clickPause()
    {
        pausePanel.gameObject.SetActive(true);
    }

    public void Exit()
    {
        if (Input.GetKey(KeyCode.Escape) && x == 0)
        {
            x = 1;
        }
        else if (Input.GetKey(KeyCode.Escape) && x == 1)
        {
             Application.Quit();  
        }
    }
    public void BoostRun()
    {
        isboost = true;
    }

}

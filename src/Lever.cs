/*
 * Works as a lever the hero pulls with actionKey while inside its trigger. Pulling flips its
 * sprite, and after waitTime frames it sends LeverActivate with the new isActivated to
 * activatingObject, such as the Elevator.
 */
using UnityEngine;

public class Lever : MonoBehaviour {
    public KeyCode actionKey;

    public int waitTime;
    int time;


    public bool isToggleable;
    public bool isActivated = false;
    public bool isRunning;
    public GameObject activatingObject;

    bool canActivate = false;

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
        // While the countdown runs, key presses are ignored, so no second pull can start before
        // the message goes out.
        if (isRunning)
        {
            time--;
            if(time <= 0)
            {
                activatingObject.SendMessage("LeverActivate", isActivated);
                isRunning = false;
            }
        }

        else if(canActivate && Input.GetKeyDown(actionKey))
        {
            PullLever();
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.collider2D.tag == "Hero")
        {
            canActivate = true;
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.collider2D.tag == "Hero")
        {
            canActivate = false;
        }
    }

    void PullLever()
    {
        // A non-toggleable lever works once: after the first pull isActivated stays true and this
        // test fails.
        if (isToggleable || !isActivated)
        {
            isActivated = !isActivated;
            Vector3 temp = transform.localScale;
            temp.x *= -1;
            transform.localScale = temp;

            time = waitTime;
            isRunning = true;
        }
    }

}

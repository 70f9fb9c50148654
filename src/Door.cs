/*
 * Ends the level through a door. The hero must stand in its trigger, the key must have been
 * reported through KeyFound, and the hero's movement script must report a sword. Then pressing
 * actionKey activates the YouWinCanvas image through GameOverScript.Death.
 */
using UnityEngine;

public class Door : MonoBehaviour {
    public KeyCode actionKey;
    bool canActivate = false;
    bool hasKey = false;

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
        if (canActivate && Input.GetKeyDown(actionKey))
        {

            if (hasKey)
            {
                GameObject player = GameObject.FindWithTag("Hero");
                bool sword = player.GetComponent<movement>().hasSword;
                // With the key but no sword, the key press does nothing and logs nothing.
                if (sword)
                {
                    Debug.Log("level finished!");
                    GameObject.Find("YouWinCanvas").GetComponent<GameOverScript>().Death();
                }

            }

            else Debug.Log("This door seems to be locked");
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

    public void KeyFound()
    {
        Debug.Log("Opening Door!");
        // KeyPickup calls this. hasKey is never cleared, so the door stays unlocked and its open
        // animation stays set.
        hasKey = true;
        Animator animator = GetComponent<Animator>();
        animator.SetBool("OpenDoor", true);
    }
}

/*
 * Acts as a ground sensor on a child of the hero: any collider entering its trigger sets canJump
 * and leaving clears it. Update copies the flag each frame into the parent's movement script.
 */
using UnityEngine;

public class FeetDetection : MonoBehaviour {
    public bool canJump;
    public movement movementscript;

    // Use this for initialization
    void Start () {
        movementscript = GetComponentInParent<movement>();
    }
	
    // Update is called once per frame
    void Update () {
        if (movementscript != null)
        {
            movementscript.canJump = canJump;
        }
        else
        {
            Debug.Log("character movement script not found in feetdetection");
        }
    }

    void OnTriggerEnter2D(Collider2D e)
    {
        canJump = true;
    }

    void OnTriggerExit2D(Collider2D e)
    {
        canJump = false;
    }
}

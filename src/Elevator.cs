/*
 * Moves a platform up or down by movementSpeed per frame between minY and maxY. isUp chooses the
 * direction and LeverActivate toggles it.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {
    public float minY;
    public float maxY;
    public float movementSpeed;
    public bool isUp;

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
        if (isUp && transform.position.y < maxY)
        {
            Vector3 temp = transform.position;
            temp.y = temp.y + movementSpeed;
            // The clamp makes the last step land on the bound: y 9.8, maxY 10 and speed 0.5 give
            // 10.3, which is stored as 10.
            if (temp.y > maxY)
            {
                temp.y = maxY;
            }
            transform.position = temp;

        } 

        if(!isUp && transform.position.y > minY)
        {
            Vector3 temp = transform.position;
            temp.y = temp.y - movementSpeed;
            if(temp.y < minY)
            {
                temp.y = minY;
            }
            transform.position = temp;

        }
    }

    void LeverActivate(bool status)
    {
        // status is ignored, so each message simply reverses the direction.
        isUp = !isUp;
    }
}

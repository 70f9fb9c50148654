using UnityEngine;

public class KeyPickup : MonoBehaviour {
    public GameObject door;
    // Use this for initialization
    void Start () {
        
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.collider2D.tag == "Hero")
        {
            Debug.Log("You found a Key!");
          
            // Unlocks the door set in the inspector, then removes the object named GoldKey.
            door.GetComponent<Door>().KeyFound();
            Destroy(GameObject.Find("GoldKey"));
            
        }
    }
}

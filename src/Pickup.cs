using UnityEngine;

public class Pickup : MonoBehaviour {
    public int addHealth = 2;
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
            // Heals the object named Character. AddHealth caps the result at maxHealth.
            GameObject.Find("Character").GetComponent<PlayerHealth>().AddHealth(addHealth);
            // Removed on first contact, so each pickup heals once.
            Destroy(gameObject, 0);
        }
    }
}

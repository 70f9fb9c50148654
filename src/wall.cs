using UnityEngine;

public class wall : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    void OnCollisionEnter2D(Collision2D colliderobject)
    {
        Debug.Log("wall hit");
        // Stop is called on the first object tagged Sword in the scene, which may not be the one
        // that hit.
        if (colliderobject.transform.tag.Equals("Sword")) //if the object is a sword
        {
            GameObject temp = GameObject.FindWithTag("Sword");
            temp.GetComponent<Sword>().Stop();
           
        }
    }
}

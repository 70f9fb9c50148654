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
        if (colliderobject.transform.tag.Equals("Sword")) //if the object is a sword
        {
            colliderobject.gameObject.GetComponent<Sword>().Stop();
           
        }
    }
}

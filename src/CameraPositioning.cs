using UnityEngine;

public class CameraPositioning : MonoBehaviour {
    public GameObject cameraTarget;
    
    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
        float x = cameraTarget.transform.position.x - transform.position.x;
        float y = cameraTarget.transform.position.y - transform.position.y;
        // Moves a fortieth of the remaining gap each frame, e.g. a gap of 4 gives 0.1, so the
        // camera eases toward the target.
        transform.Translate(Vector3.right * x / 40);
        transform.Translate(Vector3.up * y / 40);
        
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverScript : MonoBehaviour {
    public  GameObject DeathImage;
    // Use this for initialization
    void Start () {
       
    }
	
    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Shows the end screen. Door also calls this on the win canvas.
    /// </summary>
    public void Death()
    {
        DeathImage.SetActive(true);
    }
    
}

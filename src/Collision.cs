/*
 * Handles the hero being hit by enemies. EnemyMovement calls OnHitByEnemy, which takes one health
 * point, starts a short hit window and knocks the hero back. Update counts frames down to clear
 * the hit animation and, after death, to freeze time and show the game-over canvas.
 */
using UnityEngine;

public class Collision : MonoBehaviour {
    //Animator for the death animation
    public Animator animator;
    public PlayerHealth playerHealth;
    public movement myMovement;
    public GameOverScript gameOver;
    public int hitCounter = 0;
    public bool death = false;
    public int deathCounter = 0;

    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();
        playerHealth = GetComponent<PlayerHealth>();
        myMovement = GetComponent<movement>();
        gameOver = GameObject.Find("GameOverCanvas").GetComponent<GameOverScript>();
    }
	
    // Update is called once per frame
    void Update () {
        // hitCounter runs down once per frame, and OnHitByEnemy ignores hits while it is above
        // zero, so each hit gives five frames of immunity.
        hitCounter--;
        if (hitCounter <= 0)
        {
            hitCounter = 0;
            animator.SetBool("GotHit", false);
        }

        if(death)
        {
            deathCounter--;
            // The == test makes the game-over run once: Update keeps being called with timeScale 0
            // and drives the counter below zero.
            if(deathCounter == 0)
            {
                Debug.Log("test");
                Time.timeScale = 0;
                gameOver.Death();
            }
        }
    }

    public void OnHitByEnemy(bool flipped)
    {
        //set animation bool
        if(hitCounter == 0)
        {
            animator.SetBool("GotHit", true);
            hitCounter = 5;
            playerHealth.AddHealth(-1);

            // Death starts only when health lands exactly on 0 after this hit.
            if (playerHealth.GetCurrentHealth() == 0)
            {
                animator.SetBool("Death", true);
                death = true;
                deathCounter = 65;

            }
            GetComponent<Rigidbody2D>().AddForce(transform.up * 500);

            // flipped false pushes the hero right and true pushes left, so the knockback follows
            // the way the enemy faces.
            if (!flipped)
            {
                GetComponent<Rigidbody2D>().AddForce(transform.right * 1000);
            }
            else GetComponent<Rigidbody2D>().AddForce(-transform.right * 1000);
        }
    }
}

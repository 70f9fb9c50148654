/*
 * Drives an enemy that walks toward the object named "Character" and turns to face it every few
 * frames. On contact it stops and tells the hero's Collision script it was hit, passing its facing
 * for the knockback. It reshapes its collider while touching a sword, and it is destroyed once
 * health drops below zero, which TakeDamage from Sword brings about.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {
    //Game objects
    public GameObject sword;
    public bool flipped = false;
    //attributes
    public float movementspeed = 0.1f;
    /// <summary>
    /// moveTimer and hitTimer count frames, not seconds, so delay and counterTime are frame counts.
    /// </summary>
    float moveTimer;
    public float delay = 5f;
    float hitTimer;
    public float health = 100f;
    public float damage = 10f;
    public float counterTime = 10f;
    //movement
    Vector2 direction;
    float normalSpeed;
    Animator animator;

    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();
        normalSpeed = movementspeed;
        moveTimer = 0f;
        hitTimer = 0f;
    }
	
    // Update is called once per frame
    void Update () {
        GameObject target = GameObject.Find("Character");

        //sets move timer, and makes a movespeed variable which is constant, so move speed can be change and converted back
        moveTimer++;
        hitTimer++;

        // With delay 5 the direction is chosen again every sixth frame. Until the first choice,
        // direction is zero and the enemy stands still.
        if(moveTimer > delay)
        {
            moveTimer = 0;
            if (target.transform.position.x > transform.position.x)
            {
                // it's on the right!
                direction = Vector2.right;
                // flipped mirrors the sign of localScale.x, with true meaning the enemy was turned
                // to face left.
                if (flipped)
                {
                    Vector3 temp = transform.localScale;
                    temp.x *= -1;
                    transform.localScale = temp;
                    flipped = false;
                }
            }

            else
            {
                // it's on the left!
                direction = -Vector2.right;
                if (!flipped)
                {
                    Vector3 temp = transform.localScale;
                    temp.x *= -1;
                    transform.localScale = temp;
                    flipped = true;
                }
            }

        }

        transform.Translate(direction * movementspeed);

        transform.Rotate(0, 0, 0);


        // After a contact, counterTime 10 restores speed and animation on the eleventh frame.
        if(hitTimer > counterTime)
        {
            movementspeed = normalSpeed;
            animator.SetBool("HitHero", false);
        }

        //if dude is dead
        if (health < 0)
        {
            // This is a strict less-than: with Sword's damage 50, two hits leave health 100 at 0
            // and the enemy lives, and the third takes it to -50.
            animator.SetBool("IsDead", true);
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D colliderobject)
    {
        if (colliderobject.collider.transform.tag.Equals("sword")) //if the object is a sword
        {

            // While a sword touches the enemy, the box is raised and its height cut from .68 to
            // .37. OnCollisionExit2D restores it.
            BoxCollider2D boxCollider = gameObject.GetComponent<BoxCollider2D>();
            boxCollider.center = new Vector2(0f, .15f);
            boxCollider.size = new Vector2(.5f, .37f);
        }

        if(colliderobject.gameObject.tag == "Hero")
        {
            // Zeroing movementspeed and hitTimer starts the pause that Update ends after
            // counterTime frames.
            movementspeed = 0;
            hitTimer = 0;
            animator.SetBool("HitHero", true);
            Collision heroCollision = GameObject.Find("Character").GetComponent<Collision>();
            heroCollision.OnHitByEnemy(flipped);
        }
    }

    void OnCollisionExit2D(Collision2D colliderobject)
    {
        if (colliderobject.transform.tag.Equals("sword")) //if the object is a sword
        {
            BoxCollider2D boxCollider = gameObject.GetComponent<BoxCollider2D>();
            boxCollider.center = new Vector2(0f, 0f);
            boxCollider.size = new Vector2(.5f, .68f);
        }
    }

    public void TakeDamage(float damageReceived)
    {
        health -= damageReceived;
    }

}

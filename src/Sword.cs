/*
 * Controls a sword in three states: lying loose, equipped and following the hero, or thrown. When
 * the hero touches it, it is picked up and calls movement.SetSwordEquiped, after which movement
 * drives it through Attack, ThrowSword and Turn. While equipped it is placed at the hero each
 * frame, with its facing kept both in faceLeftDir and in the sign of localScale.y, and an attack
 * sweeps its rotation for half a second. A thrown sword flies until something enters its trigger
 * or its frames run out, and it can then be picked up again.
 */
using UnityEngine;

public class Sword : MonoBehaviour {
    //attributes
    public float speed = 15f;
    public bool throwSword = false;
    float dropTimer = 0f;
    public float dropTime = 15f;
    public float damage = 50f;
    bool swordEquiped = false;
    bool attack = false;
    bool faceLeftDir = false;
    float attackTimer = 0;
    public float attackSpeed = 1000;
    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
        //find player
        GameObject player = GameObject.FindWithTag("Hero");
        //if sword is equiped


        if (swordEquiped)
        {
            if (!faceLeftDir)
            {
                // Position and rotation are reset every frame before any attack rotation, so each
                // swing angle is measured from the upright 90 degrees rather than added up.
                transform.position = player.transform.position;
                transform.position += new Vector3(-.1f, -.1f, 0f);
                transform.rotation = Quaternion.Euler(0, 0, 90);
            }
            else
            {
                transform.position = player.transform.position;
                transform.position += new Vector3(.1f, -.1f, 0f);
                transform.rotation = Quaternion.Euler(0, 0, 90);
            }

            if (attack)
            {
                if (!faceLeftDir)
                {
                    Debug.Log("attack");
                    attackTimer += Time.deltaTime;
                    Quaternion temp = transform.rotation;

                    if (attackTimer < .5)
                    {

                        // The swing angle grows with time: with attackSpeed 1000, at attackTimer
                        // 0.2 the sword sits 200 degrees from rest. The swing ends once
                        // attackTimer reaches 0.5.
                        transform.Rotate(new Vector3(0, 0, -attackSpeed * attackTimer));
                    }
                    else
                    {
                        attack = false;
                        attackTimer = 0;
                        // temp was taken after this frame's reset, so this leaves the sword
                        // upright.
                        transform.rotation = temp;
                    }
                }
                else
                {
                    Debug.Log("attack");
                    attackTimer += Time.deltaTime;
                    Quaternion temp = transform.rotation;

                    if (attackTimer < .5)
                    {

                        transform.Rotate(new Vector3(0, 0, attackSpeed * attackTimer));
                    }
                    else
                    {
                        attack = false;
                        attackTimer = 0;
                        transform.rotation = temp;
                    }
                }
            }
        }
        else if (throwSword == true)
        {
            // A thrown sword flies speed units along its local up (down when thrown facing right)
            // for dropTime+1 frames, then drops 0.4 and stops.
            if (dropTimer > dropTime)
            {
                Debug.Log("drop");
                transform.position += new Vector3(0f, -.4f, 0f);
                throwSword = false;
                dropTimer = 0;
            }
            else
            {
                dropTimer++;

                if (faceLeftDir == true)
                {
                    transform.Translate(Vector2.up * speed);
                }
                else
                {
                    transform.Translate(-Vector2.up * speed);
                }
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D colliderobject)
    {
        Debug.Log("Hit Wall");
        //if not equiped, equip it when hitting player
        if (!swordEquiped)
        {
            // Only an unequipped sword is picked up, so a thrown sword the hero walks into returns
            // to the hand.
            if (colliderobject.transform.tag.Equals("Hero")) //if the object is our character
            {

                Debug.Log("pick up");
                //enable sword usage...
                swordEquiped = true;
                GameObject target = GameObject.FindWithTag("Hero");
                // take up the hero's facing, which the sword did not track while unequipped
                faceLeftDir = target.GetComponent<movement>().facingLeft;
                Vector3 temp = transform.localScale;
                // A negative localScale.y marks left-facing. The scale is flipped only when its
                // sign and the facing disagree, since ThrowSword and Turn flip unconditionally.
                if ((temp.y < 0) != faceLeftDir)
                {
                    temp.y *= -1;
                }
                transform.localScale = temp;
                target.GetComponent<movement>().SetSwordEquiped();
            }
        }
        else if (colliderobject.transform.tag.Equals("Enemy"))
        {
            //find object enemyMovement
            colliderobject.GetComponent<EnemyMovement>().TakeDamage(damage);
        }

        // Any trigger contact ends a throw. An enemy met in flight takes no damage, because the
        // damage branch runs only while equipped, and an equipped sword damages on every contact
        // whether swinging or not.
        if (throwSword == true)
        {
            Debug.Log("Hit");
            transform.position += new Vector3(0f, 0f, 0f);
            throwSword = false;
        }
    }

    public void ThrowSword()
    {
        swordEquiped = false;
        throwSword = true;
        Vector3 temp = transform.localScale;
        // Each throw inverts the y scale, and the next pickup realigns it with the hero's facing.
        temp.y *= -1;
        transform.localScale = temp;
    }

    public void Attack()
    {
        attack = true;
    }

    /// <summary>
    /// Only an equipped sword tracks the hero's facing; pickup takes it up again.
    /// </summary>
    public void Turn(bool faceLeft)
    {
        // Both branches invert localScale.y, so every call while equipped flips the sprite;
        // movement calls this only when its facing actually changes.
        if (swordEquiped)
        {
            faceLeftDir = faceLeft;
            if (faceLeft)
            {
                Vector3 temp = transform.localScale;
                temp.y *= -1;
                transform.localScale = temp;
            }
            else
            {
                Vector3 temp = transform.localScale;
                temp.y *= -1;
                transform.localScale = temp;
            }
        }
    }

    public void Stop()
    {
        Debug.Log("Hit");
        transform.position += new Vector3(0f, 0f, 0f);
    }

}

using UnityEngine;

public class movement : MonoBehaviour {
	//all the keys that you need for functions
	public KeyCode leftKey;
	public KeyCode rightKey;
	public KeyCode jumpKey;
    public KeyCode attackKey;
    public KeyCode ThrowKey;
	//for jump jump jump 
	public float charSpeed, jumpHeight, jumpForce;
    /// <summary>
    /// Counts down in seconds. Jump force is reset on the ground only once this reaches zero.
    /// </summary>
    public float jumpTimer = 0.0f;
    public float jumpTimerReset = 0.5f;
	//ground contact bool
	public bool canJump;
    /// <summary>
    /// Set while the jump key adds force, so the next grounded frame starts jumpTimer.
    /// </summary>
    public bool MustSetJumpTimer = false;




    //things we need to get references to
    public GameObject sword;

    //the animator for the player character
    Animator animator;

    /// <summary>
    /// Door also reads this to allow finishing the level.
    /// </summary>
    public bool hasSword = false;
    /// <summary>
    /// Starts true, so the sprite is treated as facing left at start.
    /// </summary>
    public bool facingLeft = true;

	// Use this for initialization
	void Start () {
        //gets the animator component of the character
        animator = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        //stays true if nothing was done this frame
        bool idleStatus = true;

        //if the attack key is pressed
        if (Input.GetKey(attackKey))
        {
            //if we have the sword
            if (hasSword)
            {
                //find the sword
                sword.GetComponent<Sword>().Attack();
                //tell the animator we're attacking
                animator.SetBool("Attack", true);
            }
            //not idle
            idleStatus = false;
        }

        else
        {
            //if the attack key is not pressed, tell the animator to stop.
            animator.SetBool("Attack", false);
        }

        //if we press the throw key
         if (Input.GetKey(ThrowKey))
        {
            //if we have a sword
            if (hasSword)
            {
                //throw it
                sword.GetComponent<Sword>().ThrowSword();
                //animator knows
                animator.SetBool("Throw", true);
                //no sword
                hasSword = false;
                //lighter without the sword
                GetComponent<Rigidbody2D>().mass = 4f;
                //animator knows
                animator.SetBool("HasSword", false);
            }

            //idle stuff
            idleStatus = false;
        }
        //if we aren't pressing throw, animator know
        else
        {
            animator.SetBool("Throw", false);
        }

        
        // Left and right are checked separately, so holding both moves both ways in the same
        // frame.
        if(Input.GetKey(leftKey))
		{
            //if you press the left key, go left
			transform.Translate(-Vector2.right * charSpeed);

            //if you're not facing left
			if(!facingLeft)
			{
                //turn around
				Vector3 temp = transform.localScale;
				// Flipping the x scale mirrors the character and its children.
				temp.x *= -1;
				transform.localScale = temp;
				facingLeft = true;
                //turn the sword around too
                sword.GetComponent<Sword>().Turn(facingLeft);
			}
            //animator knows we're running
            animator.SetInteger("state", 1);
          
            //idle stuff
            idleStatus = false;
		}

        // Facing right clears facingLeft and turns the sword with it.
        if (Input.GetKey(rightKey))
        {
            //if you press the right key, go right
            transform.Translate(Vector2.right * charSpeed);

            //if you are facing left
            if (facingLeft)
            {
                //turn around
                Vector3 temp = transform.localScale;
                temp.x *= -1;
                transform.localScale = temp;
                facingLeft = false;
                //turn the sword around too
                sword.GetComponent<Sword>().Turn(facingLeft);
            }
            //animator knows we're running
            animator.SetInteger("state", 1);
            idleStatus = false;
        }

        //if we're pressing jump
        if (Input.GetKey(jumpKey))
        {
            //animator knows we're getting ready to jump
            animator.SetInteger("state", 2);
            //as long as we haven't jumped too hard yet
            if (jumpForce < jumpHeight)
            {
                //if we're not jumping creating more force currently
                if (jumpForce == 0f)
                {
                    //we're still getting ready to jump
                    animator.SetInteger("JumpState", 0);
                }
                else
                {
                    //otherwise we're in jumping up mode
                    animator.SetInteger("JumpState", 1);
                }
                //make us jump up
                GetComponent<Rigidbody2D>().AddForce(transform.up * (jumpHeight - jumpForce), ForceMode2D.Force);
                //to ensure we stop jumping after it gets too hard
                jumpForce += jumpHeight / 6;
                //not idle
                idleStatus = false;

                //we will need to set the jumptimer to not stop jumping early when we land (which mechanically strips
                //all jump force for some reason)
                MustSetJumpTimer = true;
            }
        }

        //no drag until you start falling
        GetComponent<Rigidbody2D>().drag = 0f;

        //if we are moving down
        if (GetComponent<Rigidbody2D>().velocity.y < 0)
		{
            //the animator knows we're falling
            animator.SetInteger("JumpState", 2);

            //if we don't have the sword
            if (!hasSword)
            {
                //add drag to make falling slower
                GetComponent<Rigidbody2D>().drag = 15f;
            }
		}

        //if we're on the ground
		if(canJump)
		{
            //the animator knows we're on the ground
            animator.SetInteger("JumpState", 3);

            //if we must set the jump timer (remember we created this earlier for when we are about to land)
            if (MustSetJumpTimer)
            {
                //set the jump timer
                SetJumpTimer();
                //we're done here
                MustSetJumpTimer = false;
            }
		}

        //to make sure we don't land and still have the jump force booster
        if(canJump && jumpTimer <= 0)
        {
            // This reset lets a new jump build from full height again, e.g. jumpHeight 600 gives
            // pushes of 600, 500 … 100 over six held frames.
            jumpForce = 0.0f;
        }

        //if we didn't do anything, set the animator to the idle state
        if (idleStatus)
        {
            // Idle only when no attack, throw, move or jump force happened this frame.
            animator.SetInteger("state", 0);
        }

        //if the jump timer is above 0
        if (jumpTimer > 0)
        {
            //decrement the timer (using the deltatime is very common practice for non-scaling time sensitive
            //functions)
            jumpTimer -= Time.deltaTime;
        }
    }

    //this sets the jump timer method
    public void SetJumpTimer()
    {
        //it's set to the reset value
        jumpTimer = jumpTimerReset;
    }

    //picking up the sword enables the player to walk up walls i.e. go up hills
    public void SetSwordEquiped()
    {
        //tells the animator we have the sword
        hasSword = true;
        // Mass is 8 while holding the sword and drops to 4 after a throw.
        animator.SetBool("HasSword", true);
        //gets super heavy for going up hills
        GetComponent<Rigidbody2D>().mass = 8f;
    }
}

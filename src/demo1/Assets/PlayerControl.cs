/*
 * Drives a 2D player character: Update reads the keyboard each frame and either walks, jumps,
 * interacts with or pushes objects, or, while on a stair, moves along it at a fixed velocity. The
 * four collision and trigger callbacks set the state Update relies on: grounded and jump flags,
 * the current floor, the stair, the pushable body and facedObject, the single object the action
 * key works on. Picked-up items are recorded in objectStatus and shown in a four-slot inventory;
 * keys 1 to 4 try the item in that slot on facedObject. Some doors switch a room object on or off
 * and move the player to a fixed position in it.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

    public Transform playerSprite;
    public float jumpStrength;
    public float speed;
    /// <summary>
    /// Horizontal limits on transform.position.x; Update only moves while x is strictly inside
    /// them, so x can pass a limit by at most one step of speed.
    /// </summary>
    public float maxLeft;
    public float maxRight;
    /// <summary>
    /// Speed on the stair: going up moves horizontally at this value, and going down moves
    /// diagonally at a quarter of it on each axis.
    /// </summary>
    public float goingUpStrength;
    /// <summary>
    /// Force added to this body each frame an arrow key is held while touching a Pushable object
    /// and grounded.
    /// </summary>
    public float pushStrength;
    /// <summary>
    /// Box that shows the three message lines; showMessage switches it off and on again each time
    /// it fills them.
    /// </summary>
    public GameObject messageBox;
    public TextMesh messageLine1;
    public TextMesh messageLine2;
    public TextMesh messageLine3;
    /// <summary>
    /// Room objects that doors switch on or off; moving into one also moves the player to a fixed
    /// position from the posisi fields below.
    /// </summary>
    public Transform bathroom;
    public Transform bedroom;
    public Transform secretroom;
    /// <summary>
    /// Inventory sprites indexed by object index, not by slot, so it needs an entry at every object
    /// index that can be picked.
    /// </summary>
    public Sprite[] slotlist;
    /// <summary>
    /// The four on-screen inventory slots; slot i shows the sprite for objectSlot[i], or no sprite
    /// when that slot is empty.
    /// </summary>
    public SpriteRenderer[] slotcontainer;
    public Transform buttonLeft;
    public Transform buttonRight;
    public Transform buttonAction;
    public Transform buttonSlot1;
    public Transform buttonSlot2;
    public Transform buttonSlot3;
    public Transform buttonSlot4;
    public Transform pauseScreen;
    public Camera secondCamera;

    /// <summary>
    /// Tracks which way the sprite faces; the sprite starts facing right, matching false.
    /// </summary>
    private bool _isfaceleft;
    /// <summary>
    /// Z of the player at Start; normalizeZ puts the player back on it after each walking step.
    /// </summary>
    private float oriZPos;
    private bool _isgrounded;
    private bool _isgoingup;
    private bool _isgoingdown;
    private bool _isbuttonupactive;
    private bool _isbuttondownactive;
    private bool _isjumpallowed;
    private bool _iswalking;
    private bool _isbebekcompleted;
    private bool _isjaketcompleted;

    public bool IsJaketCompleted
    {
        get { return _isjaketcompleted; }
        set { _isjaketcompleted = value; }
    }

    public bool IsBebekCompleted
    {
        get { return _isbebekcompleted; }
        set { _isbebekcompleted = value; }
    }

    /// <summary>
    /// Updates the walking animation and footstep audio only when the value changes, so Update can
    /// set it every frame without restarting the sound.
    /// </summary>
    public bool IsWalking
    {
        get { return _iswalking; }
        set
        {
            if (_iswalking != value)
            {
                _iswalking = value;

                animator.SetBool("iswalking", _iswalking);
                if (_iswalking)
                {
                    audio.Play();
                }
                else
                    audio.Stop();
            
            }
        }
    }

    /// <summary>
    /// Set true on entering a collision and false on leaving one; clearing the jump animation when
    /// it turns true ends a jump on contact.
    /// </summary>
    public bool IsJumpAllowed
    {
        get { return _isjumpallowed; }
        set { 
            _isjumpallowed = value;
            if (_isjumpallowed)
            {
                animator.SetBool("isjumping", false);
            }
        }
    }

    /// <summary>
    /// The stair whose stepper or stopper trigger was entered last; the button properties and stair
    /// moves use it, so none of them can run before such a trigger is entered.
    /// </summary>
    private Transform stair;
    /// <summary>
    /// Floor the player last touched or whose trigger was entered; going down a stair makes its
    /// collider a trigger so the player passes through it.
    /// </summary>
    private Transform currentRoom;
    /// <summary>
    /// Set while touching a Pushable object and cleared on leaving it; only its presence matters,
    /// to decide whether walking also pushes.
    /// </summary>
    private Transform pushablething;
    private Transform sofa;
    private Transform sofaatas;
    private Transform cupboard;
    /// <summary>
    /// The single object the action key and the slot keys act on; set by entering its trigger and
    /// cleared only when that same trigger is left.
    /// </summary>
    private Transform facedObject;
    private Animator animator;



    /// <summary>
    /// Which messages have been shown, indexed by message number; messages 1 and 2 only show once
    /// the one before them has.
    /// </summary>
    private bool[] messageStatus;
    /// <summary>
    /// Status of each object, indexed by the static index constants; 25 entries cover the highest
    /// index, 16, and every entry starts at the enum's default value.
    /// </summary>
    private ObjectStatus[] objectStatus;
    /// <summary>
    /// Object index held in each of the four inventory slots, or -1 for an empty slot.
    /// </summary>
    private int[] objectSlot;
    private Vector3 worldPos;
    /// <summary>
    /// Scratch vector for normalizeZ.
    /// </summary>
    private Vector3 pos;

    /// <summary>
    /// Shows or hides the stair's down button; switching it on also makes the stair collider a
    /// trigger so the player can stand inside the stair area.
    /// </summary>
    public bool IsButtonDownActive
    {
        get { return _isbuttondownactive; }
        set
        {
            _isbuttondownactive = value;
            stair.GetComponent<Stairs>().buttonDown.gameObject.SetActive(_isbuttondownactive);
            if (_isbuttondownactive)
                stair.GetComponent<Collider2D>().isTrigger = true;
        }
    }

    public bool IsButtonUpActive
    {
        get { return _isbuttonupactive; }
        set { 
            _isbuttonupactive = value;
            stair.GetComponent<Stairs>().buttonUp.gameObject.SetActive( _isbuttonupactive );
            if (_isbuttonupactive)
                stair.GetComponent<Collider2D>().isTrigger = true;
        }
    }

    public bool IsGoingDown
    {
        get { return _isgoingdown; }
        set {
            _isgoingdown = value;
        }
    }

    public bool IsGoingUp
    {
        get { return _isgoingup; }
        set {
            _isgoingup = value;
        }
    }

    /// <summary>
    /// Landing clears the jump animation; jumping sets this false in Update until a collision sets
    /// it again.
    /// </summary>
    public bool IsGrounded {
        get { return _isgrounded; }
        set {
            _isgrounded = value;
            if (_isgrounded)
            {
                animator.SetBool("isjumping", false);
            }
		}
	}

	public bool IsFaceLeft {
		get { return _isfaceleft; }
		set {
			if (_isfaceleft != value) {
				// Flipping the x scale mirrors the sprite; the change check stops a repeated set
				// from flipping it back.
				Vector3 tempscale = playerSprite.transform.localScale;
				tempscale.x *= -1;
                playerSprite.transform.localScale = tempscale; 
			   _isfaceleft = value;
			}
		}
	}

	/// <summary>
	/// Fills the three text lines for message index and re-shows the box; message 0 is skipped once
	/// Kunci1 is picked, and messages 1 and 2 only follow message 0 and 1, so entering the sofa
	/// first shows nothing.
	/// </summary>
	private void showMessage(int index) {
            switch (index) { 
            case 0:
                if (objectStatus[Kunci1] != ObjectStatus.Picked)
                {
                    messageLine1.text = "The door is locked,";
                    messageLine2.text = "find the key to";
                    messageLine3.text = "open the door!";
                }
                else
                    return;
                break;
            case 1:
                if (messageStatus[0])
                {
                    messageLine1.text = "I see the key on";
                    messageLine2.text = "the top of cupboard,";
                    messageLine3.text = "I can jump here";
                }
                else
                    return;
                break;
            case 2:
                if (messageStatus[1])
                {
                    messageLine1.text = "Jump again to the";
                    messageLine2.text = "cupboard!";
                    messageLine3.text = " ";
                }
                else
                    return;
                break;
            case 3:
                messageLine1.text = " ";
                messageLine2.text = "Pick it!";
                messageLine3.text = " ";
                break;
            case 4:
                messageLine1.text = "Select the key to open";
                messageLine2.text = "the door!";
                messageLine3.text = string.Empty;
                break;
            default:
                break;
            }
            // Switching the box off before on makes its components run their enabling again even
            // when it was already showing; an index beyond 4 still records the index and re-shows
            // the old text.
            messageBox.SetActive(false);
            messageStatus[index] = true;
            messageBox.SetActive(true);
	}



    private ObjectStatus getObjectStatus(int objectIndex)
    {
        return objectStatus[objectIndex];
    }

    /// <summary>
    /// Records an object's new status; picking also plays the pick animation and puts it in the
    /// first free slot, and using takes it out of its slot.
    /// </summary>
    private void setStatus(int objectIndex, ObjectStatus status)
    {
        objectStatus[objectIndex] = status;
        if (status == ObjectStatus.Picked)
        {
            animator.SetTrigger("pick");
            addToObjectSlot(objectIndex);
        }
        else if (status == ObjectStatus.Used)
        {
            removeFromObjectSlot(objectIndex);
        }
    }

    /// <summary>
    /// animator must be fetched first, because the IsGrounded and IsJumpAllowed setters below use
    /// it.
    /// </summary>
    private void Start()
    {
        animator = playerSprite.GetComponent<Animator>();

        messageStatus = new bool[25];

        objectStatus = new ObjectStatus[25];

        // 4 slot
        objectSlot = new int[4];
        // -1 marks a free slot; object indices start at 0, so 0 cannot serve.
        for (int i = 0; i < 4; i++)
            objectSlot[i] = -1;

		// The field is already false, so this does not flip the sprite.
		IsFaceLeft = false;
        oriZPos = transform.position.z;
        IsGrounded = true;
        IsJumpAllowed = true;
        IsGoingUp = false;
        IsBebekCompleted = false;
    }

    /// <summary>
    /// Puts the object in the first slot holding -1 and shows its sprite; with all four full it is
    /// not shown. Example: picking Kunci1 (index 0) into empty slots gives objectSlot[0] = 0 and
    /// slot 0 showing slotlist[0].
    /// </summary>
    private void addToObjectSlot(int index)
    {
        for (int i = 0; i < 4; i++)
        {
            if (objectSlot[i] == -1)
            {
                objectSlot[i] = index;
                slotcontainer[i].sprite = slotlist[index];
                break;
            }
        }
    }

    /// <summary>
    /// Frees the first slot holding this object index and clears its sprite; if no slot holds it
    /// nothing changes.
    /// </summary>
    private void removeFromObjectSlot(int index)
    {
        for (int i = 0; i < 4; i++)
        {
            if (objectSlot[i] == index)
            {
                objectSlot[i] = -1;
                slotcontainer[i].sprite = null;
                break;
            }
        }
    }

	/// <summary>
	/// Solid contacts: records floor and pushable body, and switches sofa, cupboard and upper sofa
	/// colliders between trigger and solid depending on the player's height, so the player passes
	/// through them from below and can stand on them from above.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D collision) {
		    if (collision.transform.tag.Equals("Ground"))
            {
		        IsGrounded = true;
                // Landing on a floor also makes it the current room, which stair moves change.
                currentRoom = collision.transform;
		    }

            if (collision.transform.tag.Equals("Pushable"))
		    {
                pushablething = collision.transform;
		    }

            if (collision.transform.name.Equals("Sofa"))
            {
                sofa = collision.transform;
                // The 206 threshold applies while the secret room is active, which
                // posisiGudangSecret puts near y 205; otherwise 0.9 applies. Below it the sofa
                // turns to a trigger and message 1 shows; above it the sofa stays solid and
                // message 2 shows.
                if (transform.position.y < 0.9f && !secretroom.gameObject.activeSelf || transform.position.y < 206 && secretroom.gameObject.activeSelf)
                {
                    showMessage(1);
                    sofa.GetComponent<Collider2D>().isTrigger = true;
                }
                else
                {
                    showMessage(2);
                    sofa.GetComponent<Collider2D>().isTrigger = false;
                    IsGrounded = true;
                }
            }

            // Below y 2.1 the cupboard becomes a trigger to pass through; above it stays solid to
            // stand on.
            if (collision.transform.name.Equals("Cupboard"))
            {
                cupboard = collision.transform;
                if (transform.position.y < 2.1f)
                {
                    cupboard.GetComponent<Collider2D>().isTrigger = true;
                }
                else
                {
                    cupboard.GetComponent<Collider2D>().isTrigger = false;
                }
            }
            else if (collision.transform.name.Equals("Pintu1"))
            {
                showMessage(0);
            }
                
            else if (collision.transform.name.Equals("SofaAtas"))
            {
                    sofaatas = collision.transform;
                    if(transform.position.y < 1.75f)
                {
                    sofaatas.GetComponent<Collider2D>().isTrigger = true; 
                }
                    else
                    {
                        sofaatas.GetComponent<Collider2D>().isTrigger = false;
                    }
            }
            else if (collision.transform.name.Equals("PushArea"))
            {
                // Touching the push area leaves its parent a non-physical trigger; holding the
                // action key in Update makes it solid and dynamic again.
                collision.transform.parent.collider2D.isTrigger = true;
                collision.transform.parent.rigidbody2D.isKinematic = true;
            }
        // Any solid contact re-enables jumping and interacting.
        IsJumpAllowed = true;
	}

	/// <summary>
	/// Leaving the cupboard restores its trigger state, so it can again be passed through from
	/// below.
	/// </summary>
	private void OnCollisionExit2D(Collision2D collision) {
	    if (collision.transform.tag.Equals("Pushable"))
	    {
	        pushablething = null;
	    }
        if (collision.transform.name.Equals("Cupboard"))
        {
            cupboard.GetComponent<Collider2D>().isTrigger = true;
        }


        // Leaving any solid contact blocks jumping until the next contact, unless IsGrounded is
        // still set.
        IsJumpAllowed = false;
	}



	/// <summary>
	/// Trigger overlaps: the stepper and stopper pick the stair and show its up or down button and
	/// end a stair move; the sofa, upper sofa and cupboard turn solid when entered from above;
	/// every other named object becomes facedObject.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.transform.name.Equals("StairSteper"))
		{
		    stair = collision.transform.parent;

            IsButtonUpActive = true;
            // Reaching the stepper while going down ends the descent and stops the body.
            if (currentRoom != null && IsGoingDown)
            {
                IsGoingDown = false;
                rigidbody2D.velocity = new Vector2(0, 0);
            }
		}
        else if (collision.transform.name.Equals("StairStoper"))
        {
            stair = collision.transform.parent;
            IsButtonDownActive = true;
            // Reaching the stopper stops the body; when going up it also makes the current floor
            // solid again so the player stands on it.
            rigidbody2D.velocity = new Vector2(0, 0);
            if (IsGoingUp)
            {
                IsGoingUp = false;
                currentRoom.GetComponent<Collider2D>().isTrigger = false;
            }
        }

        if (collision.transform.tag.Equals("Ground"))
        {
            currentRoom = collision.transform;
        }
        
        if (collision.transform.name.Equals("Sofa"))
        {
            sofa = collision.transform;
            // Same height rule as in OnCollisionEnter2D, with 0.85 in place of 0.9; entering from
            // above makes the sofa solid and lets the player jump from it.
            if (transform.position.y > 0.85f && !secretroom.gameObject.activeSelf || transform.position.y > 206 && secretroom.gameObject.activeSelf)
            {
                showMessage(2);
                sofa.GetComponent<Collider2D>().isTrigger = false;
                IsGrounded = true;
                IsJumpAllowed = true;
            }
            else
            {
                showMessage(1);
            }
        }

        if (collision.transform.name.Equals("SofaAtas"))
        {
            sofaatas = collision.transform;
            {
                if(transform.position.y > 1.75f)
                {
                    sofaatas.GetComponent<Collider2D>().isTrigger = false;
                    IsGrounded = true;
                    IsJumpAllowed = true;
                }
            }
        }

        if (collision.transform.name.Equals("Cupboard"))
        {
            cupboard = collision.transform;
            // Only above y 3.9 does the cupboard turn solid and allow a jump; lower entries keep
            // it a trigger.
            if (transform.position.y > 3.9f)
            {
                cupboard.GetComponent<Collider2D>().isTrigger = false;
                IsJumpAllowed = true;
            }
            else
            {
                cupboard.GetComponent<Collider2D>().isTrigger = true;
            }
        }


        if (collision.transform.name.Equals("Kunci1"))
        {
            showMessage(3);
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("Pintu1"))
        {
            // Message 4 shows only after Kunci1 is picked; before that, the solid door's collision
            // shows message 0 instead.
            if (objectStatus[Kunci1] == ObjectStatus.Picked)
                showMessage(4);

            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("tv"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("lemaridibuka"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("Saklar"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("LemariKunci"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("lemaridibuka2"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("Pintu2"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("Kulkas"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("LemariDapur"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("Kunci3"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("Pintu3"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("PintuKamarMandi"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("Curtain"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("Kunci4"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("Pintu4"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("PintuKamar"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("Cat"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("KunciLemari"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("LemariJaket"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("PushArea"))
        {
            facedObject = collision.transform;

        }
        else if (collision.transform.name.Equals("TumpukanKardus"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("PintuSecret"))
        {
            // Keeps TumpukanKardus as the faced object when both overlap, so the secret door only
            // takes over once that object is gone or left.
            if (facedObject == null || !facedObject.transform.name.Equals("TumpukanKardus"))
                facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("PintuSecret2"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("KunciEmas"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("Kunci5"))
        {
            facedObject = collision.transform;
        }
        else if (collision.transform.name.Equals("Pintu5"))
        {
            facedObject = collision.transform;
        }

        
	}

	/// <summary>
	/// Leaving a stair trigger hides its button; leaving the push area turns its parent back into a
	/// kinematic trigger, undoing the hold-to-push state.
	/// </summary>
	private void OnTriggerExit2D(Collider2D collision) {
	    if (collision.transform.name.Equals("StairSteper"))
        {
            IsButtonUpActive = false;
        }
        else if (collision.transform.name.Equals("StairStoper"))
        {
            IsButtonDownActive = false;
        }
        else if (collision.transform.name.Equals("PushArea"))
        {
            collision.transform.parent.collider2D.isTrigger = true;
            collision.transform.parent.rigidbody2D.isKinematic = true;
        
        }

        // Only leaving the object that is currently faced clears it, so leaving an older overlap
        // does not drop a newer target.
        if (collision.transform.Equals(facedObject))
        {
			facedObject = null;
		}
	}

    /// <summary>
    /// Faces the player down the stair, starts the descent that Update drives each frame and hides
    /// the down button.
    /// </summary>
    private void DoGoingDown()
    {
        if (stair.GetComponent<Stairs>().isOnLeft)
        {
            IsFaceLeft = false;
        }
        else
        {
            IsFaceLeft = true;
        }

        IsGoingDown = true;
        rigidbody2D.AddForce(Vector2.zero);
        IsButtonDownActive = false;
        // The stair becomes solid to slide along, and the current floor becomes a trigger so the
        // player can sink through it; the stopper or stepper trigger later ends the move.
        stair.GetComponent<Collider2D>().isTrigger = false;
        currentRoom.GetComponent<Collider2D>().isTrigger = true;
    }

    /// <summary>
    /// Faces the player up the stair toward the side opposite isOnLeft, starts the climb that
    /// Update drives and hides the up button; the stair collider is made solid for the player to
    /// move along.
    /// </summary>
    private void DoGoingUp()
    {
        if (stair.GetComponent<Stairs>().isOnLeft)
        {
            IsFaceLeft = true;
        }
        else
        {
            IsFaceLeft = false;
        }

        IsGoingUp = true;
        rigidbody2D.AddForce(Vector2.zero);
        stair.GetComponent<Collider2D>().isTrigger = false;
        IsButtonUpActive = false;
        stair.GetComponent<Collider2D>().isTrigger = false;
    }

    /// <summary>
    /// Writes the stored z back only when it changed, keeping the player on its original depth
    /// plane after each step.
    /// </summary>
    private void normalizeZ() {
		if (transform.position.z != oriZPos) {
			pos = transform.position;
			pos.z = oriZPos;
			transform.position = pos;
		}
	}

    /// <summary>
    /// Fixed indices into objectStatus, objectSlot positions' contents and slotlist; a door index
    /// is marked Used together with its key.
    /// </summary>
    private static readonly int Pintu1 = 1;

    private static readonly int Kunci1 = 0;
    private static readonly int Kunci2 = 2;
    private static readonly int Pintu2 = 3;
    private static readonly int Ikan = 4;
    private static readonly int Kunci3 = 5;
    private static readonly int Pintu3 = 6;
    private static readonly int Bebek = 7;
    private static readonly int Kunci4 = 8;
    private static readonly int Pintu4 = 9;
    private static readonly int Kucing = 10;
    private static readonly int Gunting = 11;
    private static readonly int Jaket = 12;
    private static readonly int KunciLemari = 13;
    private static readonly int KunciEmas = 14;
    private static readonly int Kunci5 = 15;
    private static readonly int Pintu5 = 16;

    /// <summary>
    /// Uses the item in slotIndex on facedObject; a branch runs only if the faced object matches,
    /// its item is Picked, and the chosen slot holds that item. Example: Kunci2 (index 2) in slot
    /// 1, facing Pintu2, key 2 calls checkingSlot(1), objectSlot[1] == 2, so both are marked Used
    /// and slot 1 is freed.
    /// </summary>
    private void checkingSlot(int slotIndex)
    {
        if (facedObject != null)
        {
            if (facedObject.name.Equals("Pintu1") && objectStatus[Kunci1] == ObjectStatus.Picked &&
                objectSlot[slotIndex] == Kunci1)
            {
                setStatus(Kunci1, ObjectStatus.Used);
                setStatus(Pintu1, ObjectStatus.Used);
                Collider2D[] facedobjectscomponents = facedObject.GetComponents<Collider2D>();
                foreach (var facedobjectscomponent in facedobjectscomponents)
                {
                    facedobjectscomponent.enabled = false;
                }
                // Disabling every collider lets the player pass the door; enabling its Animation
                // and re-activating the object makes the animation play from the start.
                facedObject.GetComponent<Animation>().enabled = true;
                facedObject.gameObject.SetActive(false);
                facedObject.gameObject.SetActive(true);
            }

            else if (facedObject.name.Equals("Pintu2") && objectStatus[Kunci2] == ObjectStatus.Picked &&
                objectSlot[slotIndex] == Kunci2)
            {
                setStatus(Kunci2, ObjectStatus.Used);
                setStatus(Pintu2, ObjectStatus.Used);
                Collider2D[] facedobjectscomponents = facedObject.GetComponents<Collider2D>();
                foreach (var facedobjectscomponent in facedobjectscomponents)
                {
                    facedobjectscomponent.enabled = false;
                }
                facedObject.GetComponent<Animation>().enabled = true;
                facedObject.gameObject.SetActive(false);
                facedObject.gameObject.SetActive(true);
            }

            else if (facedObject.name.Equals("Pintu3") && objectStatus[Kunci3] == ObjectStatus.Picked &&
               objectSlot[slotIndex] == Kunci3)
            {
                setStatus(Kunci3, ObjectStatus.Used);
                setStatus(Pintu3, ObjectStatus.Used);
                // Unlocking Pintu3 enters the bathroom at once; later the action key reopens it,
                // since its status is then Used.
                bathroom.gameObject.SetActive(true);
                transform.position = posisiPintuDapurKamarMandi;
            }
            else if (facedObject.name.Equals("Pintu4") && objectStatus[Kunci4] == ObjectStatus.Picked &&
                    objectSlot[slotIndex] == Kunci4)
            {
                setStatus(Kunci4, ObjectStatus.Used);
                setStatus(Pintu4, ObjectStatus.Used);
                bedroom.gameObject.SetActive(true);
                transform.position = posisiBacaKamarTidur;
            }
            else if (facedObject.name.Equals("Cat") && objectStatus[Ikan] == ObjectStatus.Picked &&
                     objectSlot[slotIndex] == Ikan)
            {
                setStatus(Ikan, ObjectStatus.Used);
                setStatus(Kucing, ObjectStatus.Used);
                // Using the fish on the cat marks both Used and plays the cat's walk animation,
                // leaving its colliders as they are.
                facedObject.GetComponent<Animator>().SetTrigger("walk");
            }
            else if (facedObject.name.Equals("LemariJaket") && objectStatus[KunciLemari] == ObjectStatus.Picked &&
                   objectSlot[slotIndex] == KunciLemari)
            {
                setStatus(KunciLemari, ObjectStatus.Used);
                facedObject.GetComponent<Animator>().SetTrigger("buka");
            }

            else if (facedObject.name.Equals("Pintu5") && objectStatus[Kunci5] == ObjectStatus.Picked &&
                objectSlot[slotIndex] == Kunci5)
            {
                setStatus(Kunci5, ObjectStatus.Used);
                setStatus(Pintu5, ObjectStatus.Used);
                Collider2D[] facedobjectscomponents = facedObject.GetComponents<Collider2D>();
                foreach (var facedobjectscomponent in facedobjectscomponents)
                {
                    facedobjectscomponent.enabled = false;
                }
                facedObject.GetComponent<Animation>().enabled = true;
                facedObject.gameObject.SetActive(false);
                facedObject.gameObject.SetActive(true);
            }



        }
    }

    /// <summary>
    /// Teleport targets, each named for the room pair: entering bathroom, leaving it, entering
    /// bedroom, leaving it, entering the secret room and leaving it.
    /// </summary>
    Vector3 posisiPintuDapurKamarMandi = new Vector3(14.60003f, 105.115f, 0);
    Vector3 posisiKamarMandiDapur = new Vector3(-4.050008f, 7.134999f, 0);
    Vector3 posisiBacaKamarTidur = new Vector3(3.287546f, 155.115f, 0);
    Vector3 posisiKamarTidurBaca = new Vector3(6.418943f, 14.285f, 0);
    Vector3 posisiGudangSecret = new Vector3(8.180013f, 205.115f, 0);
    Vector3 posisiSecretGudang = new Vector3(10.57238f, 21.435f, 0);

    /// <summary>
    /// Each frame: Escape toggles the pause screen, then input is handled only when no stair move
    /// is running; during a stair move the body is driven at a fixed velocity and all other input
    /// is ignored.
    /// </summary>
    void Update()
    {
		// The toggle only shows or hides the pause screen; it does not halt this method.
		if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (pauseScreen.gameObject.activeSelf)
            {
                pauseScreen.gameObject.SetActive(false);
            }
            else
            {
                pauseScreen.gameObject.SetActive(true);
            }
        }

        // Left takes precedence over right when both are held; neither held stops the walking
        // animation and sound.
        if (!IsGoingUp && !IsGoingDown)
        {
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                if (!IsFaceLeft) { IsFaceLeft = true; }

                // Movement is a transform step of speed per frame, not scaled by frame time; the
                // added force only pushes a touched Pushable body while grounded.
                if (transform.position.x > maxLeft)
                {
                    transform.Translate(-speed, 0, 0);
                    IsWalking = true;
                    if (pushablething != null && IsGrounded)
                    {
                        rigidbody2D.AddForce(new Vector2(-pushStrength, 0));
                    }
                    normalizeZ();
                }
            }
            else if (Input.GetKey(KeyCode.RightArrow))
            {
                if (IsFaceLeft) { IsFaceLeft = false; }

				if (transform.position.x < maxRight) {
					transform.Translate (speed, 0, 0);
				    IsWalking = true;
                    if (pushablething != null && IsGrounded)
                    {
                        rigidbody2D.AddForce(new Vector2(pushStrength, 0));
                    }
                    normalizeZ();
				}
            }
            else
            {
                IsWalking = false;
            }


            // Only one slot key is handled per frame, in order 1 to 4.
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                checkingSlot(0);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                checkingSlot(1);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                checkingSlot(2);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                checkingSlot(3);
            }
            

			// The action key picks, in priority order, climbing a stair, descending it,
			// interacting with facedObject, and otherwise jumping.
			if (Input.GetKeyDown(KeyCode.Space))
            {
			   if (IsButtonUpActive) {
                   DoGoingUp();
               }
               else if (IsButtonDownActive )
               {
                   DoGoingDown();
               }
               else
               {
                   // Interacting needs ground or a current contact; facing an object with neither,
                   // the key does nothing, and facing nothing falls through to the jump.
                   if (facedObject != null && (IsGrounded || IsJumpAllowed))
                   {
                       if (facedObject.name.Equals("Kunci1"))
                       {
                           
                           setStatus(Kunci1, ObjectStatus.Picked);
                           Destroy(facedObject.gameObject);                           
                       }
                       else if (facedObject.name.Equals("tv"))
                       {
                           facedObject.GetComponent<Animator>().SetTrigger("tvnyala");
                       }
                       else if (facedObject.name.Equals("lemaridibuka"))
                       {
                           facedObject.GetComponent<Animator>().SetTrigger("bukalaci");
                       }
                       else if (facedObject.name.Equals("Saklar"))
                       {
                           facedObject.GetComponent<Animator>().SetTrigger("ganti");
                       }
                       else if (facedObject.name.Equals("LemariKunci"))
                       {
                           // Containers hold their item as child 0; it is taken only while that
                           // child exists and is active, and Destroy leaves the child in place
                           // until the frame ends.
                           if (facedObject.childCount > 0 && facedObject.GetChild(0).gameObject.activeSelf)
                           {
                               setStatus(Kunci2, ObjectStatus.Picked);
                               Destroy(facedObject.GetChild(0).gameObject);
                           }
                           facedObject.GetComponent<Animator>().SetTrigger("buka");
                       }
                       else if(facedObject.name.Equals("lemaridibuka2"))
                       {
                           facedObject.GetComponent<Animator>().SetTrigger("bukalaci");
                       }
                       else if (facedObject.name.Equals("Kulkas"))
                       {
                           if (facedObject.childCount > 0 && facedObject.GetChild(0).gameObject.activeSelf)
                           {
                               setStatus(Ikan, ObjectStatus.Picked);
                               Destroy(facedObject.GetChild(0).gameObject);
                           }
                           facedObject.GetComponent<Animator>().SetTrigger("bukakulkas");
                       }
                       else if (facedObject.name.Equals("LemariDapur"))
                       {
                           facedObject.GetComponent<Animator>().SetTrigger("bukalemari");
                       }
                       else if (facedObject.name.Equals("Kunci3"))
                       {                           
                           setStatus(Kunci3, ObjectStatus.Picked);
                           Destroy(facedObject.gameObject);
                       }
                       else if (facedObject.name.Equals("PintuKamarMandi"))
                       {
                           bathroom.gameObject.SetActive(false);
                           transform.position = posisiKamarMandiDapur;
                       }
                       else if (facedObject.name.Equals("Pintu3") && objectStatus[Kunci3]== ObjectStatus.Used)
                       {
                            bathroom.gameObject.SetActive(true);
                            transform.position = posisiPintuDapurKamarMandi;    
                       }
                       else if (facedObject.name.Equals("Curtain"))
                       {
                           // The curtain and jacket items set completion flags rather than
                           // entering the inventory.
                           if (facedObject.childCount > 0 && facedObject.GetChild(0).gameObject.activeSelf)
                           {
                               IsBebekCompleted = true;
                               animator.SetTrigger("pick");
                               Destroy(facedObject.GetChild(0).gameObject);
                           }
                           facedObject.GetComponent<Animator>().SetTrigger("bukacurtain");
                       }
                       else if (facedObject.name.Equals("Kunci4"))
                       {
                           setStatus(Kunci4, ObjectStatus.Picked);
                           Destroy(facedObject.gameObject);
                       }
                       else if (facedObject.name.Equals("Pintu4") && objectStatus[Kunci4] == ObjectStatus.Used)
                       {
                           bedroom.gameObject.SetActive(true);
                           transform.position = posisiBacaKamarTidur;
                       }
                       else if (facedObject.name.Equals("PintuKamar"))
                       {
                           bedroom.gameObject.SetActive(false);
                           transform.position = posisiKamarTidurBaca;
                       }
                       else if (facedObject.name.Equals("KunciLemari"))
                       {
                           setStatus(KunciLemari, ObjectStatus.Picked);
                           Destroy(facedObject.gameObject);
                       }
                       else if (facedObject.name.Equals("LemariJaket"))
                       {
                           if (facedObject.childCount > 0 && facedObject.GetChild(0).gameObject.activeSelf)
                           {
                               IsJaketCompleted = true;
                               animator.SetTrigger("pick");
                               Destroy(facedObject.GetChild(0).gameObject);
                           }
                       }
                       else if (facedObject.name.Equals("PintuSecret"))
                       {
                           secretroom.gameObject.SetActive(true);
                           transform.position = posisiGudangSecret;
                       }
                        else if (facedObject.name.Equals("PintuSecret2"))
                        {
                            secretroom.gameObject.SetActive(false);
                            transform.position = posisiSecretGudang;
                        }
                       else if (facedObject.name.Equals("KunciEmas"))
                       {
                           setStatus(KunciEmas, ObjectStatus.Picked);
                           Destroy(facedObject.gameObject);
                       }
                       else if (facedObject.name.Equals("Kunci5"))
                       {
                           setStatus(Kunci5, ObjectStatus.Picked);
                           Destroy(facedObject.gameObject);
                       }

                   }
                   else if (IsJumpAllowed || IsGrounded)
                   {
                       animator.SetBool("isjumping", true);
                       rigidbody2D.AddForce(new Vector2(0, jumpStrength));
                       IsGrounded = false;    
                   }
               }
               
			} else if(Input.GetKey( KeyCode.Space ))
            {
                if (facedObject != null && facedObject.name.Equals("PushArea"))
                {
                    animator.SetBool("ispushing", true);
                    facedObject.transform.parent.collider2D.isTrigger = false;
                    facedObject.transform.parent.rigidbody2D.isKinematic = false;                    
                }   
            }
            else if (Input.GetKeyUp(KeyCode.Space) && animator.GetBool("ispushing"))
            {
                animator.SetBool("ispushing", false);
            }
        }
        else
        {
            // Climbing sets velocity horizontally at goingUpStrength in the facing direction;
            // going down moves diagonally at a quarter of it. Example: goingUpStrength 4 facing
            // right gives (4, 0) up and (1, -1) down.
            if (IsGoingUp)
            {
                if (IsFaceLeft)
                {
                    rigidbody2D.velocity = new Vector2(-goingUpStrength, 0);
                }
                else
                {
                    rigidbody2D.velocity = new Vector2(goingUpStrength, 0);
                }
                IsWalking = true;
            }
            else if (IsGoingDown)
            {
                if (IsFaceLeft)
                {
                    rigidbody2D.velocity = new Vector2(-goingUpStrength / 4, -goingUpStrength / 4);
                }
                else
                {
                    rigidbody2D.velocity = new Vector2(goingUpStrength / 4, -goingUpStrength / 4);
                }
                IsWalking = true;
            }
            
        }
    }
}

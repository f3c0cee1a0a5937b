/*
 * Drives one grid player in turns. During a turn window it records the last key held. When the
 * window closes, it plays that action over frameToMove frames: moving, firing a proiettile or
 * placing a mine. It then snaps to whole units and starts the next turn. Settings come from the
 * Manager object, and the object name (Red, Green, Yellow or Blue) picks the key bindings. It also
 * handles catching thieves, being hit, the win check, and the on-screen message and game-over
 * button.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Seconds since this player's current turn window opened; reset to 0 when an action finishes.
    /// </summary>
    private float time;
    /// <summary>
    /// Length of the input window, copied from Timer at Start and again after each action.
    /// </summary>
    private float timeOfATurn;

    /// <summary>
    /// Values 0..3 match the first four Actions, in the same order.
    /// </summary>
    public enum Direction { up, right, down, left };
    private Direction direction;
	
	public GUIStyle guiStyle;

    /// <summary>
    /// The order matters: range checks from up to left select the four moves, and the int value is
    /// sent to the animator's direction parameter, so idle is 4 and action is 5.
    /// </summary>
    private enum Actions { up, right, down, left, idle, action};
    /// <summary>
    /// Grid units per move action; grows with repeated moves in one direction and drops to 1 on
    /// hitting a wall.
    /// </summary>
    private int speed = 1;

    private Animator animator;

    private Actions thisAction = Actions.idle;
    private Actions previousAction = Actions.idle;

    /// <summary>
    /// An action spans frameToMove frames. Frame 0 sets speed, the middle frames move, and the
    /// frame where actualFrame reaches frameToMove ends the turn.
    /// </summary>
    private int frameToMove;
    private int actualFrame;
    
    private KeyCode[] keys = new KeyCode[5];

    public enum Poverups { pistol, mine, trappola, nothing};
    public Poverups poverup = Poverups.nothing;

    /// <summary>
    /// Used only to call spar, which instantiates the real proiettile and sets up its own shoot
    /// component.
    /// </summary>
    private shoot shoot = new shoot();

    private Timer timer;

    public GameObject proiettile;
    public GameObject minaSprite;
    public bool thief;
    /// <summary>
    /// Setting Thief replaces the message rather than appending to it, and swaps the animator
    /// controller. Invert changes the field directly and leaves the message alone.
    /// </summary>
    public bool Thief{get{return thief;}set{thief = value; if(thief)
                                         {message = ToString() + " is a thief";
                                            this.GetComponent<Animator>().runtimeAnimatorController = thiefController;}
                                         else
                                         {message = "\n\n" + ToString() + " has to capture him";
                                            this.GetComponent<Animator>().runtimeAnimatorController =copController;
                                         }
                                             animator = this.GetComponent<Animator>();
                                        }}
    private bool gameOver;
    public bool GameOver {get{return gameOver;} set{gameOver = value;}}

    public RuntimeAnimatorController thiefController;
    public RuntimeAnimatorController copController;
	
	private InitializationManager.moveMode moveMode;
    private string message = string.Empty;
	/// <summary>
	/// The setter appends, so several events stack up in one label. The text is cleared when this
	/// player's next action begins.
	/// </summary>
	public string Message {get{return message;} set{message+=value;}}
    // Use this for initialization
    void Start()
    {
        // Every lookup in Start needs an object tagged Manager that has an InitializationManager.
        speed = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().playerSpeed;
        frameToMove = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().frameToMove;
        moveMode = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().mode;

        if (ToString() == "Red")
                keys = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().redKeys;
        if (ToString() == "Green")
                keys = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().greenKeys;
        if (ToString() == "Yellow")
            keys = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().yellowKeys;
        if (ToString() == "Blue")
            keys = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().blueKeys;

        // Needs a Timer on the object named Main Camera; it is switched off and on around each
        // action.
        timer = GameObject.Find("Main Camera").GetComponent<Timer>();
        timeOfATurn = timer.TimeOfATurn;

        // Resets a time scale that an earlier scene may have left at zero, through pause or game
        // over, or raised through Timer.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameOver)
            return;

        // Each surviving player runs this check, so the last Player-tagged object declares itself
        // winner and freezes time. gameOver then stops this Update and shows the menu button in
        // OnGUI.
        if (GameObject.FindGameObjectsWithTag("Player").Length <= 1)
        {
            Message = "\n" + ToString() + " won";
            gameOver = true;
            Time.timeScale = 0;
        }

        time += Time.deltaTime;

        //set move
        bool conditionOnMove = true;
        // In waitOtherMove, input is accepted while any player still on the board is idle.
        if (moveMode == InitializationManager.moveMode.waitOtherMove)
        {
            conditionOnMove = (GameObject.Find("Red") != null && GameObject.Find("Red").GetComponent<PlayerController>().thisAction == Actions.idle) ||
                                (GameObject.Find("Green") != null && GameObject.Find("Green").GetComponent<PlayerController>().thisAction == Actions.idle);
            if (GameObject.Find("Yellow") != null)
                conditionOnMove = conditionOnMove || GameObject.Find("Yellow").GetComponent<PlayerController>().thisAction == Actions.idle;

            if (GameObject.Find("Blue") != null)
                conditionOnMove = conditionOnMove || GameObject.Find("Blue").GetComponent<PlayerController>().thisAction == Actions.idle;

        }
        else
            conditionOnMove = true;
        if (time < timeOfATurn && conditionOnMove)
        {
            // Later checks overwrite earlier ones, so with several keys held the priority is
            // action, down, up, right, then left. The choice keeps its value until the window
            // closes.
            if (Input.GetKey(keys[3]))
                thisAction = Actions.left;
            if (Input.GetKey(keys[1]))
                thisAction = Actions.right;
            if (Input.GetKey(keys[0]))
                thisAction = Actions.up;
            if (Input.GetKey(keys[2]))
                thisAction = Actions.down;

            if (Input.GetKey(keys[4]))
                thisAction = Actions.action;
        }

        //applichiamo il movimento
        else
        {
            // Reached once time passes timeOfATurn, or in waitOtherMove when no player is idle.
            // Stopping the Timer also zeroes its displayed countdown.
            animator.SetInteger("direction", (int)thisAction);
            timer.IsActive = false;

            if (actualFrame == 0)
            {
				message = string.Empty;
                // With playerSpeed 1, three right moves in a row cover 1, 2 and 3 units. Any other
                // action in between, including an idle turn, resets the chain.
                if (thisAction == previousAction && thisAction <= Actions.left && thisAction >= Actions.up)
                    speed++;
                else
                    speed = GameObject.FindGameObjectWithTag("Manager").GetComponent<InitializationManager>().playerSpeed;

				actualFrame++;
            }
            else
            {
                if (thisAction <= Actions.left && thisAction >= Actions.up)
                    Move((float)speed / frameToMove);

                actualFrame++;

                if (actualFrame == frameToMove)
                {
                    // The action uses the held power-up once and clears it. Other power-up values
                    // pass through the switch with no effect.
                    if(thisAction == Actions.action)
                    {
                        switch(poverup)
                        {
                            case Poverups.pistol:
                                shot();
                                poverup = Poverups.nothing;
                                break;

                            case Poverups.mine:
                                GameObject mina = (GameObject)Instantiate(minaSprite, this.transform.position, Quaternion.identity);
                                // placedBy lets the mine credit its kill message to this player.
                                mina.gameObject.GetComponent<mine>().placedBy = this.gameObject;
                                poverup = Poverups.nothing;
                                break;
                        }
                    }
                    actualFrame = 0;
                    time = 0;
                    previousAction = thisAction;
                    // Going back to idle ends the action and lets waitOtherMove players accept
                    // input again.
                    thisAction = Actions.idle;
                    animator.SetInteger("direction", (int)thisAction);
                    // Every player shares this Timer, so whichever player finishes restarts it,
                    // and its turn length is read again.
                    timer.IsActive = true;
                    timeOfATurn = timer.TimeOfATurn;

                    // With frameToMove = 10 and speed = 1, nine moving frames cover 0.9 units, and
                    // rounding lands the player on the next whole cell.
                    transform.position = new Vector3(Mathf.Round(transform.position.x), Mathf.Round(transform.position.y), 0f);
                }
            }
        }
    }

    /// <summary>
    /// Shifts the player by dist along the current move action and records it as the facing
    /// direction that shot uses. Non-move actions change neither position nor facing.
    /// </summary>
    void Move(float dist)
    {
        if (thisAction == Actions.left)
        {
            transform.position += new Vector3(-dist, 0);
            direction = Direction.left;
        }
        if (thisAction == Actions.right)
        {
            transform.position += new Vector3(dist, 0);
            direction = Direction.right;
        }
        if (thisAction == Actions.up)
        {
            transform.position += new Vector3(0, dist);
            direction = Direction.up;
        }
        if (thisAction == Actions.down)
        {
            transform.position += new Vector3(0, -dist);
            direction = Direction.down;

        }
    }

    /// <summary>
    /// Spawns the proiettile one unit ahead of the player in its last facing; for example, at (4,2)
    /// facing left it appears at (3,2). Before any move, direction holds its default value, up.
    /// </summary>
    void shot()
    {
        Vector2 pos = new Vector2(0,0);
        switch (direction)
        {
            case Direction.up:
                pos = new Vector2(0,1);
                break;
            case Direction.down:
                pos = new Vector2(0,-1);
                break;
            case Direction.left:
                pos = new Vector2(-1,0);
                break;
            case Direction.right:
                pos = new Vector2(1,0);
                break;
        }
        pos += (Vector2)this.transform.position;
        shoot.spar(proiettile, pos.x, pos.y, direction, this.gameObject);
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag.Equals("Proiettile"))
        {
            // The kill message goes to the shooter, found through the proiettile's FiredBy, so it
            // stays on screen after this player is destroyed.
            other.gameObject.GetComponent<shoot>().FiredBy.gameObject.GetComponent<PlayerController>().Message = ToString() + " has been hit by a\nproiettile and died";
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
        if (other.gameObject.tag.Equals("Wall"))
        {
            // Hitting a wall drops the speed streak back to 1.
            speed = 1;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Both players get this trigger, but only the non-thief's call passes, so a thief is
        // removed only by a cop.
        if (other.gameObject.tag.Equals("Player") && !thief && other.GetComponent<PlayerController>().thief)
        {
            Message = "\n" + ToString() + " has caught the ladro " + other.gameObject.name;
            Destroy(other.gameObject);
        }
    }

	void OnGUI()
	{
		// Every player draws its label in the same rectangle; the leading newlines in the messages
		// put their text on different lines.
		if (message != string.Empty)
			GUI.Label(new Rect(Screen.width*0.3f, Screen.height*0.3f, Screen.width*0.3f, Screen.height*0.1f), message, guiStyle);
		
		if (gameOver)
			if (GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.7f, Screen.width*0.3f, Screen.height*0.1f), "Click to go to main menu", guiStyle))
				Application.LoadLevel("inizio");
	}
	
    /// <summary>
    /// Returns the object name, which Start uses to choose key bindings and other scripts use for
    /// lookups, so the names Red, Green, Yellow and Blue must be kept.
    /// </summary>
    public override string ToString()
    {
        return gameObject.name;
    }

    /// <summary>
    /// Flips the role without going through Thief, so only the animator controller changes and the
    /// message stays.
    /// </summary>
    public void Invert()
    {
        thief = !thief;
        ApplySprites();
    }

    public void ApplySprites()
    {
        if(thief)
            GetComponent<Animator>().runtimeAnimatorController = thiefController;
        else
            GetComponent<Animator>().runtimeAnimatorController = copController;
    }
}

/*
 * Runs a boss fight in which a head directs two hands and is hurt only through a series of doors.
 * AGRO or FORCE_AGRO revives the hands and starts a THINKING countdown, and when that runs out
 * DECIDE gives the hands orders. The hands report back through MISSION_COMPLETE, DEAD_HAND,
 * NODE_HIT and HOLLOW_MECHANIC. Once both hands are dead a door opens, and hitting its node puts
 * the head in WAITING until the player comes near; that counts the door and either revives the
 * hands or, on the third door, kills the head. FRAMES is shared between the countdowns and
 * DECIDE's random roll.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ROCK_HEAD : MonoBehaviour
{
    public enum CONTROL_STATE
    {
        IDLE,
        ACTING,
        THINKING,
        DEAD,
        LOCKED,
        WAITING
    }
    /// <summary>
    /// LOCKED has no case of its own in FixedUpdate, so after the finish the head only keeps
    /// following the player with its eyes.
    /// </summary>
    private CONTROL_STATE STATUS;

    /// <summary>
    /// Number of doors already counted, from 0 up; it indexes DOORS, chooses between single and
    /// double shots in DECIDE and sets the animator HP as 3 - DOOR.
    /// </summary>
    private int DOOR;
    public List<GameObject> DOORS;

    private Animator ANIM;

    public ROCK_HAND LEFT;
    public ROCK_HAND RIGHT;

    public Enemy.DIFFICULTY MODE;

    public GameObject TOTEMS;

    /// <summary>
    /// Frames left in the current countdown, but DECIDE overwrites it with its 0-99 roll, so every
    /// path into THINKING or DEAD sets it again first.
    /// </summary>
    private int FRAMES;

    private IEnumerator Sequence;

    #region HOLLOW_MODE
    private GameObject SPIKES;
    private GameObject CLAP_FX;

    #endregion

    #region ANIMATOR

    public Animator PUFF;
    public Animator MOUTH;
    public Animator EYES;
    public Animator EYE_LIDS;

    public Animator ROCK_SPIKES;

    #endregion

    private void Awake()
    {
        // Only one head may be the level's massive enemy; a second instance removes itself before
        // touching its hands.
        if(GameMaster.GM.MASSIVE_ENEMY != null)
        {
            Destroy(gameObject);
            return;
        }
        // The hands stay disabled until AGRO or FORCE_AGRO, so they do nothing before the fight
        // starts.
        LEFT.enabled = false;
        RIGHT.enabled = false;
        ANIM = GetComponent<Animator>();
        // The spike and feather spray prefabs are loaded only for HOLLOW, the one mode in which
        // HOLLOW_MECHANIC instantiates them.
        if(MODE == Enemy.DIFFICULTY.HOLLOW)
        {
            SPIKES = Resources.Load<GameObject>("BOSSES/LEER_SPIKES");
            CLAP_FX = Resources.Load<GameObject>("BOSSES/FEATHER_SPRAY");
        }
    }

    #region NORMAL_AGRO

    public void FORCE_AGRO()
    {
        // Unlike AGRO, this detaches the head from its parent and registers it as the massive
        // enemy, which makes any later head's Awake destroy itself.
        transform.parent = null;
        GameMaster.GM.MASSIVE_ENEMY = GetComponent<Enemy>();
        // Stores the player's HP at the start of the fight on the level.
        GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;
        ANIM.SetTrigger("REVIVE");
        TOTEMS.SetActive(true);
        LEFT.enabled = true;
        RIGHT.enabled = true;
        LEFT.REVIVE();
        RIGHT.REVIVE();
        FRAMES = 60;
        STATUS = CONTROL_STATE.THINKING;
    }

    public void AGRO()
    {
        GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;
        ANIM.SetTrigger("REVIVE");
        TOTEMS.SetActive(true);
        LEFT.enabled = true;
        RIGHT.enabled = true;
        LEFT.REVIVE();
        RIGHT.REVIVE();
        FRAMES = 60;
        STATUS = CONTROL_STATE.THINKING;
    }

    /// <summary>
    /// Called when a hand dies: once both are dead the mouth opens and the current door appears,
    /// otherwise only the hurt animation plays.
    /// </summary>
    public void DEAD_HAND()
    {
        if (HAND_CHECK()) OW();
        else ANIM.SetTrigger("OW");
    }

    private void FixedUpdate()
    {
        // On player death the fight is reset: DOOR goes back to 0 and the component disables
        // itself, though the switch below still runs once this step with STATUS IDLE.
        if(GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD)
        {
            TOTEMS.SetActive(false);
            LEFT.enabled = false;
            RIGHT.enabled = false;
            DOOR = 0;
            this.enabled = false;
            STATUS = CONTROL_STATE.IDLE;
            ANIM.SetTrigger("SLEEP");
        }

        switch (STATUS)
        {
            case CONTROL_STATE.ACTING:
                // With one hand dead, the head decides again each time the surviving hand is IDLE,
                // which keeps that single hand busy.
                if(RIGHT.STATE == ROCK_HAND.STATUS.IDLE && LEFT.STATE == ROCK_HAND.STATUS.DEAD) { DECIDE(); }
                if(LEFT.STATE == ROCK_HAND.STATUS.IDLE && RIGHT.STATE == ROCK_HAND.STATUS.DEAD) { DECIDE(); }
                break;
            case CONTROL_STATE.DEAD:
                // This is the 25-frame wait set when the third door falls; the finish also waits
                // until the player is grounded and alive, and switching to LOCKED keeps it from
                // running twice.
                FRAMES--;
                if(FRAMES <= 0 && GameMaster.GM.PC.Grounded && GameMaster.GM.PC.PSTATUS != PlayerCharacter.STATUS.DEAD)
                {
                    STATUS = CONTROL_STATE.LOCKED;
                    // Only NORMAL grants achievement 1 and completes the level here; HOLLOW
                    // already handed over to HARD_MODE.DEFEATED when the third door was counted.
                    switch(MODE)
                    {
                        case Enemy.DIFFICULTY.NORMAL:
                            GameMaster.GM.GrantAchievement(1);
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                            GameMaster.GM.LevelComplete(true);
                            break;
                        default: break;
                    }
                }
                break;
            case CONTROL_STATE.WAITING:
                // This runs only once the player is left of a point 120 units right of the head,
                // and each pass through it counts one door.
                if(GameMaster.GM.PC.transform.position.x < transform.position.x+120)
                {
                    DOOR++;
                    if(DOOR >= 3)
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(37);
                        ANIM.SetInteger("HP", 0);
                        EYE_LIDS.SetBool("OPEN", false);
                        // The head enters DEAD only when the player is in NORMAL status; otherwise
                        // it stays WAITING and this branch runs again on a later step.
                        if(GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.NORMAL)
                        {
                            GameMaster.GM.PC.CutsceneLock(true);
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                            if(MODE == Enemy.DIFFICULTY.HOLLOW)
                            {
                                GameMaster.GM.PC.CutsceneLock(false);
                                GetComponent<HARD_MODE>().DEFEATED();
                            }
                            FRAMES = 25;
                            STATUS = CONTROL_STATE.DEAD;
                        }
                    }
                    else
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(79);
                        // Animator HP follows the doors left: it is 2 after the first door and 1
                        // after the second.
                        ANIM.SetInteger("HP", 3 - DOOR);
                        MOUTH.SetTrigger("CLOSE");
                        PUFF.SetTrigger("PUFF");
                        // A 50-frame pause, shorter than the opening 60, before the revived hands
                        // act again.
                        FRAMES = 50;
                        STATUS = CONTROL_STATE.THINKING;
                        LEFT.REVIVE();
                        RIGHT.REVIVE();
                    }
                }
                break;
            // The eyes follow the player with a dead zone of 48 units on either side of the head's
            // x, and when the countdown ends control passes to DECIDE.
            case CONTROL_STATE.THINKING:
                if(GameMaster.GM.PC.transform.position.x > transform.position.x+48)//player is at the right side of the head
                {
                    EYES.SetBool("RIGHT", true);
                    EYES.SetBool("LEFT", false);
                }
                else if(GameMaster.GM.PC.transform.position.x < transform.position.x - 48)//player is at the left side of the head
                {
                    EYES.SetBool("RIGHT", false);
                    EYES.SetBool("LEFT", true);
                }
                else
                {
                    EYES.SetBool("RIGHT", false);
                    EYES.SetBool("LEFT", false);
                }
                FRAMES--;
                if(FRAMES <= 0)
                {
                    STATUS = CONTROL_STATE.IDLE;
                    DECIDE();
                }
                break;
            default:
                if (GameMaster.GM.PC.transform.position.x > transform.position.x + 48)//player is at the right side of the head
                {
                    EYES.SetBool("RIGHT", true);
                    EYES.SetBool("LEFT", false);
                }
                else if (GameMaster.GM.PC.transform.position.x < transform.position.x - 48)//player is at the left side of the head
                {
                    EYES.SetBool("RIGHT", false);
                    EYES.SetBool("LEFT", true);
                }
                else
                {
                    EYES.SetBool("RIGHT", false);
                    EYES.SetBool("LEFT", false);
                }
                break;
        }
    }

    private void DECIDE()
    {
        // FRAMES is reused as a roll from 0 to 99: 75-99 shoots, 50-74 claps both hands, 25-49
        // punches down or shoots, 16-24 swipes left and shoots right, and 0-15 swipes right and
        // shoots left.
        FRAMES = Random.Range(0, 100);
        if(FRAMES >= 75)
        {
            // From the second door on both hands shoot; before that a roll above 75 fires the left
            // hand and exactly 75 fires the right.
            if(DOOR >= 1)
            {
                LEFT.SHOOT();
                RIGHT.SHOOT();
            }
            else if(FRAMES > 75) { LEFT.SHOOT(); }
            else { RIGHT.SHOOT(); }
        }
        else if(FRAMES >= 50)
        {
            LEFT.COMMAND(ROCK_HAND.STATUS.CLAP);
            RIGHT.COMMAND(ROCK_HAND.STATUS.CLAP);
        }
        else if(FRAMES >= 25)
        {
            if (LEFT.STATE == ROCK_HAND.STATUS.IDLE && LEFT.STATE == ROCK_HAND.STATUS.IDLE)
            {
                LEFT.COMMAND(ROCK_HAND.STATUS.PUNCHING_DOWN);
                RIGHT.COMMAND(ROCK_HAND.STATUS.PUNCHING_DOWN);
            }
            else
            {
                LEFT.SHOOT();
                RIGHT.SHOOT();
            }
        }
        else if(FRAMES > 15)
        {
            LEFT.COMMAND(ROCK_HAND.STATUS.SWIPING);
            RIGHT.SHOOT();
        }
        else
        {
            RIGHT.COMMAND(ROCK_HAND.STATUS.SWIPING);
            LEFT.SHOOT();
        }

        // When called from ACTING the state stays as it is; when called from THINKING, the IDLE
        // set just before turns into ACTING.
        if(STATUS == CONTROL_STATE.IDLE) STATUS = CONTROL_STATE.ACTING;
    }
    #endregion

    #region TOOL_KIT

    /// <summary>
    /// True only when both hands are DEAD.
    /// </summary>
    private bool HAND_CHECK()
    {
        if (LEFT.STATE != ROCK_HAND.STATUS.DEAD) return false;
        if (RIGHT.STATE != ROCK_HAND.STATUS.DEAD) return false;
        return true;
    }

    public void OW()
    {
        EYE_LIDS.SetBool("OPEN", false);
        MOUTH.SetTrigger("OPEN");
        // DOORS needs an entry for each DOOR value reached before the head dies, so indices 0 to
        // 2.
        DOORS[DOOR].SetActive(true);
    }

    public void MISSION_COMPLETE()
    {
        // Called when a hand finishes an action; the head goes back to THINKING only when neither
        // hand is busy, with DEAD counting as finished.
        if(INERT_CHECK(RIGHT.STATE) && INERT_CHECK(LEFT.STATE))
        {
            ACTION_OVER();
        }
    }

    private bool INERT_CHECK(ROCK_HAND.STATUS S)
    {
        switch (S)
        {
            case ROCK_HAND.STATUS.IDLE:
                return true;
            case ROCK_HAND.STATUS.DEAD:
                return true;
            default:
                return false;
        }
    }

    private bool DEAD_CHECK(ROCK_HAND.STATUS S)
    {
        if (S == ROCK_HAND.STATUS.DEAD) return true;
        return false;
    }

    /// <summary>
    /// True when the left hand is in TELEGRAPH or TELE_WAIT and the right hand is in TELEGRAPH,
    /// TELE_WAIT or DEAD; a dead left hand gives false.
    /// </summary>
    public bool CLAP_CHECK()
    {
        switch (LEFT.STATE)
        {
            case ROCK_HAND.STATUS.TELEGRAPH:
                switch(RIGHT.STATE)
                {
                    case ROCK_HAND.STATUS.TELEGRAPH:
                        return true;
                    case ROCK_HAND.STATUS.TELE_WAIT:
                        return true;
                    case ROCK_HAND.STATUS.DEAD:
                        return true;
                }
                break;
            case ROCK_HAND.STATUS.TELE_WAIT:
                switch (RIGHT.STATE)
                {
                    case ROCK_HAND.STATUS.TELEGRAPH:
                        return true;
                    case ROCK_HAND.STATUS.TELE_WAIT:
                        return true;
                    case ROCK_HAND.STATUS.DEAD:
                        return true;
                }
                break;
        }    
        return false;
    }

    /// <summary>
    /// Applies the same state rule as CLAP_CHECK.
    /// </summary>
    public bool SLAM_CHECK()
    {
        switch (LEFT.STATE)
        {
            case ROCK_HAND.STATUS.TELEGRAPH:
                switch (RIGHT.STATE)
                {
                    case ROCK_HAND.STATUS.TELEGRAPH:
                        return true;
                    case ROCK_HAND.STATUS.TELE_WAIT:
                        return true;
                    case ROCK_HAND.STATUS.DEAD:
                        return true;
                }
                break;
            case ROCK_HAND.STATUS.TELE_WAIT:
                switch (RIGHT.STATE)
                {
                    case ROCK_HAND.STATUS.TELEGRAPH:
                        return true;
                    case ROCK_HAND.STATUS.TELE_WAIT:
                        return true;
                    case ROCK_HAND.STATUS.DEAD:
                        return true;
                }
                break;
        }
        return false;
    }
    #endregion

    #region REVERSE_DELEGATES

    private void ACTION_OVER()
    {
        // A 120-frame pause after each completed action, twice the opening wait.
        FRAMES = 120;
        STATUS = CONTROL_STATE.THINKING;
    }

    /// <summary>
    /// Closes the current door and waits for the player to come within range, at which point
    /// FixedUpdate counts it.
    /// </summary>
    public void NODE_HIT()
    {
        EYE_LIDS.SetBool("OPEN", true);
        DOORS[DOOR].SetActive(false);
        STATUS = CONTROL_STATE.WAITING;
    }

    public void HOLLOW_MECHANIC(ROCK_HAND.STATUS RHS)
    {
        // In HOLLOW the punch and the clap each spawn a hazard at the active room's x and the
        // right hand's height, but only while both hands are alive; the punch sound plays either
        // way.
        if(MODE == Enemy.DIFFICULTY.HOLLOW)
        {
            switch(RHS)
            {
                case ROCK_HAND.STATUS.PUNCHING_DOWN:
                    if (!DEAD_CHECK(RIGHT.STATE) && !DEAD_CHECK(LEFT.STATE))
                        Instantiate(SPIKES, new Vector3(GameMaster.GM.ActiveRoom.transform.position.x, RIGHT.transform.position.y), transform.rotation);
                    MotherBrain.MB.PLAY_ENEMY_SFX(69);
                    break;
                case ROCK_HAND.STATUS.CLAP:
                    MotherBrain.MB.PLAY_ENEMY_SFX(69);
                    if (!DEAD_CHECK(RIGHT.STATE) && !DEAD_CHECK(LEFT.STATE))
                        Instantiate(CLAP_FX, new Vector3(GameMaster.GM.ActiveRoom.transform.position.x, RIGHT.transform.position.y), transform.rotation);
                    break;
            }
        }
        else
        {
            // Otherwise the punch moves the single ROCK_SPIKES animator to a living hand, offset
            // (-16, -8) from the right hand or (16, -8) from the left, and prefers the right hand;
            // a clap only plays the sound.
            switch (RHS)
            {
                case ROCK_HAND.STATUS.PUNCHING_DOWN:
                    MotherBrain.MB.PLAY_ENEMY_SFX(69);
                    if (!DEAD_CHECK(RIGHT.STATE) && !DEAD_CHECK(LEFT.STATE))
                    {
                        ROCK_SPIKES.transform.position = RIGHT.transform.position + new Vector3(-16, -8);
                        ROCK_SPIKES.SetTrigger("FIRE");
                    }
                    else if(!DEAD_CHECK(RIGHT.STATE))
                    {
                        ROCK_SPIKES.transform.position = RIGHT.transform.position + new Vector3(-16, -8);
                        ROCK_SPIKES.SetTrigger("FIRE");
                    }
                    else if(!DEAD_CHECK(LEFT.STATE))
                    {
                        ROCK_SPIKES.transform.position = LEFT.transform.position + new Vector3(16, -8);
                        ROCK_SPIKES.SetTrigger("FIRE");
                    }
                    break;
                case ROCK_HAND.STATUS.CLAP:
                    MotherBrain.MB.PLAY_ENEMY_SFX(69);
                    break;
            }
        }
    }

    #endregion
}

/*
 * Runs a three-hit boss as a frame-counted state machine driven from FixedUpdate: STATUS picks
 * what each tick does, and ANIMATION_DELAY counts FRAMES down before ANIMATION_DELAY_OVER
 * dispatches on NEXT_ACTION. Between box rounds it spends ACTIONS on attacks, either spike balls
 * or clones, chosen in DECIDE_ACTION. When ACTIONS reaches zero it flies up, drops and shuffles
 * the boxes, reusing ACTIONS as the shuffle count. Each round ends with a call to the public
 * REVEAL, which laughs and returns to idle, or STUN, which costs one HP. AGRO starts the fight
 * after Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class TEDRA : MonoBehaviour
{
    #region STATUS
    public enum STATE
    {
        INACTIVE, IDLE, SHUFFLING, OW, MOVEMENT_DELAY, ANIMATION_DELAY, SPIKE, CLONING, BOXING, DEAD, DROPPING, PRE_DROP, START_IDLE
    }
    /// <summary>
    /// STATUS starts as INACTIVE, the first enum member, so FixedUpdate does nothing until AGRO;
    /// NEXT_ACTION is read by ANIMATION_DELAY_OVER and ARRIVED.
    /// </summary>
    STATE STATUS; STATE NEXT_ACTION;
    int HP = 3;

    int DICE;
    Collider2D COLL; Animator ANIM;
    public List<TEDRA_BALL> SPIKE_BALLS;
    GameObject CLONE; public Transform CLONE_HOST; int CUR_CLONE;
    List<TEDRA_BOX.DEST> LOCS = new List<TEDRA_BOX.DEST>();
    public List<TEDRA_BOX> BOXES;
    /// <summary>
    /// Starts at 2, so the first two decisions are attacks and the third opens a box round; while
    /// shuffling it counts the shuffles left instead.
    /// </summary>
    int ACTIONS = 2;
    int FRAMES;
    int CLONES; float YSPEED;
    Material FAKE_MAT, REAL_MAT;
    Vector3 MOV_TAR;
    public TEDRA_BALL SPIKE_BALL;
    public TEDRA_BOX.DEST BOX_PICK;
    #endregion

    private void Awake()
    {
        COLL = GetComponent<Collider2D>();
        COLL.enabled = false;
        ANIM = GetComponent<Animator>();
        FAKE_MAT = Resources.Load<Material>("MATS/SETA_MAT");
        REAL_MAT = Resources.Load<Material>("MATS/ENEMY_MAT");
        CLONE = Resources.Load<GameObject>("BOSSES/TEDRA_CLONE");

        GameMaster.GM.TEDRA_CUTSCENE(true, this);
        ANIM.SetTrigger("FIGHT_LAUGH");
    }

    public void AGRO()
    {
        GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;
        // 180 ticks of START_IDLE pass before the first decision.
        FRAMES = 180;
        STATUS = STATE.START_IDLE;
    }

    private void FixedUpdate()
    {
        switch(STATUS)
        {
            case STATE.MOVEMENT_DELAY:
                // MoveTowards lands exactly on the target, so the equality test ends the move;
                // STATUS is set before ARRIVED so ARRIVED can replace it.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * 2f);
                if (transform.localPosition == MOV_TAR) { STATUS = STATE.INACTIVE; ARRIVED(); }
                break;
            case STATE.START_IDLE:
                FRAMES--;
                if (FRAMES <= 0) { DECIDE_ACTION(); }
                break;
            case STATE.IDLE:
                FRAMES--;
                if (FRAMES <= 0) { DECIDE_ACTION(); }
                //MOVE
                if (transform.localPosition == MOV_TAR) { MOV_TAR = new Vector3(Random.Range(-120, 120), Random.Range(-48, 48), 0); }
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * 1f);
                break;
            case STATE.SHUFFLING:
                if (BOX_CHECK())
                {
                    // Here ACTIONS counts shuffles: at HP 3 BOX_PARTY gives 3, so the first
                    // shuffle, two RE_SHUFFLE calls, then GAME_ON at zero.
                    ACTIONS--;
                    if(ACTIONS <= 0)
                    {
                        // INACTIVE does nothing per tick; the boss waits here for REVEAL or STUN.
                        STATUS = STATE.INACTIVE;
                        foreach(TEDRA_BOX B in BOXES) { B.GAME_ON(); }
                    }
                    else
                    {
                        STATUS = STATE.INACTIVE;
                        RE_SHUFFLE();
                    }
                }
                break;
            case STATE.CLONING:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    CLONES--;
                    GameObject OBJ = Instantiate(CLONE, GameMaster.GM.ActiveRoom.transform.position + new Vector3(Random.Range(-120, 120), Random.Range(-48, 48), 0f), transform.rotation);
                    OBJ.transform.parent = CLONE_HOST;
                    if (CLONES <= 0)
                    {
                        ANIM.SetBool("CLONING", false);
                        FRAMES = 66;
                        STATUS = STATE.ANIMATION_DELAY;
                        NEXT_ACTION = STATE.IDLE;
                    }
                    else { FRAMES = 30; }
                }
                break;
            case STATE.ANIMATION_DELAY:
                FRAMES--; if (FRAMES <= 0) { ANIMATION_DELAY_OVER(); }
                break;
            case STATE.DROPPING:
                // Falls 0.16 faster per tick from -1, clamped; the step is rounded to whole units,
                // so -1.16 moves 1 and the -4.5 cap moves 4, since RoundToInt rounds halves to
                // even.
                YSPEED = Mathf.Clamp(YSPEED - 0.16f, -4.5f, 6f);
                transform.position += Vector3.up * Mathf.RoundToInt(YSPEED);
                // The step is applied to world position but the landing test and snap use local y
                // of -48.
                if (transform.localPosition.y <= -48) 
                { 
                    transform.localPosition = new Vector3(transform.localPosition.x, -48, 0f);
                    BEGIN_SHUFFLE();
                }
                break;
        }
    }

    private void ANIMATION_DELAY_OVER()
    {
        switch (NEXT_ACTION)
        {
            // The box round chains here: PRE_DROP spawns boxes and waits 50 ticks, DROPPING starts
            // the fall, and SHUFFLING runs after BEGIN_SHUFFLE.
            case STATE.PRE_DROP:
                FRAMES = 50;
                NEXT_ACTION = STATE.DROPPING;
                STATUS = STATE.ANIMATION_DELAY;
                // Boxes get 5 - HP: 2 at HP 3, 4 at HP 1.
                foreach (TEDRA_BOX B in BOXES) { B.SPAWN(this, 5 - HP); }
                break;
            case STATE.DROPPING:
                ANIM.SetBool("BOX", false);
                YSPEED = -1f;
                STATUS = STATE.DROPPING;
                break;
            case STATE.SHUFFLING:
                MotherBrain.MB.PLAY_ENEMY_SFX(58);
                LOCS.Clear(); LOCS.Add(TEDRA_BOX.DEST.LOC_A); LOCS.Add(TEDRA_BOX.DEST.LOC_B); LOCS.Add(TEDRA_BOX.DEST.LOC_C);
                foreach (TEDRA_BOX B in BOXES) 
                {
                    // Each box draws a distinct destination, which is removed from LOCS, so BOXES
                    // must hold at most three.
                    DICE = Random.Range(0, LOCS.Count); B.SHUFFLE(LOCS[DICE]); LOCS.RemoveAt(DICE); }
                STATUS = STATE.SHUFFLING;
                break;
            case STATE.SPIKE:
                ANIM.SetBool("SPIKE", false);
                SPIKE_PARTY();
                break;
            case STATE.CLONING:
                STATUS = STATE.CLONING;
                break;
            case STATE.IDLE:
                // Idle lasts 30..79 ticks.
                FRAMES = Random.Range(30, 80);
                STATUS = STATE.IDLE;
                break;
            default:
                // Any NEXT_ACTION without a case goes straight to a new decision.
                STATUS = STATE.INACTIVE;
                DECIDE_ACTION();
                break;
        }
    }

    private void ARRIVED()
    {
        // Only the box-round approach waits for arrival; the BOX animation then plays for 30
        // ticks.
        if(NEXT_ACTION == STATE.PRE_DROP)
        {
            ANIM.SetBool("BOX", true);
            FRAMES = 30;
            STATUS = STATE.ANIMATION_DELAY; 
        }

    }

    private void DECIDE_ACTION()
    {
        if (ACTIONS <= 0) 
        { 
            // With no attacks left a box round starts, and BOX_PARTY also refills ACTIONS.
            BOX_PARTY(); //AND SET ACTIONS BASED ON HP
        }
        else
        {
            ACTIONS--;
            // DICE is 0..99: 25..99 (75%) tries spikes, and falls back to cloning if any ball is
            // not IDLE; 0..24 clones.
            DICE = Random.Range(0, 100);
            if (DICE >= 25)
            {
                if(BALL_CHECK())
                {
                    ANIM.SetBool("SPIKE", true);
                    // A 52-tick windup before SPIKE_PARTY.
                    FRAMES = (int)(26f * 2f);
                    STATUS = STATE.ANIMATION_DELAY;
                    NEXT_ACTION = STATE.SPIKE;
                }
                else
                {
                    // 4 - HP clones: 1 at HP 3, 3 at HP 1.
                    CLONES = 4 - HP;
                    ANIM.SetBool("CLONING", true);
                    FRAMES = 18;
                    STATUS = STATE.ANIMATION_DELAY;
                    NEXT_ACTION = STATE.CLONING;
                }
            }
            else
            {
                CLONES = 4 - HP;
                ANIM.SetBool("CLONING", true);
                FRAMES = 18;
                STATUS = STATE.ANIMATION_DELAY;
                NEXT_ACTION = STATE.CLONING;
            }
        }
    }

    #region ACTIONS

    private void BOX_PARTY()
    {
        FRAMES = 50;
        // Flies to (0, 32, 0) in local space before the drop.
        MOV_TAR = Vector3.up * 32f;
        NEXT_ACTION = STATE.PRE_DROP;
        STATUS = STATE.MOVEMENT_DELAY;
        // The shuffle count rises as HP falls: 3 at HP 3, 5 at HP 2, 7 at HP 1.
        if (HP <= 1)
        {
            ACTIONS = 7;
        }
        else if(HP <= 2)
        {
            ACTIONS = 5;
        }
        else { ACTIONS = 3; }
    }

    private void SPIKE_PARTY()
    {
        DICE = Random.Range(0, 100);
        // Above HP 2 one row of three balls drops: DICE 51..99 picks balls 0..2, else 3..5.
        if(HP > 2)
        {
            if(DICE > 50)
            {
                SPIKE_BALLS[0].DROP(12, false);
                SPIKE_BALLS[1].DROP(12, false);
                SPIKE_BALLS[2].DROP(12, false);
                // DROP is called once more with true on a random ball of the same row;
                // Random.Range(0, 3) gives 0..2.
                SPIKE_BALLS[Random.Range(0, 3)].DROP(12, true);
            }
            else
            {
                SPIKE_BALLS[3].DROP(12, false);
                SPIKE_BALLS[4].DROP(12, false);
                SPIKE_BALLS[5].DROP(12, false);
                SPIKE_BALLS[Random.Range(3, 6)].DROP(12, true);
            }
        }
        else
        {
            // At HP 2 or less four equally likely patterns: 76..99 drops all six, the others split
            // the rows between 12 and 120 as their first argument.
            if(DICE > 75)
            {
                foreach(TEDRA_BALL B in SPIKE_BALLS) { B.DROP(12, false); }
                SPIKE_BALLS[Random.Range(0, 6)].DROP(12, true);
            }
            else if (DICE > 50)
            {
                SPIKE_BALLS[3].DROP(12, false);
                SPIKE_BALLS[4].DROP(120, false);
                SPIKE_BALLS[5].DROP(120, false);
                SPIKE_BALLS[0].DROP(120, false);
                SPIKE_BALLS[1].DROP(120, false);
                SPIKE_BALLS[2].DROP(12, false);
                SPIKE_BALLS[Random.Range(0, 6)].DROP(12, true);
            }
            else if(DICE > 25)
            {
                SPIKE_BALLS[3].DROP(12, false);
                SPIKE_BALLS[4].DROP(12, false);
                SPIKE_BALLS[5].DROP(12, false);
                SPIKE_BALLS[0].DROP(120, false);
                SPIKE_BALLS[1].DROP(120, false);
                SPIKE_BALLS[2].DROP(120, false);
                SPIKE_BALLS[Random.Range(0, 6)].DROP(12, true);
            }
            else
            {
                SPIKE_BALLS[3].DROP(120, false);
                SPIKE_BALLS[4].DROP(120, false);
                SPIKE_BALLS[5].DROP(120, false);
                SPIKE_BALLS[0].DROP(12, false);
                SPIKE_BALLS[1].DROP(12, false);
                SPIKE_BALLS[2].DROP(12, false);
                SPIKE_BALLS[Random.Range(0, 6)].DROP(12, true);
            }
        }
        // 120 ticks pass before returning to idle.
        FRAMES = 120;
        STATUS = STATE.ANIMATION_DELAY;
        NEXT_ACTION = STATE.IDLE;
    }

    private void BEGIN_SHUFFLE()
    {
        NEXT_ACTION = STATE.SHUFFLING;
        // 36 ticks pass with the boxes closed and the boss hidden before the first shuffle.
        FRAMES = 36;
        foreach (TEDRA_BOX B in BOXES) { B.CLOSE(); }
        ANIM.SetTrigger("FORCE_HIDE");
        STATUS = STATE.ANIMATION_DELAY;
    }

    private void RE_SHUFFLE()
    {
        // The same shuffle as the SHUFFLING case of ANIMATION_DELAY_OVER, run at once with no
        // delay.
        MotherBrain.MB.PLAY_ENEMY_SFX(58);
        STATUS = STATE.INACTIVE;
        LOCS.Clear(); LOCS.Add(TEDRA_BOX.DEST.LOC_A); LOCS.Add(TEDRA_BOX.DEST.LOC_B); LOCS.Add(TEDRA_BOX.DEST.LOC_C);
        foreach (TEDRA_BOX B in BOXES)
        {
            DICE = Random.Range(0, LOCS.Count); B.SHUFFLE(LOCS[DICE]); LOCS.RemoveAt(DICE);
        }
        STATUS = STATE.SHUFFLING;
    }


    public void REVEAL()
    {
        // ACTIONS stays at 0, so after the idle spell the next DECIDE_ACTION opens another box
        // round at once.
        foreach (TEDRA_BOX B in BOXES) { B.OPEN(); }
        FRAMES = 50;
        ANIM.SetTrigger("FIGHT_LAUGH");
        STATUS = STATE.ANIMATION_DELAY;
        NEXT_ACTION = STATE.IDLE;
    }

    public void STUN()
    {
        foreach (TEDRA_BOX B in BOXES) { B.OPEN(); }
        MotherBrain.MB.PLAY_ENEMY_SFX(53);
        FRAMES = 80;
        ANIM.SetTrigger("OW");
        STATUS = STATE.ANIMATION_DELAY;
        NEXT_ACTION = STATE.IDLE;
        HP -= 1;
        // ACTIONS = 5 - HP gives 3 attacks at HP 2 and 4 at HP 1 before the next box round.
        ACTIONS = 5 - HP;
        // DIE comes last so its DEAD replaces the ANIMATION_DELAY set above.
        if (HP <= 0) { DIE(); }
    }

    void DIE()
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(37);
        STATUS = STATE.DEAD;
        GameMaster.GM.TEDRA_CUTSCENE(false, this);
    }

    public void VAULT_HIT()
    {

    }

    private void RECOVER()
    {
        DECIDE_ACTION();
    }

    #endregion

    bool BOX_CHECK()
    {
        // True only when every box is READY; an empty list also gives true.
        foreach(TEDRA_BOX B in BOXES) { if(B.STATUS != TEDRA_BOX.STATE.READY) { return false; } }
        return true;
    }

    bool BALL_CHECK()
    {
        // True only when every spike ball is IDLE, which gates the spike attack.
        foreach (TEDRA_BALL B in SPIKE_BALLS) { if(B.STATUS != TEDRA_BALL.STATE.IDLE) { return false; } }
        return true;
    }
}

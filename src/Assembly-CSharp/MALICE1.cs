/*
 * Runs a boss that crosses between x -MAX_X and MAX_X along an upper row at y 40 for MOVES trips,
 * then drops to y 0 and paces that row. FixedUpdate is a state machine over ACTIVITY, with one
 * FRAMES countdown shared by the idle and stun pauses. OW handles a hit: while spikes are out it
 * hurts the player; otherwise it costs HP, stuns the boss, raises the spikes and sends it back up.
 * At HP 0, DIE starts a final stun, after which the boss slides to x 384, reports level completion
 * and deactivates.
 */
using System;
using UnityEngine;

public class MALICE1 : MonoBehaviour
{
    /// <summary>
    /// Positions are local. SPEED is the per-tick MoveTowards step scaled by TimeMulti, and OW
    /// raises it to 2 at low HP.
    /// </summary>
    int MAX_X = 96, HP = 6, SPEED = 1;
    private Animator HAZ_ANIM;
    private int FRAMES;
    private Vector3 MOV_TAR;
    private Animator ANIM;
    private int MOVES;
    public ROTATOR CHAIN_A, CHAIN_B;
    private Collider2D COLL;
    private SpriteRenderer SPRITE_REN;
    private enum STATUS { IDLE, DEAD, MOVEMENT, STUNNED };
    private STATUS ACTIVITY;
    public enum DEFENSES { OPEN, SPIKED }
    public DEFENSES DEFENSE_STATUS;

    private int SPIKE_FRAMES;

    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        HAZ_ANIM = transform.GetChild(0).GetComponent<Animator>();
        SPRITE_REN = GetComponent<SpriteRenderer>();

        // The first move waits 80 ticks. MOVES counts upper-row crossings left before descending.
        FRAMES = 80;
        MOVES = 2;

        MOV_TAR = new Vector3(transform.localPosition.x, 40, 0);

        ACTIVITY = STATUS.IDLE;
        GameMaster.GM.BGM.PlayTune(58);
    }

    private void FixedUpdate()
    {
        // The spike countdown runs in every state, so the 120-tick spikes from OW outlast the
        // 54-tick stun.
        if (DEFENSE_STATUS == DEFENSES.SPIKED)
        {
            SPIKE_FRAMES--;
            if (SPIKE_FRAMES <= 0)
            {
                HAZ_ANIM.SetTrigger("DISP");
                DEFENSE_STATUS = DEFENSES.OPEN;
            }
        }

        switch (ACTIVITY)
        {
            case STATUS.IDLE:
                FRAMES--;
                if (FRAMES <= 0)
                {

                    // With crossings left, the boss goes to the opposite end of the upper row.
                    // With none left, it first drops straight down at its current x, then shuttles
                    // between the ends of y 0. From the start that means two upper crossings
                    // (MOVES 2 to 0), one drop, then ground trips until OW resets MOVES to 2.
                    if (MOVES <= 0)
                    {
                        if (MOV_TAR.y <= 0)
                        {
                            if (MOV_TAR.x <= 0)
                            {
                                MOV_TAR = new Vector3(MAX_X, 0, 0);
                            }
                            else
                            {
                                MOV_TAR = new Vector3(-MAX_X, 0, 0);
                            }
                        }
                        else
                        {
                            MOV_TAR = new Vector3(transform.localPosition.x, 0, 0);
                        }
                    }
                    else
                    {
                        if (MOV_TAR.x <= 0)
                        {
                            MOV_TAR = new Vector3(MAX_X, 40, 0);
                        }
                        else
                        {
                            MOV_TAR = new Vector3(-MAX_X, 40, 0);
                        }
                        MOVES--;
                    }
                    CHECK_FACING();
                    ACTIVITY = STATUS.MOVEMENT;


                }
                break;

            case STATUS.STUNNED:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    // After a non-lethal stun the boss rises to y 40 at its current x. After DIE's
                    // stun HP is 0, so it switches to DEAD and keeps DIE's target.
                    if (HP > 0)
                    {
                        MOV_TAR = new Vector3(transform.localPosition.x, 40, 0);
                        ACTIVITY = STATUS.MOVEMENT;
                    }
                    else
                    {
                        ACTIVITY = STATUS.DEAD;
                    }
                }
                break;

            case STATUS.DEAD:

                // Exit slide at 6 units per tick toward DIE's target. On arrival it runs the
                // level-complete calls and deactivates the object, which stops FixedUpdate.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * 6);
                if (transform.localPosition == MOV_TAR)
                {
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    GameMaster.GM.LevelComplete(true);
                    gameObject.SetActive(false);
                }

                break;

            case STATUS.MOVEMENT:

                transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * SPEED);
                if (transform.localPosition == MOV_TAR)
                {
                    ARRIVED();
                }

                break;
        }
    }
    private void ARRIVED()
    {
        // Random.Range with ints excludes the upper bound, so pauses last 20 to 59 ticks.
        FRAMES = UnityEngine.Random.Range(20, 60);
        ACTIVITY = STATUS.IDLE;
    }

    public void DIE()
    {

        FRAMES = 54;
        ACTIVITY = STATUS.STUNNED;
        // Keeps the current height and exits sideways to x 384 once the 54-tick stun ends.
        MOV_TAR = new Vector3(384, transform.localPosition.y, 0);


    }
    /// <summary>
    /// flipX is set whenever the target is not to the right, so the sprite faces its next move.
    /// </summary>
    private void CHECK_FACING()
    {
        if (MOV_TAR.x > transform.localPosition.x)
        {
            SPRITE_REN.flipX = false;
        }
        else
        {
            SPRITE_REN.flipX = true;
        }
    }

    public void OW()
    {
        // While spikes are out, hitting the boss hurts the player instead: STEAL_IMMUNITY is
        // called, then 1 damage is dealt from the boss's position.
        if (DEFENSE_STATUS == DEFENSES.SPIKED)
        {
            GameMaster.GM.PC.STEAL_IMMUNITY();
            GameMaster.GM.PC.TakeDMG(1, transform.position);
        }
        else
        {
            // Hits during a stun are ignored, so each stun costs at most one HP.
            if (ACTIVITY != STATUS.STUNNED)
            {
                MOVES = 2;
                HP--;
                // Reactions by HP left, starting from 6: the hits down to 5 and 4 reverse the
                // chains, the hits down to 3 and 2 set SPEED to 2, and the hits down to 1 and 0
                // reverse the chains and double their speed.
                if (HP <= 1)
                {
                    CHAIN_A.RotationSpeed *= -2;
                    CHAIN_B.RotationSpeed *= -2;

                }
                else if (HP <= 3)
                {
                    SPEED = 2;
                }
                else
                {
                    CHAIN_A.RotationSpeed *= -1;
                    CHAIN_B.RotationSpeed *= -1;
                }

                ANIM.SetTrigger("OW");

                if (HP <= 0)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(37);
                    DIE();
                }
                else
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(53);
                    FRAMES = 54;
                    MOV_TAR = new Vector3(transform.localPosition.x, 40, 0);
                    ACTIVITY = STATUS.STUNNED;


                    // Spikes stay up for 120 ticks, after which FixedUpdate triggers DISP and sets
                    // OPEN.
                    HAZ_ANIM.SetTrigger("ACTIVATE");
                    SPIKE_FRAMES = 120;
                    DEFENSE_STATUS = DEFENSES.SPIKED;
                }

            }
        }

    }
}

/*
 * Drives a hidden ground enemy that waits until the player comes within 80 units, rises, then
 * walks toward the player in short legs, turning at walls, cliffs, or when the player is behind
 * it. FixedUpdate runs the STATUS machine. MovePrep, NORMAL_MOVE and TurnAround pick the next leg
 * and always leave it WALKING, so IDLE passes within the same step. FrameDelay is one counter
 * shared by every phase: peek timer, rise countdown, walk cadence and kick rise. Ball and vault
 * hits go to the attached Enemy.
 */
using UnityEngine;

public class ZELE : MonoBehaviour
{

    enum GroundState
    {
        GROUNDED,
        FALLING,
        KICKED
    }


    int HP;
    STATUS STATE;
    Enemy E;
    Animator ANIM;
    SpriteRenderer SpriteRen;
    /// <summary>
    /// Starts LEFT to match the flipX = true set in Awake; TurnAround keeps the two in step.
    /// </summary>
    MotherBrain.DIRECTION DIR;
    int Turns;
    /// <summary>
    /// Pixels left in the current leg: 16 for a normal leg, 8 after a turn.
    /// </summary>
    int ToMove;
    int FrameDelay;
    BoxCollider2D COLL;
    float Speed;
    float YSpeed;
    GroundState GROUND;

    private enum STATUS
    {
        NULL,
        IDLE,
        CHARGING,
        STUNNED,
        DEAD,
        WALKING,
        ANIMATION,
        KICKED,
        HIDDEN,
    }

    void Awake()
    {
        STATE = STATUS.HIDDEN;
        DIR = MotherBrain.DIRECTION.LEFT;
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        // The collider and child 0 stay off while hidden; the rise and the end of its animation
        // switch them on.
        COLL.enabled = false;
        transform.GetChild(0).gameObject.SetActive(false);
        SpriteRen = GetComponent<SpriteRenderer>();
        SpriteRen.flipX = true;
        if(MotherBrain.MB.GROUND_CHECK(16, transform))
        {
            GROUND = GroundState.GROUNDED;
        }
        // Random.Range with ints excludes the upper value, so the first peek comes after 220 to
        // 479 steps.
        FrameDelay = Random.Range(220, 480);
    }

    private void FixedUpdate()
    {
        switch(STATE)
        {
            case STATUS.KICKED:
                // Rises one unit per step for 12 steps, then goes DEAD, which has no case here, so
                // it stops moving.
                transform.position += Vector3.up;
                FrameDelay++;
                if(FrameDelay >= 12)
                {
                    STATE = STATUS.DEAD;
                }
                break;
            case STATUS.HIDDEN:
                if(Vector2.Distance(transform.position, GameMaster.GM.PC.transform.position) < 80)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(61);
                    // Allows 40 steps of rise animation before walking. The countdown ends at 0,
                    // so the walk cadence starts from a clean counter.
                    FrameDelay = 40;
                    STATE = STATUS.ANIMATION;
                    COLL.enabled = true;
                    ANIM.SetTrigger("RISE");
                }
                else
                {
                    FrameDelay--;
                    if(FrameDelay <= 0)
                    {
                        FrameDelay = Random.Range(220, 480);
                        ANIM.SetTrigger("PEAK");
                    }
                }
                break;
            case STATUS.WALKING:
                switch(GROUND)
                {
                    case GroundState.GROUNDED:
                        if(ToMove > 0)
                        {
                            // FrameDelay counts 0, 1, 2, 3 and moves on the fourth step. That
                            // gives one pixel every 4 steps, so a 16-pixel leg takes 64 steps.
                            if(FrameDelay >= 3)
                            {
                                // A missing floor starts a fall, but this pixel is still taken.
                                // The leg continues after landing because ToMove is kept.
                                if(!MotherBrain.MB.GROUND_CHECK(16, transform))
                                {
                                    GROUND = GroundState.FALLING;
                                }
                                FrameDelay = 0;
                                switch (DIR)
                                {
                                    case MotherBrain.DIRECTION.LEFT:
                                        transform.position += Vector3.left;
                                        break;
                                    case MotherBrain.DIRECTION.RIGHT:
                                        transform.position += Vector3.right;
                                        break;
                                }

                                ToMove--;
                                if (ToMove <= 0)
                                {
                                    if (!MotherBrain.MB.GROUND_CHECK(16, transform))
                                    {
                                        GROUND = GroundState.FALLING;
                                    }
                                    STATE = STATUS.IDLE;
                                    // Picks the next leg at once, so WALKING resumes in the same
                                    // step.
                                    MovePrep();
                                }

                            }
                            else
                            {
                                FrameDelay++;
                            }
                        }
                        break;
                    case GroundState.FALLING:
                        // YSpeed is 0 on entry, so the first step doesn't move. After that it
                        // gains 0.11 downward per step, capped at 4.5 down, with positions
                        // pixel-locked each step.
                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * YSpeed);
                        YSpeed = Mathf.Clamp(YSpeed - 0.11f, -4.5f, 6f);

                        //GROUND CHECK
                        if (MotherBrain.MB.GROUND_CHECK(16, transform))
                        {
                            YSpeed = 0;
                            GROUND = GroundState.GROUNDED;
                        }
                        break;
                }
                break;
            case STATUS.ANIMATION:
                FrameDelay--;
                if(FrameDelay <= 0)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                    STATE = STATUS.IDLE;
                    MovePrep();
                }
                break;
        }


    }
    
    void MovePrep()
    {
        switch (DIR)
        {
            case MotherBrain.DIRECTION.LEFT:
                // Turns only when the player is behind its facing; a player at exactly the same x
                // counts as ahead.
                if (GameMaster.GM.PC.transform.position.x > transform.position.x)
                {
                    TurnAround();
                }
                else
                {
                    NORMAL_MOVE();
                }
                break;
            case MotherBrain.DIRECTION.RIGHT:
                if (GameMaster.GM.PC.transform.position.x < transform.position.x)
                {
                    TurnAround();
                }
                else
                {
                    NORMAL_MOVE();
                }
                break;
        }
    }

    void NORMAL_MOVE()
    {
        // Walks 16 only if the way ahead is open and CliffCheck passes, given the rounded collider
        // width. Either failure turns it around.
        if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
        {
            if (MotherBrain.MB.CliffCheck(transform.position, DIR, 0, Mathf.RoundToInt(COLL.bounds.size.x)))
            {
                Turns = 0;
                ToMove = 16;
                STATE = STATUS.WALKING;
            }
            else
            {
                TurnAround();
            }
        }
        else
        {
            TurnAround();
        }
    }


    public void SLIDE_KICK()
    {
        // Resets the shared counter so the kick rise lasts exactly 12 steps.
        FrameDelay = 0;
        STATE = STATUS.KICKED;
    }
    void TurnAround()
    {
        if(DIR == MotherBrain.DIRECTION.LEFT)
        {
            DIR = MotherBrain.DIRECTION.RIGHT;
            SpriteRen.flipX = false;
        }
        else
        {
            DIR = MotherBrain.DIRECTION.LEFT;
            SpriteRen.flipX = true;
        }
        // After a turn the leg is a shorter 8 pixels, with no wall or cliff check until the next
        // MovePrep.
        ToMove = 8;
        STATE = STATUS.WALKING;
    }

    public void BallHit(JesterBall Ball)
    {
        // The ball argument is not used; damage is left to Enemy.
        E.TAKE_DAMAGE();
    }

    public void VaultHit()
    {
        E.TAKE_DAMAGE();
        GameMaster.GM.PC.Vault();
    }


}

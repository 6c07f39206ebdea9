using UnityEngine;

// the boss battle against Malice

public class MALICE4 : MonoBehaviour {
    // enums
    public enum DEFENSES { OPEN, SPIKED }
    /// <summary>
    /// LOCKED has no case in FixedUpdate, so that state does nothing each tick.
    /// </summary>
    private enum STATUS { IDLE, DEAD, ANIMATION_DELAY, MOVEMENT, STUN_OUT, STUNNED, BOUNCING, SPIKING, LOCKED }

    // variables
    private STATUS ACTIVITY, NEXT_ACTIVITY;
    float XSPEED, YSPEED;
    int MOVES, BOUNCES;
    Animator ANIM;

    Vector3 MOV_TAR;
    GameObject HAZARD;
    int FRAMES;
    int HP = 6;

    SpriteRenderer SPRITE_REN;
    int SPEED = 2;
    MotherBrain.DIRECTION D;

    public DEFENSES DEFENSE_STATUS;

    GameObject MALICE_SPIKE, MALICE_WAVE;

    private void Awake()
    {
        HAZARD = transform.GetChild(0).gameObject;
        HAZARD.SetActive(false);
        ANIM = GetComponent<Animator>();
        SPRITE_REN = GetComponent<SpriteRenderer>();
        // Opening wait of 80 ticks before the first spike-and-move.
        FRAMES = 80;

        MALICE_SPIKE = Resources.Load<GameObject>("BOSSES/MALICE_SPIKE");
        MALICE_WAVE = Resources.Load<GameObject>("BOSSES/FIRE_WAVE");

        // Starting at 2 makes the first cycle do a single tower move before the corner jump. Later
        // cycles start from 0 and do three.
        MOVES = 2;
        ACTIVITY = STATUS.ANIMATION_DELAY;
        NEXT_ACTIVITY = STATUS.MOVEMENT;
        GameMaster.GM.BGM.PlayTune(61);
    }


    private void FixedUpdate()
    {
        switch(ACTIVITY)
        {
            case STATUS.IDLE:
                FRAMES--;

                // after idling for 20-60 frames, do the next attack pattern
                if(FRAMES <= 0)
                {
                    // moving between the ground and high towers that are near the edges
                    if(MOVES < 3)
                    {
                        MOVES += 1;

                        // MOV_TAR = two possible positions, either on a high tower depending on which corner facing
                        if (transform.localPosition.x > 0)
                        {
                            MOV_TAR = MotherBrain.MB.GridLock(new Vector3(-160, Random.Range(-48, 0), 0));
                        }
                        else
                        {
                            MOV_TAR = MotherBrain.MB.GridLock(new Vector3(160, Random.Range(-48, 0), 0));
                        }
                        ACTIVITY = STATUS.MOVEMENT;
                    }
                    else if(MOVES == 3)
                    {
                        MOVES += 1;

                        // lastly do a corner to corner jump
                        if(transform.localPosition.x > 0)
                        {
                            D = MotherBrain.DIRECTION.LEFT;
                            MOV_TAR = MotherBrain.MB.GridLock(new Vector3(96, Random.Range(0, 96), 0));
                        }
                        else
                        {
                            D = MotherBrain.DIRECTION.RIGHT;
                            MOV_TAR = MotherBrain.MB.GridLock(new Vector3(-96, Random.Range(0, 96), 0));
                        }
                        ACTIVITY = STATUS.MOVEMENT;
                    }
                    // after all of those are done, bounce around the fight area
                    else
                    {
                        MOVES = 0;
                        XSPEED = SPEED;
                        YSPEED = 1;
                        ACTIVITY = STATUS.BOUNCING;
                    }

                    // Runs after ACTIVITY is set because it branches on it. Moves take D from the
                    // target side, while bouncing keeps the D left by the last move.
                    CHECK_FACING();
                }
                break;


            case STATUS.STUNNED:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    if(HP > 0)
                    {
                        // still alive, so drop back down to the ground
                        MOV_TAR = new Vector3(transform.localPosition.x, -96, 0);
                        ACTIVITY = STATUS.STUN_OUT;
                    }
                    // if she's dead, wait a moment before finishing the level
                    else
                    {
                        // FRAMES is already zero here, so DEAD finishes on the next tick. The
                        // 54-frame count set in DIE is the real pause before the level ends.
                        ACTIVITY = STATUS.DEAD;
                    }
                }
                break;


            // stones get flung up while she drops out of the stun
            case STATUS.STUN_OUT:
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * SPEED);

                FRAMES--;

                if(FRAMES <= 0)
                {
                    FRAMES = 4;
                    // One stone every 4 frames, offset -16 to 15 because integer Range excludes
                    // the maximum. The first comes at once, since STUNNED leaves FRAMES at zero.
                    OBJ_SPAWNER.MainSpawner.SpawnFromPool("MALICE_STONE_FLING", new Vector3(transform.position.x + Random.Range(-16, 16), GameMaster.GM.ActiveRoom.transform.position.y - 56, 0));
                }

                // MoveTowards lands exactly on the target, so exact equality ends the drop.
                if (transform.localPosition == MOV_TAR)
                {
                    // once down, she jumps to a random spot on the edge of the room she's closest to
                    HAZARD.SetActive(true);
                    if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
                    {
                        // After landing she jumps straight to the tower on her own side of the
                        // room and waits out an idle before moving again.
                        transform.localPosition = MotherBrain.MB.GridLock(new Vector3(160, Random.Range(-48, 0), 0));
                    }
                    else
                    {
                        transform.localPosition = MotherBrain.MB.GridLock(new Vector3(-160, Random.Range(-48, 0), 0));
                    }

                    ARRIVED();
                }
                break;


            case STATUS.DEAD:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    // LOCKED has no case in FixedUpdate, so no state runs again before Destroy
                    // removes her at the end of the frame.
                    ACTIVITY = STATUS.LOCKED;
                    // Permanently kill her, changes to the level and map scenes
                    if (GameMaster.GM.Save.Data.Quests[3] == SaveSystem.Quest.STAGE6)
                    {
                        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                        GameMaster.GM.LEVEL.MEDAL_CHECK();
                        // kill her and set the level to complete
                        GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LEVEL.ID].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
                        GameMaster.GM.Save.Data.Quests[3] = SaveSystem.Quest.STAGE7;

                        GameMaster.GM.LOREBRIGHT_SCENE(false);
                    }
                    else
                    {
                        GameMaster.GM.LevelComplete(true);
                    }

                    Destroy(gameObject);
                }
                break;


            case STATUS.ANIMATION_DELAY:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    ANIMATION_DELAY_OVER();
                }
                break;


            // when Malice needs to move to a target
            case STATUS.MOVEMENT:
                // near the edges of the room she slows down and stones are spawned along that edge
                if (D == MotherBrain.DIRECTION.LEFT)
                {
                    if(transform.localPosition.x < -104)
                    {
                        // Near the edge each step is one unit shorter but never below 1, so she
                        // still reaches the target. For example, multiplier 1 and SPEED 2 gives a
                        // step of 1 instead of 2.
                        transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, Mathf.Clamp(GameMaster.GM.TimeMulti * SPEED - 1, 1, 9));
                        FRAMES--;
                        // FRAMES doubles as the stone timer and arrives here at zero or below, so
                        // the first stone spawns on the first edge frame, then one every 3 frames.
                        if(FRAMES <= 0)
                        {
                            FRAMES = 3;
                            OBJ_SPAWNER.MainSpawner.SpawnFromPool("MALICE_STONE", new Vector3(GameMaster.GM.ActiveRoom.transform.position.x - 112, transform.position.y + Random.Range(-16, 16), 0));
                        }
                    }
                    else
                    {
                        transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * SPEED);
                    }
                }
                else
                {
                    if (transform.localPosition.x > 104)
                    {
                        transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, Mathf.Clamp(GameMaster.GM.TimeMulti * SPEED - 1, 1, 9));
                        FRAMES--;
                        if (FRAMES <= 0)
                        {
                            FRAMES = 3;
                            OBJ_SPAWNER.MainSpawner.SpawnFromPool("MALICE_STONE", new Vector3(GameMaster.GM.ActiveRoom.transform.position.x + 112, transform.position.y + Random.Range(-16, 16), 0));
                        }
                    }
                    else
                    {
                        transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * SPEED);
                    }
                }

                
                // Exact equality holds because MoveTowards stops exactly on MOV_TAR.
                if (transform.localPosition == MOV_TAR)
                {
                    ARRIVED();
                }
                break;


            // needle attack
            case STATUS.SPIKING:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    // spawns a needle at the player's position
                    Instantiate(MALICE_SPIKE, GameMaster.GM.PC.transform.position, transform.rotation);
                    // The first needle comes 30 frames after the roar delay, then one every 60.
                    // SPIKING ends only when OW hits her.
                    FRAMES = 60;
                }
                break;


            // bounces around the room, spawning a fire wave on each landing
            case STATUS.BOUNCING:
                // change the up/down movement
                YSPEED = Mathf.Clamp(YSPEED - GameMaster.GM.LEVEL.GRAVITY, -4.5f, 6);

                // Each wall hit lowers XSPEED by one. Once it reaches zero she no longer reverses
                // and only moves vertically.
                if(!MotherBrain.MB.MoveCheck(transform.position, D, false, 16) && XSPEED > 0)
                {
                    XSPEED = Mathf.Clamp(XSPEED - 1, 0, 5);
                    // move in the opposite direction if it hits a wall
                    if (D == MotherBrain.DIRECTION.LEFT)
                    {
                        SPRITE_REN.flipX = false;
                        D = MotherBrain.DIRECTION.RIGHT;
                    }
                    else
                    {
                        SPRITE_REN.flipX = true;
                        D = MotherBrain.DIRECTION.LEFT;
                    }
                    CHECK_FACING();
                }

                // use the direction to move
                if (D == MotherBrain.DIRECTION.LEFT)
                {
                    // Rounding keeps her on whole units even though YSPEED is fractional after
                    // gravity.
                    transform.localPosition += (Vector3.up * Mathf.RoundToInt(YSPEED)) + (Vector3.right * Mathf.RoundToInt(-XSPEED));
                }
                else
                {
                    transform.localPosition += (Vector3.up * Mathf.RoundToInt(YSPEED)) + (Vector3.right * Mathf.RoundToInt(XSPEED));
                }
                // Requiring a speed that is not rising keeps the launch frame, still touching the
                // ground, from counting as another landing.
                if(YSPEED <= 0 && MotherBrain.MB.GROUND_CHECK(16, transform))
                {
                    // once fully bounced, she roars, drops her spikes and starts the needle attack
                    if(BOUNCES >= 3)
                    {
                        // Turning off HAZARD and SPIKED leaves her open, and the 18-frame delay
                        // covers the roar before SPIKING starts.
                        HAZARD.SetActive(false);
                        BOUNCES = 0;
                        MOVES = 0;
                        FRAMES = 18;
                        ANIM.SetTrigger("ROAR");
                        ANIM.SetBool("SPIKED", false);
                        ACTIVITY = STATUS.ANIMATION_DELAY;
                        NEXT_ACTIVITY = STATUS.SPIKING;
                    }
                    else
                    {
                        // each landing spawns a fire wave, and every bounce is lower than the last
                        Instantiate(MALICE_WAVE, new Vector3(transform.position.x, GameMaster.GM.ActiveRoom.transform.position.y - 16, 0), transform.rotation);
                        // Landings launch her at 7, 6 and 5 before the next tick's clamp. That
                        // gives three fire waves, and the fourth landing ends the bounce.
                        YSPEED = 7 - BOUNCES;
                        BOUNCES++;
                    }
                }
                break;
        }
    }


    // Activities that are done when objects "arrive" somewhere
    void ARRIVED()
    {
        // Integer Range excludes the maximum, so the idle wait is 20 to 59 ticks.
        FRAMES = Random.Range(20, 60);
        ACTIVITY = STATUS.IDLE;
    }


    // things that trigger after the animation delay.  ANIMATION_DELAY waits out an animation, it stops her from moving more during it
    void ANIMATION_DELAY_OVER()
    {
        // special animations
        switch (NEXT_ACTIVITY)
        {
            // spikes, then moves back to the edges
            case STATUS.MOVEMENT:
                // then spikes back up and moves to the side
                DEFENSE_STATUS = DEFENSES.SPIKED;
                HAZARD.SetActive(true);
                ANIM.SetTrigger("SPIKE");
                ANIM.SetBool("SPIKED", true);
                // uses the current position to guage where to go; either on a high tower depending on which corner facing
                if (transform.localPosition.x > 0)
                {
                    // Target y is -48 to 95, a wider range than the -48 to -1 used by the tower
                    // moves in IDLE.
                    MOV_TAR = MotherBrain.MB.GridLock(new Vector3(-160, Random.Range(-48, 96), 0));
                }
                else
                {
                    MOV_TAR = MotherBrain.MB.GridLock(new Vector3(160, Random.Range(-48, 96), 0));
                }

                CHECK_FACING();
                ACTIVITY = STATUS.MOVEMENT;
                break;

            // needle attack
            case STATUS.SPIKING:

                // drops her defense and attacks via needles
                FRAMES = 30;
                DEFENSE_STATUS = DEFENSES.OPEN;
                ACTIVITY = STATUS.SPIKING;
                break;

            // otherwise start the queued activity
            default:
                ACTIVITY = NEXT_ACTIVITY;
                NEXT_ACTIVITY = STATUS.MOVEMENT;
                break;
        }
    }

    // When hit: harms the player like a spike if spiked, otherwise she takes damage
    public void OW()
    {
        if(DEFENSE_STATUS == DEFENSES.SPIKED)
        {
            // take damage
            GameMaster.GM.PC.STEAL_IMMUNITY();
            GameMaster.GM.PC.TakeDMG(1, transform.position);
        }
        else
        {
            // once shot
            if(ACTIVITY != STATUS.STUNNED)
            {
                // reset her movement
                MOVES = 0;

                // take away some HP
                HP--;
                // With 6 HP, the hits that leave her at 3, 2 and 1 each raise SPEED, which scales
                // her moves and the stun drop.
                if(HP <= 3)
                {
                    SPEED++;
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

                    // spikes back up and gets stunned
                    DEFENSE_STATUS = DEFENSES.SPIKED;
                    HAZARD.SetActive(false);
                    ANIM.SetTrigger("SPIKE");
                    ANIM.SetBool("SPIKED", true);
                    FRAMES = 54;
                    MOV_TAR = new Vector3(transform.localPosition.x, 64, 0);
                    ACTIVITY = STATUS.STUNNED;
                }
            }
        }
    }

    // flips the sprite when changing direction
    void CHECK_FACING()
    {
        // when bouncing, always face the correct way for the current direction
        if (ACTIVITY == STATUS.BOUNCING)
        {
            if (D == MotherBrain.DIRECTION.LEFT)
            {
                SPRITE_REN.flipX = true;
            }
            else
            {
                SPRITE_REN.flipX = false;
            }
        }
        // if not, change the flip if the target is on the wrong side
        else
        {
            if (MOV_TAR.x > transform.localPosition.x)
            {
                SPRITE_REN.flipX = false;
                D = MotherBrain.DIRECTION.RIGHT;
            }
            else
            {
                SPRITE_REN.flipX = true;
                D = MotherBrain.DIRECTION.LEFT;
            }
        }
    }

    void DIE()
    {
        // play the death animation, then finish the level
        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
        GameMaster.GM.LEVEL.BOSS_SPEED_CHECK();
        ANIM.SetTrigger("DEATH");
        FRAMES = 54;
        ACTIVITY = STATUS.STUNNED;
        MOV_TAR = new Vector3(384, transform.localPosition.y, 0);
    }
}

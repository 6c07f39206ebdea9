/*
 * Launches the player out of a cannon. SHOOT parks the player inside it, hidden and in the CANNON
 * status. FixedUpdate then runs a small state machine that releases them after a delay, passes the
 * facing to CannonBoost and puffs smoke. STATIC cannons wait in HOLD until FIRECOMMAND, while the
 * other types fire straight away. ROTATOR cannons step their facing round the eight directions
 * while idle. DELAY is one countdown shared by rotation, firing and smoke, so each state resets it
 * on entry.
 */
using UnityEngine;

public class BoostCannon : MonoBehaviour
{
    public enum TYPE
    {
        ROTATOR,
        STATIC,
        AUTOSTATIC
    }
    public TYPE CANNON_TYPE;

    /// <summary>
    /// Facing used by the launch. A diagonal is shown by setting two animator flags together.
    /// </summary>
    public MotherBrain.DIRECTION DIR = MotherBrain.DIRECTION.DOWN;
    /// <summary>
    /// Countdown in fixed steps. It starts at 60, so a ROTATOR's first turn comes after 60 steps.
    /// </summary>
    private int DELAY = 60;
    /// <summary>
    /// Smoke puffs spawned so far in PEW_FX. The effect ends at 8.
    /// </summary>
    private int COUNT;

    private enum STATE
    {
        NORM,
        FIRE,
        PEW_FX,
        HOLD
    }

    /// <summary>
    /// Starts as NORM, the enum default. HOLD has no case in FixedUpdate, so a held cannon does
    /// nothing until FIRECOMMAND.
    /// </summary>
    private STATE STATUS;


    /// <summary>
    /// Player currently loaded. SHOOT sets it and FIRE reads it on release.
    /// </summary>
    PlayerCharacter P;
    Animator ANIM;

    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        SetRotation();
    }


    private void SetRotation()
    {
        // All four flags are cleared first, so a flag left from the previous facing can't combine
        // with the new one into a wrong diagonal.
        ANIM.SetBool("UP", false);
        ANIM.SetBool("DOWN", false);
        ANIM.SetBool("LEFT", false);
        ANIM.SetBool("RIGHT", false);
        switch (DIR)
        {
            case MotherBrain.DIRECTION.DOWN:
                ANIM.SetBool("DOWN", true);
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                ANIM.SetBool("LEFT", true);
                ANIM.SetBool("DOWN", true);
                break;
            case MotherBrain.DIRECTION.LEFT:
                ANIM.SetBool("LEFT", true);
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                ANIM.SetBool("UP", true);
                ANIM.SetBool("LEFT", true);
                break;
            case MotherBrain.DIRECTION.UP:
                ANIM.SetBool("UP", true);
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                ANIM.SetBool("UP", true);
                ANIM.SetBool("RIGHT", true);
                break;
            case MotherBrain.DIRECTION.RIGHT:
                ANIM.SetBool("RIGHT", true);
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                ANIM.SetBool("DOWN", true);
                ANIM.SetBool("RIGHT", true);
                break;
        }
        ANIM.SetTrigger("ROTATE");
    }

    private void FixedUpdate()
    {
        switch (STATUS)
        {
            case STATE.FIRE:
                // DELAY is set to 15 on entry, so the countdown runs 15 steps and the release
                // happens on the 16th.
                if (DELAY <= 0)
                {
                    
                    // Only LEFT and RIGHT shift the player off the cannon, by 24 sideways and 16
                    // up. Any other facing releases them at the cannon's position, where SHOOT put
                    // them.
                    switch (DIR)
                    {
                        case MotherBrain.DIRECTION.LEFT:
                            P.transform.position = transform.position + new Vector3(-24, 16);
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            P.transform.position = transform.position + new Vector3(24, 16);
                            break;

                    }
                    // The player is restored to NORMAL, shown and unparented before CannonBoost
                    // receives the facing.
                    GetComponent<Interactable>().CD();
                    P.PSTATUS = PlayerCharacter.STATUS.NORMAL;
                    P.Hide(false);
                    P.transform.parent = null;
                    P.CannonBoost(DIR);
                    // DELAY 2 gives one smoke puff every third step in PEW_FX.
                    DELAY = 2;
                    COUNT = 0;
                    STATUS = STATE.PEW_FX;
                }
                else
                {
                    DELAY -= 1;
                }
                break;
            case STATE.NORM:
                // Rotation only runs in NORM, so the facing stays fixed from SHOOT until the smoke
                // ends.
                if (CANNON_TYPE == TYPE.ROTATOR)
                {
                    if(DELAY <= 0)
                    {
                        DELAY = 60;
                        Rotate();
                    }
                    else
                    {
                        DELAY -= 1;
                    }
                }
                break;
            case STATE.PEW_FX:
                if(DELAY <= 0)
                {
                    COUNT++;
                    DELAY = 2;
                    // Random.Range with int bounds excludes the upper bound, so each offset is -1
                    // or 0. The puff lands at the player's x or one to the left, and at their y or
                    // one above, rounded to whole units.
                    OBJ_SPAWNER.MainSpawner.SpawnFromPool("CANNON_SMOKE", new Vector3(Mathf.RoundToInt(GameMaster.GM.PC.transform.position.x + Random.Range(-1, 1)), Mathf.RoundToInt(GameMaster.GM.PC.transform.position.y - Random.Range(-1, 1))));
                    // 8 puffs at one per 3 steps gives about 24 steps of smoke. DELAY 60 then
                    // gives a ROTATOR a full wait before it turns again.
                    if (COUNT >= 8)
                    {
                        DELAY = 60;
                        STATUS = STATE.NORM;
                    }
                }
                else
                {
                    DELAY -= 1;
                }
                break;

        }
    }

    public void FIRECOMMAND()
    {
        // Ignored unless a STATIC cannon is holding a player, so repeated calls can't fire it
        // again.
        if(STATUS == STATE.HOLD)
        {
            if(CANNON_TYPE == TYPE.STATIC)
            {
                GameMaster.GM.LEVEL.LEVEL_SFX(94);
                DELAY = 15;
                STATUS = STATE.FIRE;
                ANIM.SetTrigger("FIRE");
            }
        }
    }

    public void SHOOT(PlayerCharacter PC)
    {
        P = PC;
        PC.transform.position = transform.position;
        PC.Hide(true);

        P.SLOT_INT(GetComponent<Interactable>());
        P.PSTATUS = PlayerCharacter.STATUS.CANNON;

        // STATIC waits in HOLD for FIRECOMMAND. ROTATOR and AUTOSTATIC go straight to the same
        // firing setup that FIRECOMMAND uses.
        if (CANNON_TYPE == TYPE.STATIC)
        {
            STATUS = STATE.HOLD;
        }
        else
        {
            GameMaster.GM.LEVEL.LEVEL_SFX(94);
            DELAY = 15;
            STATUS = STATE.FIRE;
            ANIM.SetTrigger("FIRE");
        }
    }

    public void ShootBall(JesterBall Ball)
    {

    }

    /// <summary>
    /// Advances DIR one step: DOWN, DOWNLEFT, LEFT, UPLEFT, UP, UPRIGHT, RIGHT, DOWNRIGHT, then
    /// back to DOWN. It sets the flags for the new facing, not the old one. For example, from RIGHT
    /// it sets DOWN and RIGHT and stores DOWNRIGHT.
    /// </summary>
    private void Rotate()
    {
        ANIM.SetBool("UP", false);
        ANIM.SetBool("DOWN", false);
        ANIM.SetBool("LEFT", false);
        ANIM.SetBool("RIGHT", false);
        switch (DIR)
        {
            case MotherBrain.DIRECTION.DOWN:
                ANIM.SetBool("DOWN", true);
                ANIM.SetBool("LEFT", true);
                DIR = MotherBrain.DIRECTION.DOWNLEFT;
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                ANIM.SetBool("LEFT", true);
                DIR = MotherBrain.DIRECTION.LEFT;
                break;
            case MotherBrain.DIRECTION.LEFT:
                ANIM.SetBool("LEFT", true);
                ANIM.SetBool("UP", true);
                DIR = MotherBrain.DIRECTION.UPLEFT;
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                ANIM.SetBool("UP", true);
                DIR = MotherBrain.DIRECTION.UP;
                break;
            case MotherBrain.DIRECTION.UP:
                ANIM.SetBool("UP", true);
                ANIM.SetBool("RIGHT", true);
                DIR = MotherBrain.DIRECTION.UPRIGHT;
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                ANIM.SetBool("RIGHT", true);
                DIR = MotherBrain.DIRECTION.RIGHT;
                break;
            case MotherBrain.DIRECTION.RIGHT:
                ANIM.SetBool("DOWN", true);
                ANIM.SetBool("RIGHT", true);
                DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                ANIM.SetBool("DOWN", true);
                DIR = MotherBrain.DIRECTION.DOWN;
                break;
        }
        ANIM.SetTrigger("ROTATE");
    }


}

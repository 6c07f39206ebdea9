/*
 * Handles the player's jumps, bounces and attachments to level objects. Jump picks a result first
 * by ACTIVE_CHARACTER and then by PSTATUS, and writes YSpeed, ForcedXSpeed or ForcedYSpeed,
 * animator parameters, sounds and spawned effects. Vault and SCYTHE_BUMP give bounce-style
 * launches. Hang and Tight_Rope attach the player to an Interactable kept in CurInt, and Jump
 * later releases that Interactable through FORCE_CD_INT or LADDER_RESET. The methods share
 * PSTATUS, Grounded, WILLE, the speed fields, CurInt and the transform parent, so each branch has
 * to leave these in agreement with the animator's GROUNDED flag.
 */
using UnityEngine;
using UnityEngine.InputSystem.XR;

public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Only the listed status cases act. Any other PSTATUS, such as BELLE while VAULTING or EMA
    /// while not NORMAL or CROUCH, makes the press do nothing beyond the animation-mod reset below.
    /// Most ground jumps check Grounded or WILLE &gt; 0, so a positive WILLE, which Vault sets to
    /// 9, lets the player jump while airborne. A successful jump sets WILLE back to 0, so it can't
    /// be reused.
    /// </summary>
    private void Jump()
    {
        // These two resets run before any status check, so even a press that ends up doing nothing
        // clears the swing mod and any FEET_FIRST mode left by an earlier high jump.
        AnimInt("SWINGMOD", 0);
        ANIM_MODS = ANIMATION_MODS.NORMAL;
        // ACTIVE_CHARACTER values other than EMA, BELLE and BONNIE fall through with no jump.
        switch (ACTIVE_CHARACTER)
        {
            case CHARACTER.EMA:
                switch (PSTATUS)
                {
                    case STATUS.NORMAL:
                        // Grounded, or a positive WILLE left by a vault, is the only way EMA can
                        // leave the floor here.
                        if (Grounded || WILLE > 0)
                        {
                            // The integer overload of Random.Range excludes its upper bound, so
                            // this plays sound 3 or 4.
                            PlaySFX(UnityEngine.Random.Range(3, 5));
                            // Clearing the parent lets the jump move freely instead of being
                            // carried by whatever object the player was attached to, such as the
                            // Interactable that Hang parents it to.
                            base.transform.parent = null;
                            WILLE = 0;
                            // ANIM.Play switches straight to the jump state instead of waiting for
                            // a trigger transition.
                            ANIM.Play("EMA_JUMP");
                            YSpeed = 4f;
                            ANIM.SetBool("GROUNDED", false);
                            Grounded = false;
                        }
                        break;
                    case STATUS.CROUCH:
                        if (Grounded || WILLE > 0)
                        {
                            PlaySFX(UnityEngine.Random.Range(3, 5));
                            base.transform.parent = null;
                            WILLE = 0;
                            ANIM.Play("EMA_JUMP");
                            // The crouch jump gives 5 against 4 from standing, and PSTATUS stays
                            // CROUCH because this branch never calls CHANGE_PSTATE.
                            YSpeed = 5f;
                            ANIM.SetBool("GROUNDED", false);
                            Grounded = false;
                        }
                        break;
                }
                break;
            case CHARACTER.BELLE:
                switch (PSTATUS)
                {
                    case STATUS.CROUCH:
                        // A crouch with horizontal momentum (ForcedXSpeed not zero) becomes a long
                        // jump, and a still crouch becomes a high jump. Both need RISE_CHECK to
                        // pass, and if it fails the press does nothing and BELLE stays crouched.
                        if (ForcedXSpeed != 0f && RISE_CHECK())
                        {
                            CHANGE_PSTATE(STATUS.NORMAL);
                            PlaySFX(UnityEngine.Random.Range(3, 5));
                            base.transform.parent = null;
                            WILLE = 0;
                            // Water roughly halves the long jump. Dry, it gives YSpeed 3 and
                            // ForcedXSpeed ±6. In water, YSpeed 1 and ±3.
                            if (WATER == WATER_STATE.IN)
                            {
                                YSpeed = 1f;
                                // The sign of ForcedXSpeed follows FACING. LEFT gives a negative
                                // value and any other direction a positive one.
                                if (FACING == MotherBrain.DIRECTION.LEFT)
                                {
                                    ForcedXSpeed = -3f;
                                }
                                else
                                {
                                    ForcedXSpeed = 3f;
                                }
                            }
                            else
                            {
                                YSpeed = 3f;
                                if (FACING == MotherBrain.DIRECTION.LEFT)
                                {
                                    ForcedXSpeed = -6f;
                                }
                                else
                                {
                                    ForcedXSpeed = 6f;
                                }
                            }
                            ANIM.SetBool("GROUNDED", false);
                            Grounded = false;
                            // Resetting CROUCH first keeps a pending crouch trigger from firing
                            // after the animator has entered the long jump.
                            ANIM.ResetTrigger("CROUCH");
                            ANIM.SetTrigger("LONGJUMP");
                            // The Unity object bool conversion is false when no level is set,
                            // which skips GhostFlip outside a level.
                            if ((bool)GameMaster.GM.LEVEL)
                            {
                                GameMaster.GM.LEVEL.GhostFlip();
                            }
                        }
                        else if (RISE_CHECK())
                        {
                            CHANGE_PSTATE(STATUS.NORMAL);
                            PlaySFX(UnityEngine.Random.Range(3, 5));
                            base.transform.parent = null;
                            WILLE = 0;
                            // Vault reads FEET_FIRST to pick bounce animation 2, so a high jump
                            // followed by a vault lands in that animation.
                            ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                            ANIM.SetBool("GROUNDED", false);
                            Grounded = false;
                            ANIM.ResetTrigger("CROUCH");
                            ANIM.SetTrigger("HIGHJUMP");
                            // The high jump gives 5.5 on dry ground and 3 in water.
                            if (WATER == WATER_STATE.IN)
                            {
                                YSpeed = 3f;
                            }
                            else
                            {
                                YSpeed = 5.5f;
                            }
                            if ((bool)GameMaster.GM.LEVEL)
                            {
                                GameMaster.GM.LEVEL.GhostFlip();
                            }
                        }
                        break;
                    case STATUS.FLOATING:
                        // Leaving FLOATING needs no ground check. The press resets the food music
                        // channel, ends the ball's float and launches at 4.5 from mid-air.
                        GameMaster.GM.BGM.PLAY_FOOD(0);
                        PlaySFX(UnityEngine.Random.Range(3, 5));
                        Ball.Float_Over();
                        WILLE = 0;
                        CHANGE_PSTATE(STATUS.NORMAL);
                        ANIM.SetTrigger("JUMP");
                        YSpeed = 4.5f;
                        ANIM.SetBool("GROUNDED", false);
                        Grounded = false;
                        if ((bool)GameMaster.GM.LEVEL)
                        {
                            GameMaster.GM.LEVEL.GhostFlip();
                        }
                        break;
                    case STATUS.WINGS:
                        // Each press while WINGS sets YSpeed to 3 and fires FLAP. PSTATUS stays
                        // WINGS, so the player can flap repeatedly in the air.
                        YSpeed = 3f;
                        ANIM.SetTrigger("FLAP");
                        Grounded = false;
                        break;
                    case STATUS.CLIMB:
                        // The detach goes through GameMaster.GM.PC instead of this object's own
                        // transform.
                        GameMaster.GM.PC.transform.parent = null;
                        PlaySFX(UnityEngine.Random.Range(3, 5));
                        WILLE = 0;
                        CHANGE_PSTATE(STATUS.NORMAL);
                        ANIM.SetTrigger("JUMP");
                        // Holding down (InputVertical < 0) drops off the ladder with YSpeed 0, and
                        // any other vertical input jumps off at 4.5.
                        if (InputVertical < 0f)
                        {
                            YSpeed = 0f;
                        }
                        else
                        {
                            YSpeed = 4.5f;
                        }
                        ANIM.SetBool("GROUNDED", false);
                        Grounded = false;
                        // LADDER_RESET runs on the ladder before CurInt is cleared. If CurInt is
                        // already empty, nothing is reset.
                        if ((bool)CurInt)
                        {
                            CurInt.LADDER_RESET();
                            CurInt = null;
                        }
                        if ((bool)GameMaster.GM.LEVEL)
                        {
                            GameMaster.GM.LEVEL.GhostFlip();
                        }
                        // Facing follows horizontal input. Only a negative value faces left, so
                        // with no input (0) the player ends up facing right.
                        if (InputHorizontal < 0f)
                        {
                            ANIM_FACE(MotherBrain.DIRECTION.LEFT);
                            FACING = MotherBrain.DIRECTION.LEFT;
                        }
                        else
                        {
                            ANIM_FACE(MotherBrain.DIRECTION.RIGHT);
                            FACING = MotherBrain.DIRECTION.RIGHT;
                        }
                        break;
                    case STATUS.TIGHTROPE:
                        base.transform.parent = null;
                        PlaySFX(UnityEngine.Random.Range(3, 5));
                        // FORCE_CD_INT is called while CurInt still holds the rope. CurInt is
                        // cleared only after that call.
                        FORCE_CD_INT();
                        CurInt = null;
                        WILLE = 0;
                        CHANGE_PSTATE(STATUS.NORMAL);
                        ANIM.SetTrigger("JUMP");
                        // As with the ladder, holding down drops off the rope with no upward
                        // speed.
                        if (InputVertical < 0f)
                        {
                            YSpeed = 0f;
                        }
                        else
                        {
                            YSpeed = 4.5f;
                        }
                        ANIM.SetBool("GROUNDED", false);
                        Grounded = false;
                        if ((bool)GameMaster.GM.LEVEL)
                        {
                            GameMaster.GM.LEVEL.GhostFlip();
                        }
                        break;
                    case STATUS.HANG:
                        // Leaving a hang works like leaving the rope, but the launch is 4.5
                        // whatever the vertical input is.
                        base.transform.parent = null;
                        PlaySFX(UnityEngine.Random.Range(3, 5));
                        FORCE_CD_INT();
                        CurInt = null;
                        WILLE = 0;
                        CHANGE_PSTATE(STATUS.NORMAL);
                        ANIM.SetTrigger("JUMP");
                        YSpeed = 4.5f;
                        ANIM.SetBool("GROUNDED", false);
                        Grounded = false;
                        if ((bool)GameMaster.GM.LEVEL)
                        {
                            GameMaster.GM.LEVEL.GhostFlip();
                        }
                        break;
                    case STATUS.SLEEPING:
                        // Waking from SLEEPING unhides the player and jumps at 4.5 with no ground
                        // check and no GhostFlip.
                        Hide(false);
                        CHANGE_PSTATE(STATUS.NORMAL);
                        PlaySFX(UnityEngine.Random.Range(3, 5));
                        base.transform.parent = null;
                        WILLE = 0;
                        ANIM.SetTrigger("JUMP");
                        YSpeed = 4.5f;
                        ANIM.SetBool("GROUNDED", false);
                        Grounded = false;
                        break;
                    case STATUS.BATHING:
                        Hide(false);
                        CHANGE_PSTATE(STATUS.NORMAL);
                        PlaySFX(UnityEngine.Random.Range(3, 5));
                        base.transform.parent = null;
                        WILLE = 0;
                        ANIM.SetTrigger("JUMP");
                        YSpeed = 4.5f;
                        // Leaving the bath ends the ball's bath state and plays sound 6 as well as
                        // the jump sound. It also spawns BIG_SPLASH 10 units below the player's
                        // position.
                        GameMaster.GM.PC.Ball.BATH(false);
                        PlaySFX(6);
                        OBJ_SPAWNER.MainSpawner.SpawnFromPool("BIG_SPLASH", new Vector3(base.transform.position.x, base.transform.position.y - 10f, 0f));
                        ANIM.SetBool("GROUNDED", false);
                        Grounded = false;
                        break;
                    case STATUS.CHARGING:
                        // A jump during CHARGING keeps PSTATUS as CHARGING and leaves the animator
                        // untouched. Only the vertical speed of 5.5 and the airborne flag change.
                        if (Grounded || WILLE > 0)
                        {
                            PlaySFX(UnityEngine.Random.Range(3, 5));
                            base.transform.parent = null;
                            WILLE = 0;
                            YSpeed = 5.5f;
                            Grounded = false;
                        }
                        break;
                    case STATUS.POWER_SLIDE:
                        // A power slide turns into the fastest long jump shown here: ForcedXSpeed
                        // ±8 against ±6 from a crouch, but YSpeed only 3. A SPARK spawns 12 units
                        // below the player.
                        if (RISE_CHECK())
                        {
                            CHANGE_PSTATE(STATUS.NORMAL);
                            PlaySFX(UnityEngine.Random.Range(3, 5));
                            base.transform.parent = null;
                            WILLE = 0;
                            YSpeed = 3f;
                            OBJ_SPAWNER.MainSpawner.SpawnFromPool("SPARK", new Vector3(base.transform.position.x, base.transform.position.y - 12f, 0f));
                            ANIM.SetBool("GROUNDED", false);
                            Grounded = false;
                            ANIM.ResetTrigger("CROUCH");
                            if (FACING == MotherBrain.DIRECTION.LEFT)
                            {
                                ForcedXSpeed = -8f;
                            }
                            else
                            {
                                ForcedXSpeed = 8f;
                            }
                            ANIM.SetTrigger("LONGJUMP");
                            if ((bool)GameMaster.GM.LEVEL)
                            {
                                GameMaster.GM.LEVEL.GhostFlip();
                            }
                        }
                        break;
                    // NORMAL is handled in three tiers: the water case first, then a ground jump
                    // (Grounded or WILLE > 0), and then a mid-air jump paid for by the pocket
                    // item.
                    case STATUS.NORMAL:
                        if (WATER == WATER_STATE.IN)
                        {
                            if (Grounded || WILLE > 0)
                            {
                                // A grounded or WILLE jump in water gives 2.5 and uses the SWIM
                                // trigger instead of JUMP.
                                PlaySFX(UnityEngine.Random.Range(3, 5));
                                base.transform.parent = null;
                                WILLE = 0;
                                ANIM.SetBool("GROUNDED", false);
                                ANIM.SetTrigger("SWIM");
                                YSpeed = 2.5f;
                                Grounded = false;
                                if ((bool)GameMaster.GM.LEVEL)
                                {
                                    GameMaster.GM.LEVEL.GhostFlip();
                                }
                            }
                            else if (SWIM_CHECK() && YSpeed <= 0.75f)
                            {
                                // Mid-air strokes need SWIM_CHECK and a YSpeed no greater than
                                // 0.75, so strokes can't stack while the player is still rising
                                // fast. For example, a YSpeed of 1.2 ignores the press, while 0.5
                                // is raised to 2. A stroke keeps WILLE and the parent as they are.
                                PlaySFX(12);
                                YSpeed = 2f;
                                ANIM.SetTrigger("SWIM");
                                Grounded = false;
                            }
                        }
                        else if (Grounded || WILLE > 0)
                        {
                            PlaySFX(UnityEngine.Random.Range(3, 5));
                            base.transform.parent = null;
                            WILLE = 0;
                            ANIM.SetTrigger("JUMP");
                            YSpeed = 4.5f;
                            ANIM.SetBool("GROUNDED", false);
                            Grounded = false;
                            if ((bool)GameMaster.GM.LEVEL)
                            {
                                GameMaster.GM.LEVEL.GhostFlip();
                            }
                        }
                        else
                        {
                            // The mid-air jump fires only when ARTIFACT_STATE is EMPOWERED. It
                            // sets the state to DISCHARGED, so a second air jump waits until the
                            // state is EMPOWERED again. Vault, Hang and Tight_Rope each call
                            // REPOWER_POCKET.
                            switch (POCKET)
                            {
                                case POCKET_ITEM.OATH_WRAP:
                                    // OATH_WRAP costs 1 HP through TakeDMG and needs HP above 1.
                                    // At exactly 1 HP the press does nothing.
                                    if (ARTIFACT_STATE == SPECIAL.EMPOWERED && HP > 1)
                                    {
                                        ARTIFACT_STATE = SPECIAL.DISCHARGED;
                                        // The pocket UI is updated before the damage is applied
                                        // and the jump runs.
                                        GameMaster.GM.UI.Update_POCKET(POCKET);
                                        TakeDMG(1, base.transform.position);
                                        PlaySFX(UnityEngine.Random.Range(3, 5));
                                        base.transform.parent = null;
                                        WILLE = 0;
                                        ANIM.Play("JESTER_JUMP");
                                        YSpeed = 4.5f;
                                        ANIM.SetBool("GROUNDED", false);
                                        Grounded = false;
                                        if ((bool)GameMaster.GM.LEVEL)
                                        {
                                            GameMaster.GM.LEVEL.GhostFlip();
                                        }
                                    }
                                    break;
                                case POCKET_ITEM.SPARK_BANGLE:
                                    if (ARTIFACT_STATE == SPECIAL.EMPOWERED)
                                    {
                                        ARTIFACT_STATE = SPECIAL.DISCHARGED;
                                        PlaySFX(UnityEngine.Random.Range(3, 5));
                                        base.transform.parent = null;
                                        WILLE = 0;
                                        ANIM.SetTrigger("JESTER_JUMP");
                                        YSpeed = 4.5f;
                                        // The SPARK_BANGLE effect spawns 6 units below the player,
                                        // and the UI update comes after the jump.
                                        OBJ_SPAWNER.MainSpawner.SpawnFromPool("SPARK", new Vector3(base.transform.position.x, base.transform.position.y - 6f, 0f));
                                        ANIM.SetBool("GROUNDED", false);
                                        Grounded = false;
                                        if ((bool)GameMaster.GM.LEVEL)
                                        {
                                            GameMaster.GM.LEVEL.GhostFlip();
                                        }
                                        GameMaster.GM.UI.Update_POCKET(POCKET);
                                    }
                                    break;
                                case POCKET_ITEM.GRAVE_MASK:
                                    if (ARTIFACT_STATE == SPECIAL.EMPOWERED)
                                    {
                                        ARTIFACT_STATE = SPECIAL.DISCHARGED;
                                        PlaySFX(UnityEngine.Random.Range(3, 5));
                                        base.transform.parent = null;
                                        WILLE = 0;
                                        // The GRAVE_MASK boost effect spawns 12 units below the
                                        // player before the jump animation plays.
                                        OBJ_SPAWNER.MainSpawner.SpawnFromPool("MASK_BOOST", new Vector3(base.transform.position.x, base.transform.position.y - 12f, 0f));
                                        ANIM.Play("JESTER_JUMP");
                                        YSpeed = 4.5f;
                                        ANIM.SetBool("GROUNDED", false);
                                        Grounded = false;
                                        if ((bool)GameMaster.GM.LEVEL)
                                        {
                                            GameMaster.GM.LEVEL.GhostFlip();
                                        }
                                        GameMaster.GM.UI.Update_POCKET(POCKET);
                                    }
                                    break;
                            }
                        }
                        break;
                }
                break;
            case CHARACTER.BONNIE:
                // DODGE is cleared on every BONNIE press, before the status is read, so a new
                // press ends any dodge flag left from a roll.
                ANIM.SetBool("DODGE", false);
                switch (PSTATUS)
                {
                    case STATUS.CROUCH:
                        // With no horizontal momentum, a passing RISE_CHECK makes a high jump, and
                        // the break below leaves the switch either way. A moving crouch skips this
                        // block and goes on to the dodge roll.
                        if (!(ForcedXSpeed != 0f))
                        {
                            if (RISE_CHECK())
                            {
                                CHANGE_PSTATE(STATUS.NORMAL);
                                // Random.Range(31, 32) can only return 31.
                                PlaySFX(UnityEngine.Random.Range(31, 32));
                                base.transform.parent = null;
                                WILLE = 0;
                                ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                ANIM.SetBool("GROUNDED", false);
                                Grounded = false;
                                ANIM.ResetTrigger("CROUCH");
                                ANIM.SetTrigger("HIGHJUMP");
                                if (WATER == WATER_STATE.IN)
                                {
                                    // BONNIE's high jump gives 4.5 dry and 2.5 in water, lower
                                    // than BELLE's 5.5 and 3.
                                    YSpeed = 2.5f;
                                }
                                else
                                {
                                    YSpeed = 4.5f;
                                }
                                if ((bool)GameMaster.GM.LEVEL)
                                {
                                    GameMaster.GM.LEVEL.GhostFlip();
                                }
                            }
                            break;
                        }
                        // A roll can't start while IMMUNE or ROLLING. The return leaves Jump at
                        // once, which is the same as breaking out here because nothing follows the
                        // outer switch.
                        switch (SPECIALSTATE)
                        {
                            case SPECIAL.IMMUNE:
                            case SPECIAL.ROLLING:
                                return;
                        }
                        // The roll keeps PSTATUS as CROUCH and moves flat (YSpeed 0) at
                        // ForcedXSpeed ±6 in the facing direction. It grants 15 I_FRAMES and marks
                        // SPECIALSTATE as ROLLING, and that mark blocks the next roll through the
                        // check above.
                        CHANGE_PSTATE(STATUS.CROUCH);
                        PlaySFX(42);
                        base.transform.parent = null;
                        WILLE = 0;
                        YSpeed = 0f;
                        if (FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            ForcedXSpeed = -6f;
                        }
                        else
                        {
                            ForcedXSpeed = 6f;
                        }
                        Grounded = false;
                        ANIM.ResetTrigger("CROUCH");
                        ANIM.SetTrigger("DODGE_CHEAT");
                        ANIM.SetBool("DODGE", true);
                        I_FRAMES = 15;
                        SPECIALSTATE = SPECIAL.ROLLING;
                        break;
                    case STATUS.WALL_SLIDE:
                        PlaySFX(UnityEngine.Random.Range(31, 32));
                        base.transform.parent = null;
                        WILLE = 0;
                        // WALL_COUNT is set to 45 on every wall-slide jump, whichever way it goes.
                        WALL_COUNT = 45;
                        // Holding down drops off the wall with YSpeed 0 and keeps the same facing.
                        // Otherwise BONNIE kicks away from the wall. For example, facing LEFT
                        // gives ForcedYSpeed 4.5 and ForcedXSpeed +2.5, and FACING flips to RIGHT.
                        if (InputVertical < 0f)
                        {
                            YSpeed = 0f;
                        }
                        else if (FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            ForcedYSpeed = 4.5f;
                            ForcedXSpeed = 2.5f;
                            YSpeed = 0f;
                            FACING = MotherBrain.DIRECTION.RIGHT;
                        }
                        else
                        {
                            ForcedYSpeed = 4.5f;
                            ForcedXSpeed = -2.5f;
                            YSpeed = 0f;
                            FACING = MotherBrain.DIRECTION.LEFT;
                        }
                        Grounded = false;
                        ANIM.ResetTrigger("CROUCH");
                        ANIM.SetTrigger("HIGHJUMP");
                        // PSTATUS is written directly here, not through CHANGE_PSTATE as in the
                        // other exits.
                        PSTATUS = STATUS.NORMAL;
                        break;
                    case STATUS.NORMAL:
                        // BONNIE's normal jump matches BELLE's structure, with lower values (2 in
                        // water, 4 dry) and no pocket-item jump once airborne.
                        if (WATER == WATER_STATE.IN)
                        {
                            if (Grounded || WILLE > 0)
                            {
                                PlaySFX(UnityEngine.Random.Range(31, 32));
                                base.transform.parent = null;
                                WILLE = 0;
                                ANIM.SetBool("GROUNDED", false);
                                ANIM.SetTrigger("SWIM");
                                YSpeed = 2f;
                                Grounded = false;
                                if ((bool)GameMaster.GM.LEVEL)
                                {
                                    GameMaster.GM.LEVEL.GhostFlip();
                                }
                            }
                            else if (SWIM_CHECK() && YSpeed <= 0.75f)
                            {
                                PlaySFX(12);
                                YSpeed = 2f;
                                ANIM.SetTrigger("SWIM");
                                Grounded = false;
                            }
                        }
                        else if (Grounded || WILLE > 0)
                        {
                            // Without ground or WILLE, a dry press in NORMAL does nothing for
                            // BONNIE.
                            PlaySFX(UnityEngine.Random.Range(31, 32));
                            base.transform.parent = null;
                            WILLE = 0;
                            ANIM.SetTrigger("JUMP");
                            YSpeed = 4f;
                            ANIM.SetBool("GROUNDED", false);
                            Grounded = false;
                            if ((bool)GameMaster.GM.LEVEL)
                            {
                                GameMaster.GM.LEVEL.GhostFlip();
                            }
                        }
                        break;
                    case STATUS.HANG:
                        base.transform.parent = null;
                        // Leaving a hang launches at 4, whatever the vertical input is.
                        PlaySFX(UnityEngine.Random.Range(31, 32));
                        FORCE_CD_INT();
                        CurInt = null;
                        WILLE = 0;
                        CHANGE_PSTATE(STATUS.NORMAL);
                        ANIM.SetTrigger("JUMP");
                        YSpeed = 4f;
                        ANIM.SetBool("GROUNDED", false);
                        Grounded = false;
                        if ((bool)GameMaster.GM.LEVEL)
                        {
                            GameMaster.GM.LEVEL.GhostFlip();
                        }
                        break;
                    case STATUS.CLIMB:
                        // Unlike BELLE, BONNIE leaves a ladder at 4 no matter the input, and
                        // facing is left unchanged.
                        GameMaster.GM.PC.transform.parent = null;
                        PlaySFX(UnityEngine.Random.Range(31, 32));
                        WILLE = 0;
                        CHANGE_PSTATE(STATUS.NORMAL);
                        ANIM.SetTrigger("JUMP");
                        YSpeed = 4f;
                        ANIM.SetBool("GROUNDED", false);
                        Grounded = false;
                        if ((bool)CurInt)
                        {
                            CurInt.LADDER_RESET();
                            CurInt = null;
                        }
                        if ((bool)GameMaster.GM.LEVEL)
                        {
                            GameMaster.GM.LEVEL.GhostFlip();
                        }
                        break;
                    case STATUS.TIGHTROPE:
                        base.transform.parent = null;
                        PlaySFX(UnityEngine.Random.Range(31, 32));
                        FORCE_CD_INT();
                        CurInt = null;
                        WILLE = 0;
                        CHANGE_PSTATE(STATUS.NORMAL);
                        ANIM.SetTrigger("JUMP");
                        // Holding down drops off the rope with no upward speed. Otherwise BONNIE
                        // jumps at 4.
                        if (InputVertical < 0f)
                        {
                            YSpeed = 0f;
                        }
                        else
                        {
                            YSpeed = 4f;
                        }
                        ANIM.SetBool("GROUNDED", false);
                        Grounded = false;
                        if ((bool)GameMaster.GM.LEVEL)
                        {
                            GameMaster.GM.LEVEL.GhostFlip();
                        }
                        break;
                    case STATUS.BATHING:
                        // Bath and sleep exits launch BONNIE at 3.5, against 4.5 for BELLE. The
                        // bath exit also spawns a splash 10 units below the player.
                        Hide(false);
                        CHANGE_PSTATE(STATUS.NORMAL);
                        PlaySFX(UnityEngine.Random.Range(31, 32));
                        base.transform.parent = null;
                        WILLE = 0;
                        ANIM.SetTrigger("JUMP");
                        YSpeed = 3.5f;
                        GameMaster.GM.PC.Ball.BATH(false);
                        PlaySFX(6);
                        OBJ_SPAWNER.MainSpawner.SpawnFromPool("BIG_SPLASH", new Vector3(base.transform.position.x, base.transform.position.y - 10f, 0f));
                        ANIM.SetBool("GROUNDED", false);
                        Grounded = false;
                        break;
                    case STATUS.SLEEPING:
                        Hide(false);
                        CHANGE_PSTATE(STATUS.NORMAL);
                        PlaySFX(UnityEngine.Random.Range(31, 32));
                        base.transform.parent = null;
                        WILLE = 0;
                        ANIM.SetTrigger("JUMP");
                        YSpeed = 3.5f;
                        ANIM.SetBool("GROUNDED", false);
                        Grounded = false;
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Only BELLE reacts. EMA is listed but does nothing, and any other character falls out of the
    /// switch. While BELLE is VAULTING or DEAD the call is ignored, so a new vault waits until
    /// PSTATUS has left VAULTING.
    /// </summary>
    public void Vault()
    {
        switch (ACTIVE_CHARACTER)
        {
            case CHARACTER.BELLE:
                {
                    switch (PSTATUS)
                    {
                        case STATUS.VAULTING:
                            break;
                        case STATUS.DEAD:
                            break;
                        default:
                            {
                                // WILLE 9 makes the Grounded-or-WILLE checks in Jump pass while
                                // airborne, so the player can jump again after a bounce. Both
                                // vertical speeds are zeroed before the bounce animation plays.
                                WILLE = 9;
                                YSpeed = 0f;
                                ForcedYSpeed = 0f;
                                PlaySFX(UnityEngine.Random.Range(9, 12));
                                // The 30 units of immunity are skipped while SPECIALSTATE is
                                // GHOSTING.
                                if (SPECIALSTATE != SPECIAL.GHOSTING)
                                {
                                    IMMUNE_TIME(30);
                                }
                                // This inner switch reads the status from before the vault, so it
                                // can close floating, wings or gliding properly. Only after that
                                // is PSTATUS overwritten with VAULTING.
                                switch (PSTATUS)
                                {
                                    case STATUS.FLOATING:
                                        GameMaster.GM.BGM.PLAY_FOOD(0);
                                        ANIM.SetTrigger("REVIVE");
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        Ball.Hide(false);
                                        break;
                                    case STATUS.WINGS:
                                        END_WINGS();
                                        break;
                                    case STATUS.GLIDING:
                                        USE_POCKET();
                                        break;
                                }
                                PSTATUS = STATUS.VAULTING;
                                // The star name is STAR1, STAR2 or STAR3. It spawns 24 units below
                                // the player with an x offset of -1 or 0, since the integer Range
                                // excludes its upper bound.
                                OBJ_SPAWNER.MainSpawner.SpawnFromPool("STAR" + UnityEngine.Random.Range(1, 4).ToString(), new Vector3(base.transform.position.x + UnityEngine.Random.Range(-1, 1), base.transform.position.y - 24f, 0f));
                                // After a high jump (FEET_FIRST) the bounce animation is fixed at
                                // 2. Otherwise RNG is 1, 2 or 3.
                                if (ANIM_MODS == ANIMATION_MODS.FEET_FIRST)
                                {
                                    ANIM.SetInteger("RNG", 2);
                                }
                                else
                                {
                                    ANIM.SetInteger("RNG", UnityEngine.Random.Range(1, 4));
                                }
                                ANIM.SetTrigger("BOUNCE");
                                ANIM.SetBool("GROUNDED", false);
                                REPOWER_POCKET();
                                break;
                            }
                    }
                    break;
                }
            case CHARACTER.EMA:
                break;
        }
    }

    /// <summary>
    /// Works for any character and status, with no checks. It zeroes YSpeed and launches upward
    /// through ForcedYSpeed at 4.5, leaving PSTATUS and WILLE unchanged. Immunity is granted even
    /// while ghosting, unlike in Vault, and the same STAR1 to STAR3 effect spawns 24 units below
    /// the player.
    /// </summary>
    public void SCYTHE_BUMP()
    {
        YSpeed = 0f;
        ForcedYSpeed = 4.5f;
        PlaySFX(UnityEngine.Random.Range(9, 12));
        IMMUNE_TIME(30);
        OBJ_SPAWNER.MainSpawner.SpawnFromPool("STAR" + UnityEngine.Random.Range(1, 4).ToString(), new Vector3(base.transform.position.x + UnityEngine.Random.Range(-1, 1), base.transform.position.y - 24f, 0f));
        ForcedYSpeed = 4.5f;
    }

    /// <summary>
    /// Only one key is held at a time. An existing key gets KEY_RESET before it is replaced, even
    /// when it is the same pickup passed in again. The new key is parented to the player so it
    /// moves with it. K must be non-null, because its transform is used straight away.
    /// </summary>
    public void GetKey(Pickup K)
    {
        if (Key != null)
        {
            Key.KEY_RESET();
        }
        Key = K;
        Key.transform.parent = base.transform;
    }

    /// <summary>
    /// Destroys the held key's GameObject and clears the field. With no key held, it only sets Key
    /// to null.
    /// </summary>
    public void USE_KEY()
    {
        if (Key != null)
        {
            Object.Destroy(Key.gameObject);
        }
        Key = null;
    }

    /// <summary>
    /// Only records the interactable. Jump later releases it when leaving CLIMB, HANG or TIGHTROPE,
    /// for example through LADDER_RESET on a ladder.
    /// </summary>
    public void SLOT_INT(Interactable I)
    {
        CurInt = I;
    }

    /// <summary>
    /// Zeroes all three speed fields and the matching animator floats, and drops any pending JUMP
    /// trigger so a queued jump can't play after the stop. Grounded and PSTATUS are left as they
    /// are.
    /// </summary>
    public void HALT_SPEED()
    {
        ANIM.ResetTrigger("JUMP");
        ForcedXSpeed = 0f;
        ForcedYSpeed = 0f;
        YSpeed = 0f;
        ANIM.SetFloat("XSPEED", 0f);
        ANIM.SetFloat("YSPEED", 0f);
    }

    public void Hang(Interactable I)
    {
        PlaySFX(8);
        // A hang during a cutscene attaches and animates the player but keeps PSTATUS as CUTSCENE.
        if (PSTATUS != STATUS.CUTSCENE)
        {
            PSTATUS = STATUS.HANG;
        }
        if (ACTIVE_CHARACTER == CHARACTER.BONNIE)
        {
            Ball.ANTI_HIDE();
        }
        // Speeds are cleared before the player snaps to the interactable, so no leftover motion
        // carries it off the grab point.
        HALT_SPEED();
        // Parenting to the interactable makes the player follow it as it moves. Jump from HANG
        // clears the parent again.
        base.transform.parent = I.transform;
        base.transform.position = I.transform.position;
        CurInt = I;
        Grounded = false;
        ANIM.SetBool("GROUNDED", false);
        ANIM.SetBool("MOVING", false);
        ANIM.SetTrigger("HANG");
        REPOWER_POCKET();
    }

    /// <summary>
    /// While FLOATING or WINGS the rope is refused and only I.CD() is called. Otherwise x is
    /// clamped to the range from M to Mx and y snaps to the rope, with no parenting. For example, x
    /// 130 with M 100 and Mx 120 places the player at x 120. Min_X and Max_X keep the range in
    /// fields.
    /// </summary>
    public void Tight_Rope(Interactable I, int M, int Mx)
    {
        switch (PSTATUS)
        {
            case STATUS.FLOATING:
                I.CD();
                break;
            case STATUS.WINGS:
                I.CD();
                break;
            default:
                if (ACTIVE_CHARACTER == CHARACTER.BONNIE)
                {
                    Ball.ANTI_HIDE();
                }
                PlaySFX(8);
                Min_X = M;
                Max_X = Mx;
                // z is forced to 0 along with the clamp and snap.
                base.transform.position = new Vector3(Mathf.Clamp(base.transform.position.x, Min_X, Max_X), I.transform.position.y, 0f);
                PSTATUS = STATUS.TIGHTROPE;
                HALT_SPEED();
                CurInt = I;
                YSpeed = 0f;
                ForcedYSpeed = 0f;
                ANIM.SetTrigger("TIGHT_ROPE");
                REPOWER_POCKET();
                break;
        }
    }

    public void Float_Hang_Check(Interactable I)
    {
        // When CurInt holds an interactable, it is released through FORCE_CD_INT and cleared, and
        // the player returns to NORMAL and airborne. With no CurInt, nothing happens.
        if ((bool)(I = CurInt))
        {
            FORCE_CD_INT();
            CurInt = null;
            CHANGE_PSTATE(STATUS.NORMAL);
            Grounded = false;
        }
    }

    /// <summary>
    /// The result depends on Ball.CHIME_MODE. NORMAL and BLAZING behave the same: each of the four
    /// pickups fires its own animator trigger (PHANTOM_FLAN uses FLAN), hides the ball and starts
    /// EatTime with that pickup type. Any other mode or pickup type does nothing.
    /// </summary>
    public void Eat(Pickup.PType P)
    {
        switch (Ball.CHIME_MODE)
        {
            case JesterBall.MODE.NORMAL:
                switch (P)
                {
                    case Pickup.PType.COOKIE:
                        ANIM.SetTrigger("COOKIE");
                        Ball.Hide(true);
                        StartCoroutine(EatTime(Pickup.PType.COOKIE));
                        break;
                    case Pickup.PType.CUPCAKE:
                        ANIM.SetTrigger("CUPCAKE");
                        Ball.Hide(true);
                        StartCoroutine(EatTime(Pickup.PType.CUPCAKE));
                        break;
                    case Pickup.PType.PANCAKE:
                        ANIM.SetTrigger("PANCAKE");
                        Ball.Hide(true);
                        StartCoroutine(EatTime(Pickup.PType.PANCAKE));
                        break;
                    case Pickup.PType.PHANTOM_FLAN:
                        ANIM.SetTrigger("FLAN");
                        Ball.Hide(true);
                        StartCoroutine(EatTime(Pickup.PType.PHANTOM_FLAN));
                        break;
                }
                break;
            case JesterBall.MODE.BLAZING:
                switch (P)
                {
                    case Pickup.PType.COOKIE:
                        ANIM.SetTrigger("COOKIE");
                        Ball.Hide(true);
                        StartCoroutine(EatTime(Pickup.PType.COOKIE));
                        break;
                    case Pickup.PType.CUPCAKE:
                        ANIM.SetTrigger("CUPCAKE");
                        Ball.Hide(true);
                        StartCoroutine(EatTime(Pickup.PType.CUPCAKE));
                        break;
                    case Pickup.PType.PANCAKE:
                        ANIM.SetTrigger("PANCAKE");
                        Ball.Hide(true);
                        StartCoroutine(EatTime(Pickup.PType.PANCAKE));
                        break;
                    case Pickup.PType.PHANTOM_FLAN:
                        ANIM.SetTrigger("FLAN");
                        Ball.Hide(true);
                        StartCoroutine(EatTime(Pickup.PType.PHANTOM_FLAN));
                        break;
                }
                break;
        }
    }
}

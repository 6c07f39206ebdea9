/*
 * Handles the player's eating sequence, ladder grabbing, bounces, cannon launches, scythe swings
 * and pocket-item use. Most of these methods write the same movement fields (YSpeed, ForcedYSpeed,
 * ForcedXSpeed, WILLE, Grounded, transform.parent) along with Animator parameters, and the rest of
 * the character's movement code then carries the new state forward. Eating runs as a coroutine: it
 * waits until the character is grounded, locks PSTATUS, and applies the food's effect after fixed
 * delays. USE_POCKET dispatches on the equipped POCKET item. Artifact items spend ARTIFACT_STATE
 * from EMPOWERED to DISCHARGED and refresh the pocket UI, while food items unequip the pocket and
 * hand a pickup type to Eat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PlayerCharacter : MonoBehaviour {

    /// <summary>
    /// Coroutine that applies a food effect. It yields one frame at a time until Grounded, so food
    /// eaten in the air takes effect only after landing. The total delay after landing is 1.3
    /// seconds plus 0.6 for COOKIE or 0.2 for the other listed types; for example, a PANCAKE takes
    /// effect 1.5 seconds after touching ground. A PType with no case gets only the lock, sound and
    /// 1.3 second wait, so within this method PSTATUS stays LOCKED.
    /// </summary>
    private IEnumerator EatTime(Pickup.PType P)
    {
        while(!Grounded)
        {
            yield return null;
        }

        // CUPCAKE starts its food music before the lock. The other types pick their music inside
        // the switch, after the wait.
        if(P == Pickup.PType.CUPCAKE)
        GameMaster.GM.BGM.PLAY_FOOD(54, true);
        // LOCKED holds the character during the eating animation. Each case releases it
        // differently: COOKIE and PANCAKE assign WINGS or FLOATING directly, and CUPCAKE and
        // PHANTOM_FLAN go through CHANGE_PSTATE(NORMAL).
        PSTATUS = STATUS.LOCKED;
        PlaySFX(22);
        yield return new WaitForSeconds(1.3f);
        switch(P)
        {
            case (Pickup.PType.COOKIE):
                GameMaster.GM.BGM.PLAY_FOOD(53, true);
                yield return new WaitForSeconds(0.6f);
                // COOKIE gives an upward YSpeed of 5 with no forced vertical speed, marks the
                // character airborne and enters WINGS.
                YSpeed = 5f;
                Grounded = false;
                ForcedYSpeed = 0f;
                PSTATUS = STATUS.WINGS;
                // Clearing the parent stops the character from being carried by whatever it was
                // attached to, such as the ladder Climb parents it to.
                transform.parent = null;
            break;
            case (Pickup.PType.CUPCAKE):
                yield return new WaitForSeconds(0.2f);
                Ball.StartFire();
                CHANGE_PSTATE(STATUS.NORMAL);
            break;
            case (Pickup.PType.PANCAKE):
                yield return new WaitForSeconds(0.2f);
                // Pancake stops all current motion before FLOATING, so the float starts from rest.
                HALT_SPEED();
                GameMaster.GM.BGM.PLAY_FOOD(46, true);
                PSTATUS = STATUS.FLOATING;
                transform.parent = null;
            break;
            case (Pickup.PType.PHANTOM_FLAN):
                yield return new WaitForSeconds(0.2f);
                GameMaster.GM.BGM.PLAY_FOOD(55, true);
                // PHANTOM_FLAN sets the I_FRAMES counter to 1200, far above the 24 that the grave
                // mask grants.
                I_FRAMES = 1200;
                // Ghosting switches the player colour to GHOST, calls Ball.Hide(false) and fires
                // the ball's CHOMP trigger before setting SPECIALSTATE.
                GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.GHOST);
                Ball.Hide(false);
                Ball.ANIM_TRIGGER("CHOMP");
                SPECIALSTATE = SPECIAL.GHOSTING;
                CHANGE_PSTATE(STATUS.NORMAL);
            break;
         }      
    }

    /// <summary>
    /// LAD_X and LAD_Y are half-extents of the box around the ladder's position that the character
    /// is held inside while climbing. They are stored in LADDER_X and LADDER_Y for later use.
    /// </summary>
    public void Climb(Interactable I, int LAD_X, int LAD_Y)
    {
        PlaySFX(8);
        // Only BONNIE clears the WALLSLIDE trigger. The JUMP reset on the next line applies to
        // every character.
        if(ACTIVE_CHARACTER == CHARACTER.BONNIE)
        ANIM.ResetTrigger("WALLSLIDE");
        ANIM.ResetTrigger("JUMP");
        LADDER_X = LAD_X;
        LADDER_Y = LAD_Y;

        CurInt = I;
        // Clamps the character into the ladder box and forces z to 0. For example, with the ladder
        // at x 100 and LAD_X 4, a character at x 110 snaps to x 104, and one at x 98 stays put.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, CurInt.transform.position.x - LAD_X, CurInt.transform.position.x + LAD_X), Mathf.Clamp(transform.position.y, CurInt.transform.position.y - LAD_Y, CurInt.transform.position.y + LAD_Y), 0f);
        PSTATUS = STATUS.CLIMB;
        HALT_SPEED();
        // Parenting to the ladder makes the character move with it. Bounce, BallBounce,
        // CannonBoost and the jump paths all clear this parent again.
        transform.parent = I.transform;
        Grounded = false;
        ANIM.SetBool("GROUNDED", false);
        ANIM.SetBool("LADDER", true);
        // The pocket is repowered every time a ladder is grabbed.
        REPOWER_POCKET();
    }

    /// <summary>
    /// Launches the character upward with ForcedYSpeed equal to STR. YSpeed is zeroed so only the
    /// forced speed drives the rise.
    /// </summary>
    public void Bounce(MotherBrain.DIRECTION DIR, float STR)
    {
     // GLIDING, CHARGING, SCYTHE_DROP and WALL_SLIDE keep their status and animation and only
     // receive the launch. The default case also plays JESTER_JUMP and resets ANIM_MODS.
     switch(PSTATUS)
        {
            case (STATUS.GLIDING):
              WILLE = 0;
              YSpeed = 0;
              ForcedYSpeed = STR;
              transform.parent = null;
              ANIM.SetBool("GROUNDED", false);
              Grounded = false;
            break;

             case (STATUS.CHARGING):
              WILLE = 0;
              YSpeed = 0;
              ForcedYSpeed = STR;
              transform.parent = null;
              ANIM.SetBool("GROUNDED", false);
              Grounded = false;
            break;   

             case (STATUS.SCYTHE_DROP):
              WILLE = 0;
              YSpeed = 0;
              ForcedYSpeed = STR;
              transform.parent = null;
              ANIM.SetBool("GROUNDED", false);
              Grounded = false;
            break;   

             case (STATUS.WALL_SLIDE):
              WILLE = 0;
              YSpeed = 0;
              ForcedYSpeed = STR;
              transform.parent = null;
              ANIM.SetBool("GROUNDED", false);
              Grounded = false;
            break;   

            // WINGS and FLOATING ignore bounces entirely and keep their own vertical movement.
            case (STATUS.WINGS):

            break;
            case (STATUS.FLOATING):

            break;

            default:
            ANIM.Play("JESTER_JUMP");
            ANIM_MODS = ANIMATION_MODS.NORMAL;
            WILLE = 0;
            YSpeed = 0;
            ForcedYSpeed = STR;
            transform.parent = null;
            ANIM.SetBool("GROUNDED", false);
            Grounded = false;
            break;   
        } 
    }

    /// <summary>
    /// Called when the ball returns, with DIR as the launch direction. A dead character just
    /// catches the ball. A grounded one catches it, with the priority sound in scythe mode. An
    /// airborne one catches it and may be launched.
    /// </summary>
    public void BallBounce(MotherBrain.DIRECTION DIR)
    {
        if(PSTATUS == STATUS.DEAD)
        {
            Ball.Catch();
            return;
        }
        if(!Grounded)
        {

        // The sound, catch and WILLE reset happen before the scythe check, so a scythe catch still
        // gets all three but no launch.
        ANIM_MODS = ANIMATION_MODS.NORMAL;
        if(Ball.CHIME_MODE == JesterBall.MODE.SCYTHE)
            Play_PRIO_SFX(8);
        else
            PlaySFX(15);

        Ball.Catch();
        WILLE = 0;

        float BON_DOWN;
        // Water weakens the launch from 5.5 to 4. For example, UPLEFT in water gives ForcedYSpeed
        // 4 and ForcedXSpeed -4.
        if(WATER == WATER_STATE.IN)
            BON_DOWN = 4f;
        else
            BON_DOWN = 5.5f;

        // While the ball is in any scythe state, the airborne catch ends here without a launch.
        if(Ball.STATUS == JesterBall.STATE.SCYTHE || Ball.STATUS == JesterBall.STATE.SCYTHE_THROWN || Ball.STATUS == JesterBall.STATE.SCYTHE_RETURNING || Ball.STATUS == JesterBall.STATE.SCYTHE_SUNK)
            return;

        // Only UP, UPLEFT and UPRIGHT launch. Any other direction leaves the character with just
        // the catch.
        switch (DIR)
        {
            case(MotherBrain.DIRECTION.UP):
                ForcedYSpeed = BON_DOWN;
                YSpeed = 0;
                ForcedXSpeed = 0;
                transform.parent = null;
                // The animator's YSPEED is set to a fixed 6 rather than the real launch speed, so
                // the jump animation plays the same way for every launch strength.
                ANIM.SetFloat("YSPEED", 6f);
                ANIM.SetBool("GROUNDED", false);
                Grounded = false;
                ANIM.SetTrigger("JUMP");
            break;
            case(MotherBrain.DIRECTION.UPLEFT):
                ForcedYSpeed = BON_DOWN;
                ForcedXSpeed = -BON_DOWN;
                YSpeed = 0;
                transform.parent = null;
                ANIM.SetFloat("YSPEED", 6f);
                ANIM.SetBool("GROUNDED", false);
                Grounded = false;
                ANIM.SetTrigger("JUMP");
            break;
            case(MotherBrain.DIRECTION.UPRIGHT):
                ForcedYSpeed = BON_DOWN;
                ForcedXSpeed = BON_DOWN;
                YSpeed = 0;
                transform.parent = null;
                ANIM.SetFloat("YSPEED", 6f);
                ANIM.SetBool("GROUNDED", false);
                Grounded = false;
                ANIM.SetTrigger("JUMP");
            break;
        }
        } else {

            if(Ball.CHIME_MODE == JesterBall.MODE.SCYTHE)
            Play_PRIO_SFX(8);
        Ball.Catch();

        }
    }

    /// <summary>
    /// Zeroes every speed first, so the cannon replaces any earlier momentum instead of adding to
    /// it.
    /// </summary>
    public void CannonBoost(MotherBrain.DIRECTION DIR)
    {
        ANIM_MODS = ANIMATION_MODS.NORMAL;
        WILLE = 0;
        YSpeed = 0;
        ForcedXSpeed = 0;
        ForcedYSpeed = 0;
        // REBOUNDING lasts only until the end of this method, when PSTATUS returns to NORMAL. The
        // launch itself is carried by the speeds and by FORCEDDIR.
        PSTATUS = STATUS.REBOUNDING;
        transform.parent = null;
        ANIM.SetFloat("YSPEED", 6f);
        ANIM.SetBool("GROUNDED", false);
        Grounded = false;
        ANIM.SetTrigger("JUMP");
        switch (DIR)
        {
            case(MotherBrain.DIRECTION.DOWN):
                // Downward launches use YSpeed -8.5 rather than a forced speed. Left and right add
                // a small ForcedYSpeed of 1 as lift. Diagonals set both axes to 8.5 in magnitude.
                YSpeed = -8.5f;
                FORCEDDIR = MotherBrain.DIRECTION.DOWN;
            break;
            case(MotherBrain.DIRECTION.RIGHT):
                ForcedYSpeed = 1f;
                ForcedXSpeed = 8.5f;
                YSpeed = 0;
                FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
            break;
            case(MotherBrain.DIRECTION.LEFT):
                ForcedYSpeed = 1f;
                ForcedXSpeed = -8.5f;
                YSpeed = 0;
                FORCEDDIR = MotherBrain.DIRECTION.LEFT;
            break;
            case(MotherBrain.DIRECTION.UP):
                ForcedYSpeed = 8.5f;
                YSpeed = 0;
                FORCEDDIR = MotherBrain.DIRECTION.UP;
            break;
            case(MotherBrain.DIRECTION.UPLEFT):
                ForcedYSpeed = 8.5f;
                ForcedXSpeed = -8.5f;
                YSpeed = 0;
                FORCEDDIR = MotherBrain.DIRECTION.UPLEFT;
            break;
            case(MotherBrain.DIRECTION.UPRIGHT):
                ForcedYSpeed = 8.5f;
                ForcedXSpeed = 8.5f;
                YSpeed = 0;
                FORCEDDIR = MotherBrain.DIRECTION.UPRIGHT;
            break;
            case(MotherBrain.DIRECTION.DOWNLEFT):
                YSpeed = -8.5f;
                ForcedXSpeed = -8.5f;
                FORCEDDIR = MotherBrain.DIRECTION.DOWNLEFT;
            break;
            case(MotherBrain.DIRECTION.DOWNRIGHT):
                YSpeed = -8.5f;
                ForcedXSpeed = 8.5f;
                FORCEDDIR = MotherBrain.DIRECTION.DOWNRIGHT;
            break;
        }
        PSTATUS = STATUS.NORMAL;
    }

    /// <summary>
    /// Public entry point that catches the ball without any of BallBounce's launch logic.
    /// </summary>
    public void ForceCatch()
    {
        Ball.Catch();
    }

    /// <summary>
    /// Locks the character, fires the SWING trigger and tests for hits with a 24 by 24 box centred
    /// 9 units ahead in the facing direction and 16 units below the pivot. A cast distance of 0
    /// makes it an overlap test at that spot.
    /// </summary>
    private void SWING()
    {
        PSTATUS = STATUS.LOCKED;
        ANIM.SetTrigger("SWING");
        if(FACING == MotherBrain.DIRECTION.LEFT)
            Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 9f, transform.position.y - 16f), new Vector2(24f, 24f), 0, Vector2.zero, 0f, (int)(MotherBrain.MB.PLAYERTRIGGERS));
        else
            Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 9f, transform.position.y - 16f), new Vector2(24f, 24f), 0, Vector2.zero, 0f, (int)(MotherBrain.MB.PLAYERTRIGGERS));

        foreach(RaycastHit2D S in Struck)
        {
            
            // Hits are dispatched by tag, and each tag expects its component on the hit collider:
            // Enemy needs Enemy, Boss needs BOSS, and SPECIALFLOOR needs Floor.
            if(S.collider.CompareTag("Enemy"))
                S.collider.GetComponent<Enemy>().SCYTHE_HIT(Ball);
            else if(S.collider.CompareTag("Boss"))
                S.collider.GetComponent<BOSS>().Hit();
            else if(S.collider.CompareTag("SPECIALFLOOR"))
                S.collider.GetComponent<Floor>().HIT(this);
        }



        // An airborne swing blocked in the facing direction turns into a long jump away from the
        // obstacle: facing LEFT gives ForcedXSpeed +4.5, and facing right gives -4.5. RISE_CHECK
        // must also pass.
        if(!MoveCheck(FACING) && !Grounded)
        {
            //Long jump!~
            if(RISE_CHECK())
            {
            CHANGE_PSTATE(STATUS.NORMAL);
            // Random.Range with integers excludes the upper bound, so this plays sound 3 or 4.
            PlaySFX(UnityEngine.Random.Range(3, 5));
            transform.parent = null;
            WILLE = 0;
            YSpeed = 0;
            ForcedYSpeed = 4.5f;
            if(FACING == MotherBrain.DIRECTION.LEFT)
                ForcedXSpeed = 4.5f;
            else
                ForcedXSpeed = -4.5f;
            ANIM.SetTrigger("LONGJUMP");
            ANIM.SetBool("GROUNDED", false);
            Grounded = false;
            ANIM.ResetTrigger("CROUCH");
            }
        }
        // The 0.4 second animation lock starts whether or not the long jump happened.
        StartCoroutine(AnimationLock(0.4f));
    }

    /// <summary>
    /// Casts a circle of radius 34 centred 20 units to one side and 9 below the pivot. LEFT and the
    /// left diagonals hit to the left, RIGHT and the right diagonals hit to the right.
    /// </summary>
    private void RIOT_SWING()
    {
        switch (FACING)
        {
            case MotherBrain.DIRECTION.LEFT:
                Struck = Physics2D.CircleCastAll(new Vector2(transform.position.x - 20f, transform.position.y - 9f), 34f, Vector2.zero, 0f, (int)(MotherBrain.MB.FIREBALL_HITS));
            break;

            case MotherBrain.DIRECTION.RIGHT:
                Struck = Physics2D.CircleCastAll(new Vector2(transform.position.x + 20f, transform.position.y - 9f), 34f, Vector2.zero, 0f, (int)(MotherBrain.MB.FIREBALL_HITS));
            break;

            case MotherBrain.DIRECTION.UP:
            // UP and DOWN have no horizontal component, so the sprite's flipX picks the side: not
            // flipped means right.
            if(!(SpriteRen.flipX))
                Struck = Physics2D.CircleCastAll(new Vector2(transform.position.x + 20f, transform.position.y - 9f), 34f, Vector2.zero, 0f, (int)(MotherBrain.MB.FIREBALL_HITS));
            else
                Struck = Physics2D.CircleCastAll(new Vector2(transform.position.x - 20f, transform.position.y - 9f), 34f, Vector2.zero, 0f, (int)(MotherBrain.MB.FIREBALL_HITS));
            break;

            case MotherBrain.DIRECTION.DOWN:
            if(!(SpriteRen.flipX))
                Struck = Physics2D.CircleCastAll(new Vector2(transform.position.x + 20f, transform.position.y - 9f), 34f, Vector2.zero, 0f, (int)(MotherBrain.MB.FIREBALL_HITS));
            else
                Struck = Physics2D.CircleCastAll(new Vector2(transform.position.x - 20f, transform.position.y - 9f), 34f, Vector2.zero, 0f, (int)(MotherBrain.MB.FIREBALL_HITS));
            break;

            case MotherBrain.DIRECTION.UPLEFT:
                Struck = Physics2D.CircleCastAll(new Vector2(transform.position.x - 20f, transform.position.y - 9f), 34f, Vector2.zero, 0f, (int)(MotherBrain.MB.FIREBALL_HITS));
            break;

            case MotherBrain.DIRECTION.UPRIGHT:
                Struck = Physics2D.CircleCastAll(new Vector2(transform.position.x + 20f, transform.position.y - 9f), 34f, Vector2.zero, 0f, (int)(MotherBrain.MB.FIREBALL_HITS));
            break;

            case MotherBrain.DIRECTION.DOWNLEFT:
                Struck = Physics2D.CircleCastAll(new Vector2(transform.position.x - 20f, transform.position.y - 9f), 34f, Vector2.zero, 0f, (int)(MotherBrain.MB.FIREBALL_HITS));
            break;

            case MotherBrain.DIRECTION.DOWNRIGHT:
                Struck = Physics2D.CircleCastAll(new Vector2(transform.position.x + 20f, transform.position.y - 9f), 34f, Vector2.zero, 0f, (int)(MotherBrain.MB.FIREBALL_HITS));
            break;
        }

        // Hits are sorted by tag. ENEMY goes to Enemy.SCYTHE_HIT, SPECIALFLOOR and PUSH go to
        // Floor.SCYTHE_HIT, and INT goes to Interactable.RIOT_HIT. Each tagged collider must carry
        // the matching component.
        foreach(RaycastHit2D S in Struck)
        {
            if(S.collider.CompareTag("ENEMY"))
            {
               S.collider.GetComponent<Enemy>().SCYTHE_HIT(Ball); 
            }else if(S.collider.CompareTag("SPECIALFLOOR"))
            {
                S.collider.GetComponent<Floor>().SCYTHE_HIT(Ball); 
            }else if(S.collider.CompareTag("INT"))
            {
                S.collider.GetComponent<Interactable>().RIOT_HIT();
            }else if(S.collider.tag == "PUSH")
            {
                S.collider.GetComponent<Floor>().SCYTHE_HIT(Ball); 
            }
        }

    }

    private void USE_POCKET()
    {
        switch(POCKET)
        {

            case(POCKET_ITEM.STOPWATCH):
            // The stopwatch toggles between two modes. When empowered with at least 100 coins, it
            // freezes the animator, applies the TIME colour, spends 100 coins (250 becomes 150)
            // and sets TIME_LOCKED. Otherwise it restores the saved colour, animator speed and
            // NORMAL status, and marks the item EMPOWERED again. With 99 coins and the item
            // empowered, nothing happens.
            if(ARTIFACT_STATE == SPECIAL.EMPOWERED)
            {
                if(GameMaster.GM.Save.Data.COINS < 100)
                    return;
                PlaySFX(45);
                ANIM.speed = 0;
                GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.TIME);
                PSTATUS = STATUS.TIME_LOCKED;
                GameMaster.GM.Save.ADDCOINS(-100);
                ARTIFACT_STATE = SPECIAL.DISCHARGED;
                GameMaster.GM.UI.Update_POCKET(POCKET);
            }
            else
            {
                PlaySFX(46);
                GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
                ANIM.speed = 1;
                PSTATUS = STATUS.NORMAL;
                ARTIFACT_STATE = SPECIAL.EMPOWERED;
                GameMaster.GM.UI.Update_POCKET(POCKET);
            }
            break;

            case(POCKET_ITEM.COWARDS_CHICKEN):
               // The chicken completes the level at once, passing false.
               GameMaster.GM.LevelComplete(false);
            break;

            case(POCKET_ITEM.FIREBALL):
            // Food items only work while the ball is idle and the character is grounded. Otherwise
            // the break leaves the item equipped and unused.
            if(Ball.STATUS != JesterBall.STATE.IDLE || !Grounded)
                break;
            // Unequipping before Eat means the item is consumed exactly once per successful use.
            EQUIP_POCKET(POCKET_ITEM.NULL);
            Eat(Pickup.PType.CUPCAKE);
            break;

            case(POCKET_ITEM.WINGS):
            if(Ball.STATUS != JesterBall.STATE.IDLE || !Grounded)
                break;
            EQUIP_POCKET(POCKET_ITEM.NULL);
            Eat(Pickup.PType.COOKIE);
            break;

            case(POCKET_ITEM.FREE_SAMPLE):
            if(Ball.STATUS != JesterBall.STATE.IDLE || !Grounded)
                break;
            EQUIP_POCKET(POCKET_ITEM.NULL);
            Eat(Pickup.PType.PANCAKE);
            break;

            // FLOAT and FREE_SAMPLE both feed a PANCAKE, so they give the same effect.
            case(POCKET_ITEM.FLOAT):
            if(Ball.STATUS != JesterBall.STATE.IDLE || !Grounded)
                break;
            EQUIP_POCKET(POCKET_ITEM.NULL);
            Eat(Pickup.PType.PANCAKE);
            break;

           case(POCKET_ITEM.INVULN):
            if(Ball.STATUS != JesterBall.STATE.IDLE || !Grounded)
                break;
            EQUIP_POCKET(POCKET_ITEM.NULL);
            Eat(Pickup.PType.PHANTOM_FLAN);
            break;

            case(POCKET_ITEM.BANDAGE):
            // The plain bandage has no conditions. It restores HP to 3, sets the level's
            // BOSS_STARTHP to 6, spawns the heal effect and is then unequipped.
            PlaySFX(14);
            OBJ_SPAWNER.MainSpawner.SpawnFromPool("HEAL", new Vector3(transform.position.x, transform.position.y, 0f)).GetComponent<PLAYER_FX>().BEGIN();
            GameMaster.GM.LEVEL.BOSS_STARTHP = 6;
            HP = 3;
            GameMaster.GM.UI.Update_HP();
            EQUIP_POCKET(POCKET_ITEM.NULL);
            break;

            case(POCKET_ITEM.GOLDEN_BANDAGE):
            // The golden bandage needs at least 100 coins and HP below 3. It is not unequipped, so
            // it can be reused as long as coins last.
            if(GameMaster.GM.Save.Data.COINS < 100 || HP >= 3)
                break;
            OBJ_SPAWNER.MainSpawner.SpawnFromPool("HEAL", new Vector3(transform.position.x, transform.position.y, 0f)).GetComponent<PLAYER_FX>().BEGIN();
            PlaySFX(14);
            GameMaster.GM.LEVEL.BOSS_STARTHP = 6;
            HP = 3;
            GameMaster.GM.UI.Update_HP();
            GameMaster.GM.Save.ADDCOINS(-100);
            break;

            case(POCKET_ITEM.GRAVE_MASK):
            if(ARTIFACT_STATE != SPECIAL.EMPOWERED)
                break;

            // The super jump gives YSpeed 3 from the ground or 1 in the air. It also grants
            // I_FRAMES 24 and sets SPECIALSTATE to STAR, then discharges the artifact.
            transform.parent = null;
            //Super Jump. Simple enough.
            if(Grounded)
                YSpeed = 3f;
            else
                YSpeed = 1f;
            PlaySFX(29);
            OBJ_SPAWNER.MainSpawner.SpawnFromPool("MASK_BOOST", new Vector3(transform.position.x, transform.position.y - 12f, 0f));
            I_FRAMES = 24;
            PSTATUS = STATUS.NORMAL;
            SPECIALSTATE = SPECIAL.STAR;
            ANIM.SetTrigger("STAR");
            ANIM.SetBool("GROUNDED", false);
            Grounded = false;
            ANIM.ResetTrigger("CROUCH");
            ARTIFACT_STATE = SPECIAL.DISCHARGED;
            GameMaster.GM.UI.Update_POCKET(POCKET);
            break;
            
            case(POCKET_ITEM.LORE_BOOK):
            // While empowered, a use starts a glide if RISE_CHECK passes. While discharged, the
            // else branch ends any glide by clearing ForcedXSpeed and returning to NORMAL.
            if(ARTIFACT_STATE == SPECIAL.EMPOWERED)
            {
                if(RISE_CHECK())
                {
                transform.parent = null;
                //Glide based on your speed. Step and glide. Only does this once per jump though. No infinite flying.
                if(ForcedXSpeed == 0)
                {
                    if(MSTATUS == MovementState.RUNNING)
                    ForcedXSpeed = 2f * MovementVector.x;
                    else
                    ForcedXSpeed = 1f * MovementVector.x;
                }
                ForcedYSpeed = 1f;
                // Rising speed is halved (4 becomes 2). A falling or zero YSpeed is cleared, so
                // the glide never starts with downward motion.
                if(YSpeed > 0)
                    YSpeed /= 2f;
                else
                    YSpeed = 0;

                PlaySFX(33);
                PSTATUS = STATUS.GLIDING;

                ANIM.SetTrigger("GLIDE");
                ANIM.SetBool("GROUNDED", false);
                Grounded = false;
                ANIM.ResetTrigger("CROUCH");
                ARTIFACT_STATE = SPECIAL.DISCHARGED;
                GameMaster.GM.UI.Update_POCKET(POCKET);
                }
            }
            else
            {
                ForcedXSpeed = 0;
                PSTATUS = STATUS.NORMAL;
            }
            break;

            case(POCKET_ITEM.HEARTH_BOOT):
            // The boot long-jumps toward the facing direction (ForcedXSpeed ±6 with YSpeed 3).
            // SWING's long jump, by contrast, pushes away from the facing wall.
            if(ARTIFACT_STATE != SPECIAL.EMPOWERED || !RISE_CHECK())
                break;
            CHANGE_PSTATE(STATUS.NORMAL);
            PlaySFX(UnityEngine.Random.Range(3, 5));
            transform.parent = null;
            WILLE = 0;
            YSpeed = 3f;
            if(FACING == MotherBrain.DIRECTION.LEFT)
                ForcedXSpeed = -6f;
            else
                ForcedXSpeed = 6f;
            OBJ_SPAWNER.MainSpawner.SpawnFromPool("BOOST", new Vector3(transform.position.x, transform.position.y - 8f, 0f));
            ANIM.SetTrigger("LONGJUMP");
            ANIM.SetBool("GROUNDED", false);
            Grounded = false;
            ANIM.ResetTrigger("CROUCH");
            ARTIFACT_STATE = SPECIAL.DISCHARGED;
            GameMaster.GM.UI.Update_POCKET(POCKET);
            break;

            case(POCKET_ITEM.MOURN_SUIT):
            // The suit gives a straight high jump with ForcedYSpeed 6.5, a feet-first animation
            // mod and a splash effect, then discharges.
            if(ARTIFACT_STATE != SPECIAL.EMPOWERED || !RISE_CHECK())
                break;
            CHANGE_PSTATE(STATUS.NORMAL);
            PlaySFX(6);
            OBJ_SPAWNER.MainSpawner.SpawnFromPool("SPLOOSH", new Vector3(transform.position.x, transform.position.y - 8f, 0f));
            transform.parent = null;
            WILLE = 0;
            ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
            ANIM.SetBool("GROUNDED", false);
            Grounded = false;
            ANIM.ResetTrigger("CROUCH");
            ANIM.SetTrigger("HIGHJUMP");
            YSpeed = 0;
            ForcedYSpeed = 6.5f;
            ARTIFACT_STATE = SPECIAL.DISCHARGED;
            GameMaster.GM.UI.Update_POCKET(POCKET);
            break;

            case(POCKET_ITEM.FORGE_ARMOR):
            // The gate lets the press through when the armour is empowered or the character is
            // already charging, so a discharged armour can still end a charge.
            if(ARTIFACT_STATE != SPECIAL.EMPOWERED && PSTATUS != STATUS.CHARGING)
                break;
            switch(PSTATUS)
            {
                // From NORMAL, an empowered armour starts a charge with YSpeed 3 and ForcedXSpeed
                // ±3 toward the facing direction, then discharges. Other statuses do nothing.
                case(STATUS.NORMAL):
                    if(ARTIFACT_STATE != SPECIAL.EMPOWERED)
                        break;
                    MotherBrain.MB.PLAY_ENEMY_SFX(62);
                    transform.parent = null;
                    WILLE = 0;
                    YSpeed = 3f;
                    ANIM.SetBool("GROUNDED", false);
                    Grounded = false;
                    ANIM.ResetTrigger("CROUCH");
                    if(FACING == MotherBrain.DIRECTION.LEFT)
                        ForcedXSpeed = -3f;
                    else
                        ForcedXSpeed = 3f;
                    ANIM.SetTrigger("CHARGE");
                    PSTATUS = STATUS.CHARGING;
                    ARTIFACT_STATE = SPECIAL.DISCHARGED;
                    GameMaster.GM.UI.Update_POCKET(POCKET);
                break;
                // Pressing again while charging fires the REVIVE trigger and returns to NORMAL.
                case(STATUS.CHARGING):
                ANIM.SetTrigger("REVIVE");
                    CHANGE_PSTATE(STATUS.NORMAL);
                break;
            }
            break;

            // The bangle sets ForcedXSpeed ±8 toward the facing direction and enters POWER_SLIDE.
            // Unlike the other artifacts, this branch leaves ARTIFACT_STATE and the pocket UI
            // unchanged.
            case(POCKET_ITEM.SPARK_BANGLE):
            if(ARTIFACT_STATE != SPECIAL.EMPOWERED)
                break;
            ANIM.SetTrigger("SPARK");
            //Power slide. Slide on the ground, to the ground.
            if(FACING == MotherBrain.DIRECTION.LEFT)
                ForcedXSpeed = -8f;
            else
                ForcedXSpeed = 8f;
            PlaySFX(44);
            PSTATUS = STATUS.POWER_SLIDE;
            break;
        }

    }
}

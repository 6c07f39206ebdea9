/*
 * Player controller behaviour for forced launches, knockback, healing and immunity frames,
 * character and skin swaps, death and revive, item-get pauses, and turning a swing angle into an
 * animator pose. Most methods write shared player fields such as the speeds, PSTATUS, HP, I_FRAMES
 * and ACTIVE_CHARACTER, drive the Animator through triggers and bools, and call into GameMaster.GM
 * for UI, camera and game state. Death and Revive work as a pair: Death marks the player DEAD,
 * zeroes HP and locks the camera, and Revive restores a character based on ACTIVE_CHARACTER, sets
 * HP to 3 and returns the camera to full-room. ITEM_GET starts ITEM_TIMER, which later puts the
 * player back to NORMAL and ends the cutscene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// X always overwrites ForcedXSpeed. Only a positive Y makes the player airborne and plays the
    /// HIGHJUMP animation, which is skipped during SCYTHE_DROP. A zero or negative Y is still
    /// stored but leaves Grounded as it was.
    /// </summary>
    public void FORCE_BOOST(float X, float Y)
    {
        ForcedXSpeed = X;
        if (Y > 0)
        {
            Grounded = false;
            ANIM.SetBool("GROUNDED", false);
            ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
            if (PSTATUS != STATUS.SCYTHE_DROP)
            {
                ANIM.SetTrigger("HIGHJUMP");
            }
            // Clears any existing vertical speed before the forced vertical value is stored.
            YSpeed = 0;

        }
        ForcedYSpeed = Y;
    }
    /// <summary>
    /// Detaches the player from whatever it was parented to, runs FORCE_CD_INT, forgets the current
    /// interactable and returns to NORMAL.
    /// </summary>
    public void DROP()
    {
        transform.parent = null;
        FORCE_CD_INT();
        CurInt = null;
        CHANGE_PSTATE(STATUS.NORMAL);
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so this plays sound 9 or 10. The push is
    /// always away from the facing direction. Facing left gives +4 horizontal and any other facing
    /// gives -4, with 3 upward in both cases.
    /// </summary>
    public void SLIDE_REFLECT()
    {

        GameMaster.GM.LoadSFX(UnityEngine.Random.Range(9, 11));
        IMMUNE_TIME(15);
        KNOCKBACK_FRAMES = 20;
        ANIM.SetBool("GROUNDED", false);
        ANIM.SetTrigger("JUMP");
        PSTATUS = STATUS.KNOCKBACK;
        if (FACING == MotherBrain.DIRECTION.LEFT)
        {
            ForcedXSpeed = 4f;
            ForcedYSpeed = 3f;
        }
        else
        {
            ForcedXSpeed = -4f;
            ForcedYSpeed = 3f;
        }
    }



    /// <summary>
    /// AMT is not read, so each call heals exactly 1, clamped to 0..3. The heal effect spawns only
    /// below 3 HP, but the HP display is refreshed either way. For example, at 2 HP the effect
    /// plays and HP becomes 3; at 3 HP nothing visible happens.
    /// </summary>
    public void Heal(int AMT)
    {
        if (HP < 3)
        {
            OBJ_SPAWNER.MainSpawner.SpawnFromPool("HEAL", new Vector3(transform.position.x, transform.position.y, 0)).GetComponent<PLAYER_FX>().BEGIN();
        }
        HP = Mathf.Clamp(HP + 1, 0, 3);
        GameMaster.GM.UI.Update_HP();
    }

    /// <summary>
    /// Only extends immunity and never shortens it. With I_FRAMES at 30 and F at 15, the count
    /// stays 30, but SPECIALSTATE is still set to IMMUNE.
    /// </summary>
    void IMMUNE_TIME(int F)
    {
        if (I_FRAMES < F)
        {
            I_FRAMES = F;
        }
        SPECIALSTATE = SPECIAL.IMMUNE;
    }

    /// <summary>
    /// Zeroes the frame counter but does not touch SPECIALSTATE.
    /// </summary>
    public void STEAL_IMMUNITY()
    {
        I_FRAMES = 0;
    }

    /// <summary>
    /// Hurt sequence: grants 120 immunity frames and plays the pain animation for every character
    /// except Bonnie. After 0.25 s it reapplies the saved player colour, clears OW, and re-triggers
    /// CROUCH if the player is still crouching.
    /// </summary>
    IEnumerator Itime()
    {
        ANIM_MODS = ANIMATION_MODS.NORMAL;
        IMMUNE_TIME(120);
        if (ACTIVE_CHARACTER != CHARACTER.BONNIE)
        {
            ANIM.SetTrigger("PAIN");
            ANIM.SetBool("OW", true);
        }
        yield return new WaitForSeconds(0.25f);

        GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
        if (ACTIVE_CHARACTER != CHARACTER.BONNIE)
        {
            ANIM.SetBool("OW", false);
            if (PSTATUS == STATUS.CROUCH)
            {
                ANIM.SetTrigger("CROUCH");
            }
        }
        
    }


    /// <summary>
    /// Each call replaces whatever clip this source was playing. Play_PRIO_SFX uses a second
    /// source, so the two kinds of sound do not cut each other off.
    /// </summary>
    public void PlaySFX(int ID)
    {
        SFX.clip = SOUNDS[ID];
        SFX.Play();
    }
    public void Play_PRIO_SFX(int ID)
    {
        HIGH_PRIO_SFX.clip = SOUNDS[ID];
        HIGH_PRIO_SFX.Play();
    }
    /// <summary>
    /// Puts both the game and the player into cutscene. The item sprite is set but kept transparent
    /// until ITEM_TIMER reveals it.
    /// </summary>
    public void ITEM_GET(Sprite S)
    {
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.CUTSCENE);
        PSTATUS = STATUS.CUTSCENE;
        ITEM_SPRITE.color = Color.clear;
        ITEM_SPRITE.sprite = S;
        ANIM.SetTrigger("ITEM");
        StartCoroutine(ITEM_TIMER());
    }

    /// <summary>
    /// Keeps the item hidden for 0.8 s and shown for 1.2 s, then spawns the pop effect and hides it
    /// again. It then checks each frame until the UI keyboard is INACTIVE before handing control
    /// back.
    /// </summary>
    IEnumerator ITEM_TIMER()
    {
        yield return new WaitForSeconds(0.8f);

        ITEM_SPRITE.color = Color.white;
        yield return new WaitForSeconds(1.2f);
        ANIM.SetTrigger("REVIVE");
        Instantiate(Resources.Load<GameObject>("FX/ITEM_POP"), ITEM_SPRITE.transform.position, transform.rotation);
        ITEM_SPRITE.color = Color.clear;
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        CHANGE_PSTATE(STATUS.NORMAL);
        GameMaster.GM.CUTSCENE(false);

    }
    public void COMBO_GET(Sprite S)
    {
    }


    /// <summary>
    /// Uses the same reveal-and-pop timing as ITEM_TIMER but leaves the player state and cutscene
    /// untouched.
    /// </summary>
    IEnumerator COMBONUM_TIMER()
    {
        yield return new WaitForSeconds(0.8f);

        ITEM_SPRITE.color = Color.white;
        yield return new WaitForSeconds(1.2f);
        Instantiate(Resources.Load<GameObject>("FX/ITEM_POP"), ITEM_SPRITE.transform.position, transform.rotation);
        ITEM_SPRITE.color = Color.clear;

    }

    /// <summary>
    /// Switches the HP display to Bonnie's when the scythe is in the pocket or the save's chosen
    /// character is Bonnie. Otherwise it does nothing.
    /// </summary>
    public void PING_HP()
    {
        if (POCKET == POCKET_ITEM.BONNIE_SCYTHE)
        {
            GameMaster.GM.UI.GO_BONNIE();
        }
        else
        {
            if (GameMaster.GM.Save.Data.CHOSEN_CHARACTER == CHARACTER.BONNIE)
            {

                GameMaster.GM.UI.GO_BONNIE();
            }
        }
    }

    /// <summary>
    /// Swaps the animator to the EMA controller. SPECIAL.EMA is set only for the dodgeball variant.
    /// </summary>
    public void GO_EMA(bool DODGEBALL)
    {
        GameMaster.GM.UI.GO_EMA();
        ANIM.runtimeAnimatorController =Resources.Load<RuntimeAnimatorController>("PLAYER/EMA");
        ANIM.SetTrigger("REVIVE");
        if (DODGEBALL)
        {
            SPECIALSTATE = SPECIAL.EMA;
        }

        ACTIVE_CHARACTER = CHARACTER.EMA;
    }
    /// <summary>
    /// Has three outcomes. With the scythe pocketed, the player stays Bonnie with HP restored and
    /// ACTIVE_CHARACTER unchanged. If the save's chosen character is Bonnie, the full GO_BONNIE
    /// switch runs. Otherwise the player becomes Belle.
    /// </summary>
    public void GO_BELLE(bool EQUIP)
    {
        if (POCKET == POCKET_ITEM.BONNIE_SCYTHE)
        {
            HP = 3;
            ANIM.SetTrigger("REVIVE");
            Ball.GO_BONNIE();
        }
        else
        {
            if (GameMaster.GM.Save.Data.CHOSEN_CHARACTER == CHARACTER.BONNIE)
            {
                GO_BONNIE();
            }
            else
            {
                HP = 3;
                GameMaster.GM.UI.GO_BELLE();
                // The saved pocket item is re-equipped only when EQUIP is false, which is how
                // Revive calls this.
                if (!EQUIP)
                {

                    EQUIP_POCKET(GameMaster.GM.Save.Data.EQUIPPED_POCKET);
                }
                // The skin option picks the CAR controller; any other setting loads BELLE.
                if (GameMaster.GM.Save.PlayerOptions.BELLE_SETTING == SaveSystem.BELLE_SKIN.CAR)
                {

                    LOAD_SKIN("CAR");
                }
                else
                {

                    LOAD_SKIN("BELLE");
                }

                ACTIVE_CHARACTER = CHARACTER.BELLE;
            }
        }
    }

    /// <summary>
    /// Loads the controller at "PLAYER/" + TAR, and REVIVE restarts its animation.
    /// </summary>
    public void LOAD_SKIN(string TAR)
    {
        ANIM.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("PLAYER/" +TAR);
        ANIM.SetTrigger("REVIVE");
    }
    /// <summary>
    /// Stops the AI and forces the scythe into the pocket. The gaze-ring mask on child 3 is turned
    /// off first, while POCKET still reports the ring.
    /// </summary>
    public void GO_BONNIE()
    {
        AI.CEASE();
        HP = 3;
        if (POCKET == POCKET_ITEM.GAZE_RING)
        {
            transform.GetChild(3).GetComponent<MASK_ANIMATOR>().GAZE_RING(false);
        }
        POCKET = POCKET_ITEM.BONNIE_SCYTHE;
        GameMaster.GM.UI.Update_POCKET(POCKET);
        GameMaster.GM.UI.GO_BONNIE();
        ANIM.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("PLAYER/BONNIE");
        ANIM.SetTrigger("REVIVE");
        GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
        Ball.GO_BONNIE();
        ACTIVE_CHARACTER = CHARACTER.BONNIE;
    }

    /// <summary>
    /// The DEAD check makes repeated calls do nothing until Revive.
    /// </summary>
    public void Death()
    {
        if (PSTATUS != STATUS.DEAD)
        {
            if (ACTIVE_CHARACTER == CHARACTER.RIOT)
            {
                // A RIOT player is turned back into Bonnie before dying.
                GO_BONNIE();
            }
            HP = 0;
            WATER = WATER_STATE.OUT;
            ANIM_MODS = ANIMATION_MODS.NORMAL;
            GameMaster.GM.UI.Update_HP();
            SpriteRen.flipX = false;
            GameMaster.GM.MainCamera.STATESWAP(CameraControl.CAMERASTATE.LOCKED);
            WILLE = 60;
            GameMaster.GM.PC.GRAV_MOD = SPECIAL.NO_GRAVITY;
            PSTATUS = STATUS.DEAD;
            HALT_SPEED();
            LOOK_TIMER = 80;
            ANIM.SetBool("LOOKUP", false);
            ANIM.SetBool("DEAD", true);
            // A carried key is reset and dropped so it does not stay attached to the dead player.
            if (Key != null)
            {
                Key.KEY_RESET();
                Key = null;
            }
            Ball.DEATH_CLEAR();
            I_FRAMES = 0;
            // GameMaster is notified last, after every death field has been set.
            GameMaster.GM.PlayerDied(this);
        }

    }
    public void Revive()
    {



        // EMA revives as Belle with the saved pocket re-equipped. Bonnie and RIOT re-run the
        // ball's Bonnie setup, and any other character keeps its current form.
        switch (ACTIVE_CHARACTER)
        {

            case CHARACTER.EMA:
                GO_BELLE(false);
                break;
            case CHARACTER.BONNIE:
                Ball.GO_BONNIE();
                break;
            case CHARACTER.RIOT:
                GO_BONNIE();
                Ball.GO_BONNIE();
                break;
        }

        GRAV_MOD = SPECIAL.NULL;
        SPECIALSTATE = SPECIAL.NULL;
        HP = 3;
        HALT_SPEED();
        FORCED_ROOM_CHECK(false);
        GameMaster.GM.UI.Update_HP();
        GameMaster.GM.PC.SPECIALSTATE = SPECIAL.NULL;
        GameMaster.GM.MainCamera.STATESWAP(CameraControl.CAMERASTATE.FULLROOM);
        Hide(false);
        // Clears the swing pose that SWING_ANGLE may have left set.
        AnimInt("SWINGMOD", 0);
        ANIM.SetBool("DEAD", false);
        ANIM.SetTrigger("REVIVE");
        PSTATUS = STATUS.NORMAL;

    }
   
    /// <summary>
    /// Maps the angle to SWINGMOD 1–4, and facing right mirrors facing left (n becomes 5 − n).
    /// Thresholds are 75% of MAX_ANG on the side being swung toward and 50% on the other side.
    /// Facing left and swinging left with MAX 40: CUR -35 &lt; -30 gives 4, and CUR 10 &lt; 20
    /// gives 2. Facing right, the same inputs give 1 and 3. Any other SWING_DIR leaves SWINGMOD
    /// unchanged.
    /// </summary>
    public void SWING_ANGLE(int CUR_ANG, int MAX_ANG, MotherBrain.DIRECTION SWING_DIR)
    {

        if (FACING == MotherBrain.DIRECTION.LEFT)
        {

            switch (SWING_DIR)
            {

                case MotherBrain.DIRECTION.LEFT:

                    if (CUR_ANG < 0)
                    {

                        if (CUR_ANG < MAX_ANG * 0.75f * -1)
                        {

                            AnimInt("SWINGMOD", 4);
                        }
                        else
                        {

                            AnimInt("SWINGMOD", 3);
                        }
                    }
                    else
                    {

                        if (CUR_ANG < MAX_ANG * 0.5f)
                        {
                            AnimInt("SWINGMOD", 2);
                        }
                        else
                        {
                            AnimInt("SWINGMOD", 1);
                        }
                    }

                    break;
                case MotherBrain.DIRECTION.RIGHT:

                    if (CUR_ANG > 0)
                    {

                        if (CUR_ANG > MAX_ANG * 0.75f)
                        {

                            AnimInt("SWINGMOD", 1);
                        }
                        else
                        {

                            AnimInt("SWINGMOD", 2);
                        }
                    }
                    else
                    {
                        if (CUR_ANG > MAX_ANG * 0.5f * -1)
                        {
                            AnimInt("SWINGMOD", 3);
                        }
                        else
                        {
                            AnimInt("SWINGMOD", 4);
                        }
                    }

                    break;

            }
        
        }
        else
        {

            switch (SWING_DIR)
            {

                case MotherBrain.DIRECTION.LEFT:

                    if (CUR_ANG < 0)
                    {

                        if (CUR_ANG < MAX_ANG * 0.75f * -1)
                        {

                            AnimInt("SWINGMOD", 1);
                        }
                        else
                        {

                            AnimInt("SWINGMOD", 2);
                        }
                    }
                    else
                    {

                        if (CUR_ANG < MAX_ANG * 0.5f)
                        {
                            AnimInt("SWINGMOD", 3);
                        }
                        else
                        {
                            AnimInt("SWINGMOD", 4);
                        }
                    }

                    break;
                case MotherBrain.DIRECTION.RIGHT:

                    if (CUR_ANG > 0)
                    {

                        if (CUR_ANG > MAX_ANG * 0.75f)
                        {

                            AnimInt("SWINGMOD", 4);
                        }
                        else
                        {

                            AnimInt("SWINGMOD", 3);
                        }
                    }
                    else
                    {
                        if (CUR_ANG > MAX_ANG * 0.5f * -1)
                        {
                            AnimInt("SWINGMOD", 2);
                        }
                        else
                        {
                            AnimInt("SWINGMOD", 1);
                        }
                    }

                    break;

            }
        }
        
        
        
    
    }


    /// <summary>
    /// Scripted hop: plays sound 3 or 4, detaches from any parent, zeroes WILLE and launches upward
    /// at 4.5 while marking the player airborne.
    /// </summary>
    public void CUTSCENE_JUMP()
    {
        PlaySFX(UnityEngine.Random.Range(3, 5));
        transform.parent = null;
        WILLE = 0;
        ANIM.SetTrigger("JUMP");
        YSpeed = 4.5f;
        ANIM.SetBool("GROUNDED", false);
        Grounded = false;

    }
}

/*
 * Routes controller button presses and releases for the player to actions that depend on the
 * active character (RIOT, BONNIE, BELLE or any other) and the current PSTATUS, and for some
 * actions on the JesterBall's STATUS. Each handler takes a bool that is false on press and true on
 * release. Many actions follow the same pattern: set FRAMES, store the follow-up state in
 * HELD_STATUS and switch PSTATUS to ANIMATION_LOCK. LETS_RIOT, RIOT_ENGAGE and FORCE_RIOT swap the
 * Animator controller between the two loaded from Resources. GET_SCYTHE_DASH and SCYTHE_HIT_CHECK
 * pick a dash direction and a melee hit area from the ball's or the facing's position.
 */
using UnityEngine;
public partial class PlayerCharacter : MonoBehaviour{
    /// <summary>
    /// Handles the A button. With RIOT active, a press dashes or ends a charge. With any other
    /// character, a press mostly jumps, and a release cuts upward speed so that holding the button
    /// gives a higher jump.
    /// </summary>
    public void AButton(bool Up){
        // RIOT's A presses never reach the Jump calls below, so RIOT cannot jump with A.
        if(ACTIVE_CHARACTER == CHARACTER.RIOT){
        if(!Up){
            switch(PSTATUS){
            case STATUS.NORMAL :
                    // The dash starts only if MoveCheck allows movement in the facing direction;
                    // otherwise the press does nothing.
                    if(MoveCheck(FACING)){
                        PlaySFX(37);
                        MOVEMENT_DIR = FACING;
                        // Animator triggers stay set until consumed, so a DASH_END left over from
                        // an earlier dash is cleared here; otherwise it could end the new dash at
                        // once.
                        ANIM.ResetTrigger("DASH_END");
                        ANIM.SetBool("UP", false);
                        ANIM.SetBool("UR", false);
                        ANIM.SetBool("R", false);
                        ANIM.SetBool("DR", false);
                        ANIM.SetBool("D", false);
                        // Every direction bool was cleared just above, so exactly one ends up
                        // true. Left and right share "R", and each pair of diagonals shares "UR"
                        // or "DR", so the left-side variants rely on the sprite's flip for their
                        // side.
                        switch(FACING){
                            case MotherBrain.DIRECTION.LEFT : ANIM.SetBool("R", true); break;
                            case MotherBrain.DIRECTION.RIGHT : ANIM.SetBool("R", true); break;
                            case MotherBrain.DIRECTION.UP : ANIM.SetBool("UP", true); break;
                            case MotherBrain.DIRECTION.DOWN : ANIM.SetBool("D", true); break;
                            case MotherBrain.DIRECTION.UPLEFT : ANIM.SetBool("UR", true); break;
                            case MotherBrain.DIRECTION.UPRIGHT : ANIM.SetBool("UR", true); break;
                            case MotherBrain.DIRECTION.DOWNLEFT : ANIM.SetBool("DR", true); break;
                            case MotherBrain.DIRECTION.DOWNRIGHT : ANIM.SetBool("DR", true); break;
                        }
                        ANIM.SetTrigger("DASH");
                        // After the 6-frame lock the held status is CHARGING, and the CHARGING
                        // branches below are what end the dash.
                        FRAMES = 6;
                        HELD_STATUS = STATUS.CHARGING;
                        PSTATUS = STATUS.ANIMATION_LOCK;
                    }
                        break;
                    // A second press while charging ends the dash the same way a release does.
                    case STATUS.CHARGING :
                        AI.CEASE();
                        PSTATUS = STATUS.NORMAL;
                        ANIM.SetTrigger("DASH_END");
                        break;
            }
        }
            else{
                // Releasing A at any point in the charge stops it. A release in any other status
                // does nothing for RIOT.
                if(PSTATUS == STATUS.CHARGING){
                        AI.CEASE();
                        PSTATUS = STATUS.NORMAL;
                        ANIM.SetTrigger("DASH_END");
                }
            }
        }
        else{
        // On press, the listed movement states all lead to Jump. ROCKING, CANNON and OVERWORLD map
        // A to other actions, and any unlisted status ignores the press.
        if(!Up){
            switch(PSTATUS){
                case STATUS.ROCKING  :
                    // The guitar is played only in PASSIVE rooms. It is taken from the first child
                    // of GameMaster.GM.HeldInt, so that object must carry a CITY_GUITAR on child
                    // 0.
                    if(GameMaster.GM.ActiveRoom.Type == Room.RoomType.PASSIVE){
                        ANIM.SetTrigger("BACK");
                        GameMaster.GM.HeldInt.transform.GetChild(0).GetComponent<CITY_GUITAR>().PLAY_A();
                    }
                    break;
                case STATUS.WALL_SLIDE :
                        Jump();
                    break;
                    case STATUS.BATHING:
                        Jump();
                    break;
                    case STATUS.SLEEPING :
                        Jump();
                    break;
                    // While in a cannon, A is passed to the current interactable's COMMAND rather
                    // than making a jump.
                    case STATUS.CANNON :
                        CurInt.COMMAND();
                    break;
                    case STATUS.POWER_SLIDE:
                        Jump();
                    break;
                    case STATUS.CHARGING : Jump(); break;
                    case STATUS.NORMAL:
                       Jump();
                       break;
                    // WINGS is the only jump state that plays its own sound before calling Jump.
                    case STATUS.WINGS :
                        PlaySFX(5);
                        Jump();
                    break;
                    case STATUS.CLIMB :
                        Jump();
                    break;
                    case STATUS.FLOATING :
                        Jump();
                    break;
                    case STATUS.TIGHTROPE :
                        Jump();
                    break;
                    case STATUS.HANG :
                        Jump();
                    break;
                    case STATUS.CROUCH :
                        Jump();
                    break;
                    // On the overworld map, A interacts with objects instead of jumping.
                    case STATUS.OVERWORLD :
                        InteractChecks();
                    break;
            }
        }
        else{
            // On release, upward speed is cut in these three states, so a short tap gives a low
            // jump. Downward speed (YSpeed of zero or less) is left alone.
            switch(PSTATUS){
                case STATUS.POWER_SLIDE:
                        if(YSpeed > 0){
                            YSpeed = 0;
                        }
                    break;
                    case STATUS.CHARGING:
                        if(YSpeed > 0){
                            YSpeed = 0;
                        }
                    break;
                    case STATUS.NORMAL:
                        // In water the cut applies only above 1.5. A release at YSpeed 1.2 keeps
                        // rising, while one at 2.0 drops to 0. Out of water any positive YSpeed is
                        // zeroed.
                        if(WATER == WATER_STATE.IN){
                             if(YSpeed > 1.5F){
                            YSpeed = 0F;
                            }
                        }
                        else{
                             if(YSpeed > 0){
                            YSpeed = 0F;
                            }
                        }
                    break;
            }
        }
        }
    }
    /// <summary>
    /// Handles the X button. Only presses act; every release is ignored. BONNIE throws the scythe,
    /// RIOT slashes, and other characters throw, shoot or nudge depending on the ball's state.
    /// </summary>
    public void XButton(bool Up){
        switch (ACTIVE_CHARACTER) {
        case CHARACTER.BONNIE:
                if(!Up){
                  switch(PSTATUS){
                    // CROUCH, SCYTHE_DROP and NORMAL all go to BONNIE_SCYTHE_THROW, which itself
                    // does nothing unless the ball is ARMED.
                    case STATUS.CROUCH : BONNIE_SCYTHE_THROW(); break;
                    case STATUS.ROCKING :
                        if(GameMaster.GM.ActiveRoom.Type == Room.RoomType.PASSIVE){
                            ANIM.SetTrigger("UP");
                            GameMaster.GM.HeldInt.transform.GetChild(0).GetComponent<CITY_GUITAR>().PLAY_X();
                        }
                        break;
                    case STATUS.SCYTHE_DROP: BONNIE_SCYTHE_THROW(); break;
                    case STATUS.NORMAL : BONNIE_SCYTHE_THROW(); break;
                }
                }
          break;
        case CHARACTER.RIOT:
                if(!Up){
                // Presses alternate between two slashes. The first plays SLASH1, sets IDLE_COUNT
                // to 36 and marks the combo ACTIVE. A press while still ACTIVE plays SLASH2 and
                // resets to IDLE, so the next press starts over at SLASH1.
                if(PSTATUS == STATUS.NORMAL){
                    if(IDLE_SPECIAL_STATE == COUNTER.ACTIVE){
                        PlaySFX(35);
                        ANIM.SetTrigger("SLASH2");
                        IDLE_SPECIAL_STATE = COUNTER.IDLE;
                    }
                    else{
                        PlaySFX(34);
                        IDLE_COUNT = 36;
                        IDLE_SPECIAL_STATE = COUNTER.ACTIVE;
                        ANIM.SetTrigger("SLASH1");
                    }
                    // Unlike the other attacks, the slash sets PSTATUS to SCYTHE_DASH rather than
                    // ANIMATION_LOCK, with SLASH held for after the 6 frames.
                    FRAMES = 6;
                        HELD_STATUS = STATUS.SLASH;

                        PSTATUS = STATUS.SCYTHE_DASH;
                }
                }
          break;
        default:
                if(!Up){
                    switch(PSTATUS){
                        // The nudge sets forced speed to twice the stick input. An input of (1,
                        // -1) gives ForcedXSpeed 2 and ForcedYSpeed -2.
                        case STATUS.FLOATING :
                                PlaySFX(39);
                            ANIM.SetTrigger("NUDGE");
                            ForcedXSpeed = InputHorizontal * 2;
                            ForcedYSpeed = InputVertical * 2;
                        break;
                        case STATUS.ROCKING :
                        if(GameMaster.GM.ActiveRoom.Type == Room.RoomType.PASSIVE){
                            ANIM.SetTrigger("UP");
                            GameMaster.GM.HeldInt.transform.GetChild(0).GetComponent<CITY_GUITAR>().PLAY_X();
                        }
                        break;
                        case STATUS.CROUCH :
                       // The ball's state picks the action. IDLE and SCYTHE throw it along the
                       // stick with a 0.2 s animation lock and zeroed vertical speed. BURNING
                       // throws again without lock or speed change. SWALLOWED shoots. Any other
                       // state ignores the press.
                       if(Ball.STATUS == JesterBall.STATE.IDLE){
                        ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                YSpeed = 0;
                                ForcedYSpeed = 0;
                                 Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                        PlaySFX(30);
                                 ANIM.SetTrigger("THROW");
                                StartCoroutine(AnimationLock(0.2F));

                       } 
                       else if(Ball.STATUS == JesterBall.STATE.BURNING){
                        PlaySFX(30);
                        Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                       }
                       else if(Ball.STATUS == JesterBall.STATE.SWALLOWED){
                        Ball.SWALLOW_SHOOT();
                       }
                       else if(Ball.STATUS == JesterBall.STATE.SCYTHE){
                                ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                YSpeed = 0;
                                ForcedYSpeed = 0;
                                 Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                 ANIM.SetTrigger("THROW");
                                StartCoroutine(AnimationLock(0.2F));
                        }
                        break;
                        // NORMAL handles the ball the same way as CROUCH above, except that the
                        // IDLE throw plays its sound before the throw rather than after.
                        case STATUS.NORMAL :
                       if(Ball.STATUS == JesterBall.STATE.IDLE){
                        PlaySFX(30);
                        ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                YSpeed = 0;
                                ForcedYSpeed = 0;
                                 Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                 ANIM.SetTrigger("THROW");
                                StartCoroutine(AnimationLock(0.2F));
                       }
                       else if(Ball.STATUS == JesterBall.STATE.BURNING){
                        PlaySFX(30);
                        Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                       }
                       else if(Ball.STATUS == JesterBall.STATE.SWALLOWED){
                        Ball.SWALLOW_SHOOT();
                       }
                       else if(Ball.STATUS == JesterBall.STATE.SCYTHE){
                                    ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                YSpeed = 0;
                                ForcedYSpeed = 0;
                                Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                ANIM.SetTrigger("THROW");
                                StartCoroutine(AnimationLock(0.2F));
                        }
                        break;
                    }
                }
          break;
    }
    }
    /// <summary>
    /// Throws BONNIE's scythe, but only while the ball is ARMED. A crouching throw locks for 12
    /// frames and holds CROUCH_THROW; a standing throw locks for 6 and holds THROW. Either way the
    /// player hangs in place, with no gravity and zero vertical speed, until the lock ends.
    /// </summary>
    void BONNIE_SCYTHE_THROW(){
                        if(Ball.STATUS == JesterBall.STATE.ARMED){
                            if(PSTATUS == STATUS.CROUCH){
                                FRAMES = 12;
                            // A pending CROUCH trigger is cleared so it cannot override the
                            // crouch-throw animation. DODGE is set true here and is not cleared in
                            // this method.
                            ANIM.ResetTrigger("CROUCH");
                            ANIM.SetBool("DODGE", true);
                                ANIM.SetTrigger("CROUCH_THROW");
                            HELD_STATUS = STATUS.CROUCH_THROW;

                            }
                            else{
                                FRAMES = 6;
                                ANIM.SetTrigger("THROW");
                            HELD_STATUS = STATUS.THROW;

                            }
                           
                            // The scythe is hidden on the ball, and PSTATUS becomes ANIMATION_LOCK
                            // only after HELD_STATUS was chosen above.
                            Ball.SCYTHE_HIDE(true);
                            GRAV_MOD = SPECIAL.NO_GRAVITY;
                                ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                YSpeed = 0;
                                ForcedYSpeed = 0;
                                PSTATUS = STATUS.ANIMATION_LOCK;
                            
                        }
    }
    /// <summary>
    /// Switches between BONNIE and RIOT. START works only from BONNIE and fully sets up RIOT.
    /// Stopping works only from RIOT and just halts the AI and resets character and status, without
    /// swapping the Animator controller or showing the ball again.
    /// </summary>
    void RIOT_ENGAGE(bool START){
        if(START){
                if(ACTIVE_CHARACTER == CHARACTER.BONNIE){
                    // The music is started everywhere except the COLORGRAVE region.
                    if(GameMaster.GM.LEVEL.REGION != LEVELCONTROL.LEVEL_DATA.COLORGRAVE){
                        GameMaster.GM.BGM.PLAY_FOOD(86, true);
                    }
  
                    Ball.Hide(true);
                    ACTIVE_CHARACTER = CHARACTER.RIOT;
                    // The controller is loaded from Resources on every switch. REVIVE is set after
                    // the swap, so it targets the parameters of the newly loaded controller.
                    ANIM.runtimeAnimatorController  = Resources.Load<RuntimeAnimatorController>("PLAYER/RIOT");
                FRAMES = 36;
                PSTATUS = STATUS.ANIMATION_LOCK;
                HELD_STATUS = STATUS.NORMAL;
                        ANIM.SetTrigger("REVIVE");
                   
                    // Unparenting keeps the player from moving with whatever object it was
                    // attached to.
                    transform.parent = null;
                }
        }
        else{
             // A stop request while BONNIE is active does nothing.
             if(ACTIVE_CHARACTER == CHARACTER.RIOT){
                AI.CEASE();
                        ACTIVE_CHARACTER = CHARACTER.BONNIE;
                    PSTATUS = STATUS.NORMAL;
             }
        }
    }
    /// <summary>
    /// Puts RIOT in place with no check of the current character. It does the same setup as
    /// RIOT_ENGAGE's start path, but without music and without detaching from the parent.
    /// </summary>
    public void FORCE_RIOT(){
        Ball.Hide(true);
                    ACTIVE_CHARACTER = CHARACTER.RIOT;
                    ANIM.runtimeAnimatorController  = Resources.Load<RuntimeAnimatorController>("PLAYER/RIOT");
                FRAMES = 36;
                PSTATUS = STATUS.ANIMATION_LOCK;
                HELD_STATUS = STATUS.NORMAL;
                        ANIM.SetTrigger("REVIVE");
              
    }
    /// <summary>
    /// Starts or ends the RIOT transformation with a long animation lock. START needs BONNIE active
    /// and locks for 66 frames with RIOT held. Stopping needs RIOT active and reverts visuals to
    /// BONNIE with a 48-frame lock. Both directions hold STATUS.RIOT, and ACTIVE_CHARACTER is not
    /// changed here.
    /// </summary>
    public void LETS_RIOT(bool START){
        if(START){
                if(ACTIVE_CHARACTER == CHARACTER.BONNIE){
                
                  PlaySFX(36);
                    // The player gets an upward speed of at least 1 at the start. A YSpeed of 0.4
                    // becomes 1, while a YSpeed of 3 is kept.
                    if(YSpeed < 1){
                         YSpeed = 1;
                    }
                    FRAMES = 66;
                    ANIM.SetTrigger("XFORM");
                    HELD_STATUS = STATUS.RIOT;
                    PSTATUS = STATUS.ANIMATION_LOCK;
                    transform.parent = null;
                }
        }
        else{
             // Reverting stops motion and the AI first, then spawns a "RIOT_FLARE" from the pool 8
             // units below the player and shows the ball again.
             if(ACTIVE_CHARACTER == CHARACTER.RIOT){
                if(GameMaster.GM.LEVEL.REGION != LEVELCONTROL.LEVEL_DATA.COLORGRAVE){
                // Outside COLORGRAVE the music is handed back via FOOD_UNINTERUPT.
                GameMaster.GM.BGM.FOOD_UNINTERUPT();

                }
         HALT_SPEED();
                AI.CEASE();
                    FRAMES = 48;
                    HELD_STATUS = STATUS.RIOT;
                    PSTATUS = STATUS.ANIMATION_LOCK;
                    OBJ_SPAWNER.MainSpawner.SpawnFromPool("RIOT_FLARE", new Vector3(transform.position.x, transform.position.y - 8, 0));
                    Ball.Hide(false);
                    // The player's colour is reset to the saved preference, which undoes the GHOST
                    // colour that BButton may have set.
                    GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
                    ANIM.runtimeAnimatorController  = Resources.Load<RuntimeAnimatorController>("PLAYER/BONNIE");
                        ANIM.SetTrigger("REVIVE");
             }
        }
    }
    /// <summary>
    /// Handles the Y button. BONNIE recalls a stolen scythe or, for a fee, turns into RIOT. RIOT
    /// turns back on release. Other characters end floating or wings, or call the ball back.
    /// </summary>
    public void YButton(bool Up){
       if(ACTIVE_CHARACTER == CHARACTER.BONNIE){
           switch(PSTATUS){
               case STATUS.ROCKING  :
                    if(GameMaster.GM.ActiveRoom.Type == Room.RoomType.PASSIVE){
                        GameMaster.GM.HeldInt.CD();
                ROCK_TIME(false);
                    }
                 break;
                case STATUS.NORMAL:
                 switch(Ball.STATUS){
                        // STOLEN has no Up check, so the whistle and recall run on both press and
                        // release.
                        case JesterBall.STATE.STOLEN:
                        Emote.SetTrigger("WHISTLE");
                PlaySFX(23);
                    Ball.SCYTHE_RECALL();
                     break;
                     case JesterBall.STATE.ARMED :
                       // The paid transform runs only on release, only with ELITE_FEATS[1] marked
                       // COMPLETED, and only with strictly more than 100 coins. With exactly 100
                       // nothing happens; otherwise 100 coins are taken before LETS_RIOT starts.
                       if(GameMaster.GM.Save.OverallData.ELITE_FEATS[1] == SaveSystem.ACHIEVEMENT.COMPLETED){
                           if(Up){
                                if(GameMaster.GM.Save.Data.COINS > 100){
                            GameMaster.GM.Save.ADDCOINS(-100);
                              LETS_RIOT(true);
                              }
                           }
                       }
                       break;
                }
                 break;
                // In HANG, CUTSCENE and ANIMATION_LOCK, Y is ignored entirely, even for a stolen
                // scythe.
                case STATUS.HANG :
                case STATUS.CUTSCENE :
                case STATUS.ANIMATION_LOCK :
                 break;
                default :
                if(Ball.STATUS == JesterBall.STATE.STOLEN){
                Emote.SetTrigger("WHISTLE");
                PlaySFX(23);
                    Ball.SCYTHE_RECALL();
                }
                break;
           }
    }
    else if(ACTIVE_CHARACTER == CHARACTER.RIOT){
        // RIOT reverts on release in any status except LOCKED and CUTSCENE, including during an
        // animation lock.
        if(PSTATUS != STATUS.LOCKED && PSTATUS != STATUS.CUTSCENE && Up){
            LETS_RIOT(false);
        }
    }
    else{
        switch(PSTATUS){
            // Floating ends only on release. Speed is halted, music is reset, the ball ends its
            // float, and the player is set NORMAL and airborne with a jump animation.
            case STATUS.FLOATING :
                if(Up){
               HALT_SPEED();
                    PlaySFX(23);
                    GameMaster.GM.BGM.PLAY_FOOD(0, false);
                    Ball.Float_Over();
                    WILLE = 0;
                    CHANGE_PSTATE(STATUS.NORMAL);
                    ANIM.SetTrigger("JUMP");
                    Emote.SetTrigger("WHISTLE");
                    ANIM.SetBool("GROUNDED", false);
                            Grounded = false;
               }
                break;
                // Wings end on press and on release alike, as no Up check is made.
                case STATUS.WINGS :
                GameMaster.GM.BGM.PLAY_FOOD(0, false);
                       Emote.SetTrigger("WHISTLE");
                       PlaySFX(23);
                END_WINGS();
                break;
                default:
                if(PSTATUS == STATUS.ROCKING){
                    if(GameMaster.GM.ActiveRoom.Type == Room.RoomType.PASSIVE){
                        GameMaster.GM.HeldInt.CD();
                ROCK_TIME(false);
                    }
                }
                else if(Ball.CHIME_MODE != JesterBall.MODE.SCYTHE){
                switch(Ball.STATUS){
                    case JesterBall.STATE.IDLE :
                    break;
                    case JesterBall.STATE.BURNING : 
                    if(Up){
                         Emote.SetTrigger("WHISTLE");
                        PlaySFX(23);
                        Ball.Return_Ball();
                    }
                    break;
                    // With a DEAD ball, successive releases alternate DEPRESSED. The first sets it
                    // and whistles, the next clears it silently. Presses never change it.
                    case JesterBall.STATE.DEAD:
                    if(Up && !DEPRESSED){
                        DEPRESSED = true;
                             Emote.SetTrigger("WHISTLE");
                        PlaySFX(23);
                    }
                    else{
                        if(Up){
                            DEPRESSED = false;
                        }
                    }
                        break;
                    default :
                    if(Up){
                         Emote.SetTrigger("WHISTLE");
                        PlaySFX(23);
                        Ball.Return_Ball();
                    }
                    break;
                 }
                }
                break;
        }
    }    
    }
    /// <summary>
    /// Starts a ghosting dash toward the ball. The ball's offset from the player picks one of eight
    /// facings, the flip and a directional trigger. FORCEDDIR is then locked to that facing and
    /// XSPEED set to 2, after CHANGE_PSTATE enters SCYTHE_DASH.
    /// </summary>
    void GET_SCYTHE_DASH(){
        SPECIALSTATE = SPECIAL.GHOSTING;
                            ANIM.SetTrigger("DASH");
                           
                                ForcedYSpeed = 0;
                                ForcedXSpeed = 0;
                                // The ball counts as above when more than 8 units higher and as
                                // below when more than 24 units lower. Inside either band it
                                // counts as diagonal when more than 16 units to the side. At an
                                // offset of (+20, +10) the dash is UPRIGHT; at (+5, -30) it is
                                // DOWN; at (-40, -10) it falls to the flat case and goes LEFT.
                                if(Ball.transform.position.y > transform.position.y + 8){
                                    if(Ball.transform.position.x > transform.position.x + 16){
                                SpriteRen.flipX = false;
                                        ANIM.SetTrigger("DASH_UR");
                                        FACING = MotherBrain.DIRECTION.UPRIGHT;
                                }
                                else if(Ball.transform.position.x < transform.position.x - 16){
                                        SpriteRen.flipX = true;
                                        ANIM.SetTrigger("DASH_UR");
                                        FACING = MotherBrain.DIRECTION.UPLEFT;
                                }
                                else{
                                    ANIM.SetTrigger("UP_DASH");
                                        SpriteRen.flipX = false;
                                        FACING = MotherBrain.DIRECTION.UP;
                                }
                            }
                            else if(Ball.transform.position.y < transform.position.y - 24){
                                if(Ball.transform.position.x > transform.position.x + 16){
                                    ANIM.SetTrigger("DASH_DR");
                                        SpriteRen.flipX = false;
                                FACING = MotherBrain.DIRECTION.DOWNRIGHT;
                                }
                                else if(Ball.transform.position.x < transform.position.x - 16){
                                    ANIM.SetTrigger("DASH_DR");
                                        SpriteRen.flipX = true;
                                        FACING = MotherBrain.DIRECTION.DOWNLEFT;
                                }
                                else{
                                    ANIM.SetTrigger("DOWN_DASH");
                                        SpriteRen.flipX = false;
                                        FACING = MotherBrain.DIRECTION.DOWN;
                                }
                            }
                            else{
                                // In the flat case, any ball not strictly to the right, including
                                // one straight above or below within the band, makes the dash go
                                // LEFT.
                                ANIM.SetTrigger("DASH_FLAT");
                                if(Ball.transform.position.x > transform.position.x){
                                    SpriteRen.flipX = false;
                                    FACING = MotherBrain.DIRECTION.RIGHT;
                                }
                                else{
                                    SpriteRen.flipX = true;
                                    FACING = MotherBrain.DIRECTION.LEFT;
                                }
                            }
                             // Both DASH and SCYTHE_DASH are triggered along with the directional
                             // trigger, so the Animator receives three triggers for one dash.
                             ANIM.SetTrigger("SCYTHE_DASH");      
                             FORCEDDIR = FACING; 
                            CHANGE_PSTATE(STATUS.SCYTHE_DASH);
                            XSPEED = 2F;  
    }
    /// <summary>
    /// Handles the B button on press only. RIOT spends an empowered artifact on a dodge, BONNIE
    /// does a scythe drop, and BELLE uses her pocket item or plays the guitar.
    /// </summary>
    public void BButton(bool Up){
        if(!Up){
           switch(ACTIVE_CHARACTER){
          // RIOT ignores B while LOCKED, in a CUTSCENE or under ANIMATION_LOCK.
          case CHARACTER.RIOT:
          switch(PSTATUS){
               case STATUS.LOCKED:
               case STATUS.CUTSCENE:
               case STATUS.ANIMATION_LOCK:
                  break;
              default:
                  // The dodge needs ARTIFACT_STATE EMPOWERED and sets it to DISCHARGED, so it
                  // cannot repeat until something restores the state. It sets 24 invulnerability
                  // frames and an 80-frame cooldown, switches to the GHOST colour and refreshes
                  // the pocket UI.
                  if(ARTIFACT_STATE == SPECIAL.EMPOWERED){
                    PlaySFX(43);
                    AI.CEASE();
                      GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.GHOST);
                      I_FRAMES = 24;
                      ARTI_CD = 80;
                      ARTIFACT_STATE = SPECIAL.DISCHARGED;
                      GameMaster.GM.UI.Update_POCKET(POCKET);
                      PSTATUS = STATUS.NORMAL;
                SPECIALSTATE = SPECIAL.ROLLING;
                             ANIM.SetTrigger("DODGE");
                    

                  }
                  break;
          }
               break;
           case CHARACTER.BONNIE :
           // The drop needs NORMAL status, an ARMED ball and one of the two scythe pocket items,
           // which share the same code.
           if(PSTATUS == STATUS.NORMAL){
               if(Ball.STATUS == JesterBall.STATE.ARMED){
                   switch(POCKET){
                       case POCKET_ITEM.BONNIE_SCYTHE:
                       // A rise boost is given only if YSpeed is below 2.5 and RISE_CHECK passes.
                       // (int)WATER 0 sets 4.5 and IN sets 2, while any other water state leaves
                       // YSpeed unchanged. The drop itself goes ahead even without the boost.
                       if(YSpeed < 2.5f && RISE_CHECK()){
                           switch((int)WATER){
                            case 0:YSpeed = 4.5f;break;
                            case (int)WATER_STATE.IN : YSpeed = 2; break;
                           }
                                }
                            PlaySFX(40); 
                       ANIM.SetBool("LOOKUP" ,false);
                       Ball.SCYTHE_HIDE(true);
                        ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                       CHANGE_PSTATE(STATUS.SCYTHE_DROP);
                        ANIM.SetTrigger("SLAM");
                       break;
                       // Same sequence as BONNIE_SCYTHE, for the SCYTHE_DROP pocket item.
                       case POCKET_ITEM.SCYTHE_DROP:
                       if(YSpeed < 2.5f && RISE_CHECK()){
                           switch((int)WATER){
                            case 0:YSpeed = 4.5f;break;
                            case (int)WATER_STATE.IN : YSpeed = 2; break;
                           }
                                }
                            PlaySFX(40); 
                       ANIM.SetBool("LOOKUP" ,false);
                       Ball.SCYTHE_HIDE(true);
                       ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                       CHANGE_PSTATE(STATUS.SCYTHE_DROP);
                        ANIM.SetTrigger("SLAM");
                       break;
                   }
               }
           }
               break;
           // BELLE uses her pocket item in TIME_LOCKED, CHARGING, NORMAL or GLIDING. She plays the
           // guitar's B part in a PASSIVE room while ROCKING, and ignores B in any other status.
           case CHARACTER.BELLE :
           switch(PSTATUS){
                        case STATUS.ROCKING :
                        if(GameMaster.GM.ActiveRoom.Type == Room.RoomType.PASSIVE){
                            ANIM.SetTrigger("UP");
                            GameMaster.GM.HeldInt.transform.GetChild(0).GetComponent<CITY_GUITAR>().PLAY_B();
                        }
                        break;
                    
                    case STATUS.TIME_LOCKED:
                        USE_POCKET();
                    break; 
                    case STATUS.CHARGING:
                        USE_POCKET();
                    break; 
                    case STATUS.NORMAL :
                        USE_POCKET();
                    break;
                    case STATUS.GLIDING :
                         USE_POCKET();
                    break;
            }
            break;
           }
        }
    }
    /// <summary>
    /// Finds melee hits in a 32×32 box centred 27 units in front of the player. Every ball state
    /// tests the same box. Any facing other than LEFT, diagonals included, places the box on the
    /// right. Zero cast distance makes BoxCastAll return only colliders overlapping the box on the
    /// PLAYERTRIGGERS mask.
    /// </summary>
    void SCYTHE_HIT_CHECK(){
        switch(Ball.STATUS){
            case JesterBall.STATE.SWING1:
                   if(FACING == MotherBrain.DIRECTION.LEFT){
                        Struck =  Physics2D.BoxCastAll(new Vector2(transform.position.x - 27, transform.position.y), new Vector2(32, 32), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                    }
                    else{
                        Struck =  Physics2D.BoxCastAll(new Vector2(transform.position.x + 27, transform.position.y), new Vector2(32, 32), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);   
                    }
                    break;
                    case JesterBall.STATE.ARMED:
                    if(FACING == MotherBrain.DIRECTION.LEFT){
                        Struck =  Physics2D.BoxCastAll(new Vector2(transform.position.x - 27, transform.position.y), new Vector2(32, 32), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                    }
                    else{
                        Struck =  Physics2D.BoxCastAll(new Vector2(transform.position.x + 27, transform.position.y), new Vector2(32, 32), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);   
                    }
                    break;
                    default:
                    if(FACING == MotherBrain.DIRECTION.LEFT){
                        Struck =  Physics2D.BoxCastAll(new Vector2(transform.position.x - 27, transform.position.y), new Vector2(32, 32), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                    }
                    else{
                        Struck =  Physics2D.BoxCastAll(new Vector2(transform.position.x + 27, transform.position.y), new Vector2(32, 32), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);   
                    }
                    break;
        }
            // Results are kept in the Struck field. ENEMY-tagged colliders get TAKE_DAMAGE and
            // BOSS-tagged ones get Hit, once for each hit the cast returned; other tags are
            // skipped.
            foreach(RaycastHit2D R in Struck){
                                    if(R.collider.CompareTag("ENEMY")){
                                        R.collider.GetComponent<Enemy>().TAKE_DAMAGE();
                                    }
                                    else if(R.collider.CompareTag("BOSS")){
                                        R.collider.GetComponent<BOSS>().Hit();
                                    }
                                }
    }
    /// <summary>
    /// Runs with the left trigger. With RUN_TOGGLE on, each press flips running via TOGGLE_RUN and
    /// releases do nothing. Otherwise running lasts only while the button is held.
    /// </summary>
    public void LTButton(bool Up) {
        if(GameMaster.GM.Save.PlayerOptions.RUN_TOGGLE == SaveSystem.TOGGLE.ON){
            if(!Up){
                        TOGGLE_RUN();
                      }
        }
            else{
            if(!Up){
              MSTATUS = MovementState.RUNNING;
            }
            else{
              MSTATUS = MovementState.NORMAL;
            }
            }
    }

    /// <summary>
    /// Behaves the same as LTButton, so either trigger controls running.
    /// </summary>
    public void RTButton(bool Up) {
       if(GameMaster.GM.Save.PlayerOptions.RUN_TOGGLE == SaveSystem.TOGGLE.ON){
            if(!Up){
                       TOGGLE_RUN();
                    }
       }
            else{
            if(!Up){
                MSTATUS = MovementState.RUNNING;
            }
            else{
                MSTATUS = MovementState.NORMAL;
            }

            }
    }
    /// <summary>
    /// Faces the sprite left only for LEFT. Every other direction, including UPLEFT and DOWNLEFT,
    /// sets FACING to RIGHT and clears the flip.
    /// </summary>
    public void ANIM_FACE(MotherBrain.DIRECTION D){
        if(D == MotherBrain.DIRECTION.LEFT){
            FACING = MotherBrain.DIRECTION.LEFT;
            SpriteRen.flipX = true;
            }
            else{
              FACING = MotherBrain.DIRECTION.RIGHT;
                SpriteRen.flipX = false;  
            }
    }
}

/*
 * Routes each player attack or contact that lands on an enemy to a reaction chosen by TYPE. The
 * reaction is either a call into that enemy's own behaviour component or the shared HP and death
 * handling kept here. SCYTHE_HIT, FIREHIT, BallHit, Vault, SlideKick, BARREL_HIT, CRUSH_DEATH and
 * PlayerContact feed into TAKE_DAMAGE, Death, SLIDE_Death or DISPERSE. A generic death hides child
 * 0, disables the collider, fires DEAD and marks OSTATE DEAD. Boss deaths hand off to GameMaster
 * cutscenes or the HARD_MODE component according to MODE. Arcade scoring goes through
 * GRANT_POINTS.
 */
using PixelCrushers;
using PixelCrushers.DialogueSystem;
using UnityEngine;


/// <summary>
/// Expects an Animator, a SpriteRenderer and a BoxCollider2D on the same object, fetched in Awake,
/// and at least one child, since most death paths switch child 0 off. It also expects the behaviour
/// component that matches TYPE, because each branch calls GetComponent for that type and uses the
/// result straight away.
/// </summary>
public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Only DEAD and INERT are ever assigned in this class. DEAD stops CRUSH_DEATH from running its
    /// death steps a second time. INERT is the only state RENEW will restore from.
    /// </summary>
    private enum OVERSTATE { NORMAL, DEAD, IMMUNE, STUNNED, COOLDOWN, ANIMATION, ACTION, KICKED, HURT_CD, INERT }
    /// <summary>
    /// Every dispatch switch below keys on this value. A type with no case in a given switch gets
    /// no reaction from that entry point, apart from the default branches in Death, BallHit's
    /// reflect step, BARREL_HIT and PlayerContact.
    /// </summary>
    public enum ETYPE { SKELETON, PITCHER, TRICYCLE, BALLOON, SLAMMER, SHIELD, CUPID, GHOST, LANCER, NINJA, SKULL, LURKER, TIKI, FROGGY, CARUSEL, DEAD_KNIGHT, BIRD, IRONBONE, BIGGUN, BAT, STATIC, SKATER, HELMET, ZELE, BARREL, ROCKER, SPITTER, FISH, ROCKHEAD, TANK, CHUCKER, GARDENER, BONNIE_BOSS, BONNIE2, TEDRA, LEER, LEADRA, ROCK_HAND, BONE_SHIELD, BEAKSTON, DODGEBALLER, TEDRA_CLONE, TEDRA_BOX, MALICE1, MALICE2, MALICE3, MALICE4, CRELON, URSYLA, B_LEER, WREN, COLORGRAVE, JACK, KAMIKAZE }
    /// <summary>
    /// The boss-defeat branches in BONUS_DAMAGE, TAKE_DAMAGE and Death choose between a cutscene
    /// under NORMAL and the HARD_MODE component under HOLLOW.
    /// </summary>
    public enum DIFFICULTY { NORMAL, HARDMODE, HOLLOW}
    private OVERSTATE OSTATE; // default overrides the normal override state
    // Used to assign behaviors and such, assigned at spawn
    public ETYPE TYPE;
    /// <summary>
    /// Public, but Awake overwrites it with the Animator on this object. It receives the OW, DEAD,
    /// SLIDE and RENEW triggers from the methods below.
    /// </summary>
    public Animator ANIM;
    /// <summary>
    /// Read only by DISPERSE and RENEW, which hide and show the sprite for every type except
    /// BONE_SHIELD.
    /// </summary>
    private SpriteRenderer SpriteRen;
    /// <summary>
    /// Disabled on every death and on DISPERSE so the enemy stops registering hits. Its offset and
    /// size also feed the height test that decides whether a falling player vaults off this enemy.
    /// </summary>
    private BoxCollider2D COLL;
    private int Frames;
    private GameObject Projectile;
    private MotherBrain.DIRECTION DIR;
    private Vector3 ORIGIN;
    private int ToMove; // # each side  
    /// <summary>
    /// Types with no case in Awake start at 0. One TAKE_DAMAGE then takes HP to -1, which passes
    /// the HP &lt;= 0 test, so a single hit kills them. A TIKI starting at 5 survives four hits,
    /// each followed by Recover, and dies on the fifth.
    /// </summary>
    private int HP;
    /// <summary>
    /// Selects the NORMAL or HOLLOW branch whenever a boss-type enemy is defeated.
    /// </summary>
    public DIFFICULTY MODE;

    /// <summary>
    /// Reads TYPE to set HP. TYPE must therefore already be set on the prefab or scene object:
    /// Unity runs Awake during Instantiate, so a TYPE assigned by the spawning code afterwards is
    /// too late to change HP.
    /// </summary>
    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        SpriteRen = GetComponent<SpriteRenderer>();
        COLL = GetComponent<BoxCollider2D>();
        
        // Difficulty Dependent
        switch (TYPE)
        {
            case (ETYPE.CARUSEL):
                HP = 3;
                break;
            // With 999 HP, JACK needs 999 decrements through TAKE_DAMAGE or BONUS_DAMAGE before
            // its death branch runs.
            case (ETYPE.JACK):
                HP = 999;
                break;
            case (ETYPE.SKATER):
                HP = 3;
                break;
            case (ETYPE.TIKI):
                HP = 5;
                break;
            case (ETYPE.FROGGY):
                // FROGGY has the largest starting HP here apart from JACK, and its TAKE_DAMAGE
                // branches call Stun both on surviving hits and on the killing hit.
                HP = 22;
                break;
            case (ETYPE.ROCKER):
                HP = 6;
                break;
            case (ETYPE.DEAD_KNIGHT):
                HP = 3;
                break;

        }

    }
    /// <summary>
    /// Costs one HP like TAKE_DAMAGE, but it does not fire OW, check the stopwatch or grant arcade
    /// points. On a killing hit it runs the shared death steps and then a per-type shutdown. On a
    /// surviving hit only TIKI and CARUSEL react.
    /// </summary>
    public void BONUS_DAMAGE()
    {
        HP--;
        // Same threshold as TAKE_DAMAGE. A CARUSEL starting at 3 reaches 0 on its third call,
        // while an unlisted type at 0 dies on its first.
        if (HP <= 0) 
        {
            // The shared death steps come before the per-type switch, so the collider is already
            // off and OSTATE is already DEAD when any type component or GameMaster method below is
            // called.
            transform.GetChild(0).gameObject.SetActive(false);
            ANIM.SetTrigger("DEAD");
            OSTATE = OVERSTATE.DEAD;
            COLL.enabled = false;
            // Most regular types play enemy sound 29 and disable their behaviour component. A
            // disabled MonoBehaviour no longer gets Update calls, so the type script stops moving
            // or attacking the dead body.
            switch (TYPE)
            {
                case (ETYPE.TANK):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<TANK>().enabled = false; break;
                case (ETYPE.CHUCKER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<CHUCKER>().enabled = false; break;
                case (ETYPE.SPITTER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<SPITTER>().enabled = false; break;
                case (ETYPE.BAT):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<BAT>().enabled = false; break;
                case (ETYPE.BIRD):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<BIRD>().enabled = false; break;

                case (ETYPE.ZELE):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<ZELE>().enabled = false; break;
                case (ETYPE.SKELETON):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<SKELETON>().enabled = false; break;
                case (ETYPE.PITCHER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<PITCHER>().enabled = false; break;
                case (ETYPE.TRICYCLE):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<TRICYCLE>().enabled = false; break;
                case (ETYPE.SHIELD):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<TANK_SKELETON>().enabled = false; break;
                case (ETYPE.FISH):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<FISH>().enabled = false; break;
                case (ETYPE.CUPID):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<CUPID>().enabled = false; break;
                case (ETYPE.GHOST):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<GHOST>().enabled = false; break;
                case (ETYPE.LANCER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<LANCER>().enabled = false; break;
                case (ETYPE.NINJA):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<NINJA>().enabled = false; break;
                case (ETYPE.LURKER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<LURKER>().enabled = false; break;
                case (ETYPE.HELMET):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    
                    GetComponent<HELMET>().enabled = false; break;
                // A boss CARUSEL keeps its component enabled and plays no sound on this path. Only
                // a non-boss CARUSEL is switched off.
                case (ETYPE.CARUSEL):

                    if (!GetComponent<CARUSEL>().BOSS)
                    {
                        GetComponent<CARUSEL>().enabled = false;
                       
                    }
                    break;
                case (ETYPE.SKATER):
                    // Under NORMAL, the BOSS flag decides whether the SKATER cutscene starts.
                    // Under HOLLOW the BOSS flag is not checked: HARD_MODE.DEFEATED, sound 37 and
                    // the longshot check always run.
                    switch (MODE)
                    {
                        case (DIFFICULTY.NORMAL):
                            if (GetComponent<SKATER>().BOSS)
                            {
                                GetComponent<SKATER>().enabled = false;

                                // The component is disabled before it is handed to the cutscene,
                                // so the cutscene receives a SKATER that is no longer updating.
                                GameMaster.GM.SKATER_CUTSCENE(false, GetComponent<SKATER>());
                            }
                            else
                            {
                                GetComponent<SKATER>().enabled = false;
                            }
                            break;
                        case (DIFFICULTY.HOLLOW):
                            GetComponent<HARD_MODE>().DEFEATED();
                            MotherBrain.MB.PLAY_ENEMY_SFX(37);
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                            GetComponent<SKATER>().enabled = false;

                            break;
                    }
                    break;
                case (ETYPE.ROCKER):

                    // For a boss ROCKER, NORMAL disables the component and starts its cutscene.
                    // HOLLOW calls ROCK_DEFEATED and leaves the ROCKER component enabled.
                    if (GetComponent<ROCKER>().BOSS)
                    {

                        switch(MODE)
                        {
                            case (DIFFICULTY.NORMAL):
                                GetComponent<ROCKER>().enabled = false;
                                GameMaster.GM.ROCKER_CUTSCENE(false, GetComponent<ROCKER>());
                            break;
                            case (DIFFICULTY.HOLLOW):
                                GetComponent<HARD_MODE>().ROCK_DEFEATED();
                            break;
                        }

                        print("HI");


                    }
                    else
                    {
                        GetComponent<ROCKER>().enabled = false;
                    }
                    break;
                case (ETYPE.TIKI):
                    // Under NORMAL a boss TIKI fires DEAD a second time, after the shared step has
                    // already fired it, and then starts its cutscene. Under HOLLOW it follows the
                    // same HARD_MODE sequence as SKATER.
                    if (GetComponent<TIKI>().BOSS)
                    {
                        switch(MODE)
                        {
                            case (DIFFICULTY.NORMAL):
                                GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                                ANIM.SetTrigger("DEAD");
                                GetComponent<TIKI>().enabled = false;

                                GameMaster.GM.TIKI_CUTSCENE(false, GetComponent<TIKI>());
                            break;
                            case (DIFFICULTY.HOLLOW):
                                GetComponent<HARD_MODE>().DEFEATED();
                                MotherBrain.MB.PLAY_ENEMY_SFX(37);
                                GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                                GetComponent<TIKI>().enabled = false;
                            break;
                        }
                       
                    }
                    else
                    {
                        GetComponent<TIKI>().enabled = false;
                    }
                    break;
                case (ETYPE.DEAD_KNIGHT):


                        GetComponent<DEAD_KNIGHT>().enabled = false;
                    
                    break;

            }
        }
        else // IF Not ded
        {
            // A surviving hit lets TIKI and CARUSEL recover. FROGGY and DEAD_KNIGHT have explicit
            // empty cases, and every other type has no reaction here.
            switch (TYPE)
            {
                case (ETYPE.TIKI):
                    GetComponent<TIKI>().Recover();
                    break;
                case (ETYPE.CARUSEL):
                    GetComponent<CARUSEL>().Recover();
                    break;
                case (ETYPE.FROGGY):
                    break;
                case (ETYPE.DEAD_KNIGHT):
                    break;

            }
        }
    }
    /// <summary>
    /// The shared one-HP hit used by most entry points in this class. It always fires OW, even on
    /// the killing hit, so OW and DEAD are both set in the same frame. If HP is then at or below 0,
    /// it runs stopwatch, scoring and death handling. Otherwise only a few types react to
    /// surviving.
    /// </summary>
    public void TAKE_DAMAGE()
    {
        HP--;
        ANIM.SetTrigger("OW");
        if (HP <= 0)
        {
            // With the STOPWATCH pocket item, each kill made through this path stops time on the
            // level, and this happens before points are granted.
            if(GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.STOPWATCH)
            {
                GameMaster.GM.LEVEL.TIME_STOP();
            }
            if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
            {
                GRANT_POINTS();
            }
            // Hides child 0, which for KAMIKAZE holds the Hazard that PlayerContact uses. The
            // shared death steps then run before the type switch, as in BONUS_DAMAGE.
            transform.GetChild(0).gameObject.SetActive(false);
            ANIM.SetTrigger("DEAD");
            OSTATE = OVERSTATE.DEAD;
            COLL.enabled = false;
            switch (TYPE)
            {
                case (ETYPE.TANK):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<TANK>().enabled = false; break;
                case (ETYPE.CHUCKER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<CHUCKER>().enabled = false; break;
                case (ETYPE.SPITTER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<SPITTER>().enabled = false; break;
                case (ETYPE.BAT):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<BAT>().enabled = false; break;
                case (ETYPE.BIRD):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<BIRD>().enabled = false; break;
              
                case (ETYPE.ZELE):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<ZELE>().enabled = false; break;
                case (ETYPE.SKELETON):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<SKELETON>().enabled = false; break;
                case (ETYPE.PITCHER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<PITCHER>().enabled = false; break;
                case (ETYPE.TRICYCLE):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<TRICYCLE>().enabled = false; break;
                case (ETYPE.SHIELD):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<TANK_SKELETON>().enabled = false; break;
                case (ETYPE.FISH):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<FISH>().enabled = false; break;
                case (ETYPE.CUPID):
                    // CUPID also hides child 1, which no other type does. The object therefore
                    // needs a second child.
                    transform.GetChild(1).gameObject.SetActive(false);
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<CUPID>().enabled = false; break;
                case (ETYPE.GHOST):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<GHOST>().enabled = false; break;
                case (ETYPE.LANCER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<LANCER>().enabled = false; break;
                case (ETYPE.NINJA):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<NINJA>().enabled = false; break;
                case (ETYPE.LURKER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(29);
                    GetComponent<LURKER>().enabled = false; break;

                // HELMET disables its component on this path without playing a sound.
                case (ETYPE.HELMET):
                    GetComponent<HELMET>().enabled = false; break;
                // A FROGGY at 0 HP is stunned rather than disabled, so its component keeps
                // running. Its boss defeat goes through Death instead.
                case (ETYPE.FROGGY):
                    GetComponent<FROGGY>().Stun(); break;
                case (ETYPE.CARUSEL):

                    // A boss CARUSEL only runs the longshot check and stays enabled. A regular one
                    // is disabled.
                    if (GetComponent<CARUSEL>().BOSS)
                    {
                        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                        
                    }
                    else
                    {
                        GetComponent<CARUSEL>().enabled = false;
                    }
                    break;
                // Unlike BONUS_DAMAGE, a NORMAL boss SKATER here also plays sound 37 and runs the
                // longshot check before its cutscene.
                case (ETYPE.SKATER):
                    switch (MODE)
                    {
                        case (DIFFICULTY.NORMAL):
                            if (GetComponent<SKATER>().BOSS)
                            {
                                MotherBrain.MB.PLAY_ENEMY_SFX(37);
                                GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                                GetComponent<SKATER>().enabled = false;
                                GameMaster.GM.SKATER_CUTSCENE(false, GetComponent<SKATER>());
                            }
                            else
                            {
                                GetComponent<SKATER>().enabled = false;
                            }
                            break;
                        case (DIFFICULTY.HOLLOW):
                            GetComponent<HARD_MODE>().DEFEATED();
                            MotherBrain.MB.PLAY_ENEMY_SFX(37);
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                            GetComponent<SKATER>().enabled = false;

                            break;
                    }

                    
                    
                    break;
                case (ETYPE.ROCKER):
                    // Sound 37 plays for every ROCKER death on this path, boss or not, before the
                    // BOSS check.
                    MotherBrain.MB.PLAY_ENEMY_SFX(37);
                    if (GetComponent<ROCKER>().BOSS)
                    {
                        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                        switch(MODE)
                        {
                            case (DIFFICULTY.NORMAL):
                                GetComponent<ROCKER>().enabled = false;
                                GameMaster.GM.ROCKER_CUTSCENE(false, GetComponent<ROCKER>());
                            break;
                            case (DIFFICULTY.HOLLOW):
                                GetComponent<HARD_MODE>().ROCK_DEFEATED();
                            break;
                        }
                        

                    }
                    else
                    {
                        GetComponent<ROCKER>().enabled = false;
                    }
                    break;
                case (ETYPE.TIKI):
                    // The switch is the whole body of the if, and the else pairs with that if. A
                    // boss TIKI therefore runs the MODE switch, and a regular TIKI is just
                    // disabled.
                    if (GetComponent<TIKI>().BOSS)
                    switch(MODE)
                    {
                        case (DIFFICULTY.NORMAL):
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                            ANIM.SetTrigger("DEAD");
                            GetComponent<TIKI>().enabled = false;

                            GameMaster.GM.TIKI_CUTSCENE(false, GetComponent<TIKI>());
                        break;
                        case (DIFFICULTY.HOLLOW):
                            GetComponent<HARD_MODE>().DEFEATED();
                            MotherBrain.MB.PLAY_ENEMY_SFX(37);
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                            GetComponent<TIKI>().enabled = false;
                        break;
                    }
                    else
                        GetComponent<TIKI>().enabled = false;

                    break;
                case (ETYPE.DEAD_KNIGHT):


                    GetComponent<DEAD_KNIGHT>().enabled = false;

                    break;
               
            }
        }
        else // ELSE NOT DED
        {
            // Non-lethal reactions: SKATER and ROCKER play sound 53, TIKI and CARUSEL recover, and
            // FROGGY is stunned on every surviving hit.
            switch (TYPE)
            {
                case (ETYPE.SKATER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(53);
                    break;
                case (ETYPE.TIKI):
                    GetComponent<TIKI>().Recover();
                    break;
                case (ETYPE.FROGGY):
                    GetComponent<FROGGY>().Stun();
                    break;
                case (ETYPE.CARUSEL):
                    GetComponent<CARUSEL>().Recover();
                    break;
                case (ETYPE.DEAD_KNIGHT):
                    break;
                case (ETYPE.ROCKER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(53);
                    break;

            }
        }
    }

    /// <summary>
    /// Kills outright without touching HP. A BARREL always breaks, even when already dead. Any
    /// other type runs its death steps only if OSTATE is not yet DEAD.
    /// </summary>
    public void CRUSH_DEATH()
    {
        if (TYPE == ETYPE.BARREL)
            GetComponent<BARREL>().BREAK_BARREL();
        else
        {
            // This guard makes repeated crush calls harmless. The first call sets OSTATE to DEAD
            // at the end of the block, and later calls skip everything.
            if (OSTATE != OVERSTATE.DEAD)
            {
                // Only the listed types get their component disabled here. Other types, including
                // bosses, keep their scripts enabled but still get the generic death steps below.
                switch (TYPE)
                {
                    case (ETYPE.HELMET):
                        GetComponent<HELMET>().enabled = false;break;
                    case (ETYPE.ZELE):
                        GetComponent<ZELE>().enabled = false;break;
                    case (ETYPE.FISH):
                        GetComponent<FISH>().enabled = false;break;
                    case (ETYPE.SKELETON):
                        GetComponent<SKELETON>().enabled = false;break;
                    case (ETYPE.SPITTER):
                        GetComponent<SPITTER>().enabled = false;break;
                    case (ETYPE.PITCHER):
                        GetComponent<PITCHER>().enabled = false;break;
                    case (ETYPE.TRICYCLE):
                        GetComponent<TRICYCLE>().enabled = false;break;
                    case (ETYPE.IRONBONE):
                        GetComponent<IRONBONE>().enabled = false;break;
                    case (ETYPE.BIGGUN):
                        GetComponent<BIGGUN>().enabled = false;break;
                    case (ETYPE.TANK):
                        GetComponent<TANK>().enabled = false;break;
                    case (ETYPE.CHUCKER):
                        GetComponent<CHUCKER>().enabled = false;break;
                    case (ETYPE.SHIELD):
                        GetComponent<TANK_SKELETON>().enabled = false;break;
                    case (ETYPE.LANCER):
                        GetComponent<LANCER>().enabled = false;break;

                }

                // Unlike TAKE_DAMAGE, this path never checks for the STOPWATCH pocket item.
                if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
                {
                    GRANT_POINTS();
                }
                transform.GetChild(0).gameObject.SetActive(false);
                Frames = 0;
                MotherBrain.MB.PLAY_ENEMY_SFX(29);
                COLL.enabled = false;
                ANIM.SetTrigger("DEAD");
                OSTATE = OVERSTATE.DEAD;
            }
                       
        }
    }
    /// <summary>
    /// A kill requested from outside that ignores HP. Boss types branch to their own defeat
    /// sequences, and they neither grant points nor set OSTATE here. Every other type takes the
    /// default generic death.
    /// </summary>
    public void Death()
    {
        switch (TYPE)
        {
                // No BOSS check on this path: any SKATER sent here under NORMAL starts the SKATER
                // cutscene.
                case (ETYPE.SKATER):
                ANIM.SetTrigger("DEAD");
                     switch(MODE)
                     {
                        case (DIFFICULTY.NORMAL):
                             MotherBrain.MB.PLAY_ENEMY_SFX(37);
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();

                            GetComponent<SKATER>().enabled = false;
                            GameMaster.GM.SKATER_CUTSCENE(false, GetComponent<SKATER>());
                            break;
                        case (DIFFICULTY.HOLLOW):
                            GetComponent<HARD_MODE>().DEFEATED();
                            MotherBrain.MB.PLAY_ENEMY_SFX(37);
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                            GetComponent<SKATER>().enabled = false;
                            
                            break;
                    }
                break;
                // Sound 37 and the longshot check run before the MODE branch, so both difficulties
                // get them.
                case (ETYPE.ROCKER):
                    MotherBrain.MB.PLAY_ENEMY_SFX(37);
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    switch(MODE)
                    {
            
                        case (DIFFICULTY.NORMAL):
                            GetComponent<ROCKER>().enabled = false;
                            GameMaster.GM.ROCKER_CUTSCENE(false, GetComponent<ROCKER>());
                            break;
                        case (DIFFICULTY.HOLLOW):
                            GetComponent<HARD_MODE>().ROCK_DEFEATED();
                            break;
                    }
                    break;
                case (ETYPE.TIKI):
                ANIM.SetTrigger("DEAD");
                    switch(MODE)
                    {
                        case (DIFFICULTY.NORMAL):
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                            GetComponent<TIKI>().enabled = false;

                            GameMaster.GM.TIKI_CUTSCENE(false, GetComponent<TIKI>());
                        break;
                       case (DIFFICULTY.HOLLOW):
                            GetComponent<HARD_MODE>().DEFEATED();
                            MotherBrain.MB.PLAY_ENEMY_SFX(37);
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                            GetComponent<TIKI>().enabled = false;
                        break;
                    }
                    break;
                // The ROCK_HEAD component itself is handed to the guardian cutscene after being
                // disabled.
                case (ETYPE.ROCKHEAD):
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    GetComponent<ROCK_HEAD>().enabled = false;
                    GameMaster.GM.GUARDIAN_CUTSCENE(false, GetComponent<ROCK_HEAD>());
                    break;
                // FROGGY only runs the longshot check. Its component stays enabled and no cutscene
                // is started here.
                case (ETYPE.FROGGY):
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    break;
                case (ETYPE.GARDENER):
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    GetComponent<GARDENER>().enabled = false;
                    GameMaster.GM.MOONSHINE_CUTSCENE(false, GetComponent<GARDENER>());
                    break;
                case (ETYPE.DEAD_KNIGHT):
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    GetComponent<DEAD_KNIGHT>().enabled = false;

                    GameMaster.GM.DEATHKNIGHT_CUTSCENE(false, GetComponent<DEAD_KNIGHT>());

                    break;
                // BEAKSTON handles its own death entirely through DIE. No shared death steps run
                // for it here.
                case (ETYPE.BEAKSTON):
                    GetComponent<BEAKSTON>().DIE();

                    break;
                case (ETYPE.BONNIE_BOSS):
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    GetComponent<BONNIE_BOSS>().enabled = false;

                    GameMaster.GM.BONNIE2_CUTSCENE(false, GetComponent<BONNIE_BOSS>());
                    break;
             case (ETYPE.TEDRA):
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    GetComponent<TEDRA>().enabled = false;

                    GameMaster.GM.TEDRA_CUTSCENE(false, GetComponent<TEDRA>());
                    break;
        case (ETYPE.LEER):
            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
            GetComponent<LEER>().enabled = false;

            GameMaster.GM.LEER_CUTSCENE(false, GetComponent<LEER>());
            break;
        case (ETYPE.LEADRA):
            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
            GetComponent<LEADRA>().enabled = false;

            GameMaster.GM.LEADRA_CUTSCENE(false, GetComponent<LEADRA>());
            break;

        // The generic death: points, then stopwatch, then the shared steps. The per-type component
        // is not disabled on this path, unlike TAKE_DAMAGE and CRUSH_DEATH.
        default:
            if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
            {
                GRANT_POINTS();
            }
            if(GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.STOPWATCH)
            {
                GameMaster.GM.LEVEL.TIME_STOP();
            }
            transform.GetChild(0).gameObject.SetActive(false);
            Frames = 0;
            MotherBrain.MB.PLAY_ENEMY_SFX(29);
            COLL.enabled = false;
            ANIM.SetTrigger("DEAD");
            OSTATE = OVERSTATE.DEAD;
            break;
        }

    }

    /// <summary>
    /// A death with its own animation, used after a type's SLIDE_KICK reaction. It ignores HP and
    /// fires SLIDE instead of DEAD. Each pocket-item case is exclusive: OATH_WRAP counts towards
    /// its oath, and STOPWATCH stops time.
    /// </summary>
    public void SLIDE_Death()
    {
        switch(GameMaster.GM.PC.POCKET)
        {
            case (PlayerCharacter.POCKET_ITEM.OATH_WRAP):
                GameMaster.GM.PC.OATHCOUNT();
                break;
            case (PlayerCharacter.POCKET_ITEM.STOPWATCH):
                GameMaster.GM.LEVEL.TIME_STOP();
                break;
        }
        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            GRANT_POINTS();
        }
        transform.GetChild(0).gameObject.SetActive(false);
        MotherBrain.MB.PLAY_ENEMY_SFX(29);
        Frames = 0;
        COLL.enabled = false;
        // SLIDE replaces DEAD here, so the animator needs a SLIDE path from every state in which a
        // slide can land.
        ANIM.SetTrigger("SLIDE");
        OSTATE = OVERSTATE.DEAD;
    }
    public void RELEASE_BALL()
    { // VESTIGIAL, NO IDEA WHAT THIS WAS FOR.  


    }
    /// <summary>
    /// Reaction to a scythe hit arriving from direction D. Types with armour, sides or boss logic
    /// get D through their own FIREHIT or SCYTHE_HIT, the listed small enemies lose one HP through
    /// TAKE_DAMAGE, and a few only CLINK, which does nothing. Types without a case, such as BALLOON
    /// or SLAMMER, are unaffected.
    /// </summary>
    public void SCYTHE_HIT(MotherBrain.DIRECTION D)
    {
        switch (TYPE)
        {
            case ETYPE.TIKI: // Call the function in the tiki script
                GetComponent<TIKI>().FIREHIT(D);
                break;
            case ETYPE.GARDENER:
                GetComponent<GARDENER>().FIREHIT();
                break;
            case ETYPE.ROCK_HAND:
                GetComponent<ROCK_HAND>().FIREHIT(D);
                break;
            // BREAK_BARREL is called directly, so no HP or scoring logic in this class runs for a
            // barrel.
            case ETYPE.BARREL: // Instakill. breaks
                GetComponent<BARREL>().BREAK_BARREL();
                break;
            // 1 Hit Kills
            case (ETYPE.HELMET):
                TAKE_DAMAGE();
                break;
            case (ETYPE.ZELE):
                TAKE_DAMAGE();
                break;
            case (ETYPE.FISH):
                TAKE_DAMAGE();
                break;
            case (ETYPE.SKELETON):
                TAKE_DAMAGE();
                break;
            case (ETYPE.BAT):
                TAKE_DAMAGE();
                break;
            case (ETYPE.BIRD):
                TAKE_DAMAGE();
                break;
            // 1 hit Bonks
            case (ETYPE.SPITTER): // Hits but doesnt kill
                CLINK();
                break;
            case (ETYPE.PITCHER):
                TAKE_DAMAGE();
                break;
            case (ETYPE.TRICYCLE):
                TAKE_DAMAGE();
                break;
            // Despite the stun note, IRONBONE goes through TAKE_DAMAGE. With no HP set in Awake,
            // that one call kills it.
            case (ETYPE.IRONBONE): // Disables it for a bit, stun
                TAKE_DAMAGE();
                break;
            case (ETYPE.BIGGUN): // Cannot be hit by scythe at all.
                CLINK();
                break;
            case (ETYPE.TANK): // disables it on top, instakill on bottom
                GetComponent<TANK>().FIREHIT(D);
                break;
            case (ETYPE.CHUCKER): // Can only be hit on the bottom
                GetComponent<CHUCKER>().FIREHIT(D);
                break;
            case (ETYPE.SHIELD): // dies on top, instakill on bottom
                GetComponent<TANK_SKELETON>().FIREHIT(D);
                break;

            case (ETYPE.CUPID): // 1 HIT KILL
                TAKE_DAMAGE();
                break;
            case (ETYPE.GHOST): // Locks its armor position for a sec. Call a function
                GetComponent<GHOST>().FIREHIT();
                break;

            case (ETYPE.LANCER):
                GetComponent<LANCER>().FIREHIT(D);
                
                break;

            case ETYPE.SKULL: // Does nothing.
                CLINK();
                break;

            case (ETYPE.NINJA):
                TAKE_DAMAGE();
                break;
            case ETYPE.LURKER:

                GetComponent<LURKER>().FIREHIT();


                break;
            case ETYPE.FROGGY:
                CLINK();
                break;
            case ETYPE.CARUSEL:
                GetComponent<CARUSEL>().FIREHIT(D);  // Locks its armor position for a sec. Calls a function
                break;
            case ETYPE.SKATER:
                GetComponent<SKATER>().FIREHIT(D);
                break;
            // These three types have a scythe-specific handler and appear in neither FIREHIT nor
            // the ball routes, apart from the JesterBall SCYTHE_HIT overload below.
            case ETYPE.WREN:
                GetComponent<BONNIE_WREN>().SCYTHE_HIT();
                break;
            case ETYPE.B_LEER:
                GetComponent<BONNIE_LEER>().SCYTHE_HIT();
                break;
            case ETYPE.KAMIKAZE:
                GetComponent<KAMIKAZE>().SCYTHE_HIT();
                break;
            case ETYPE.CRELON:
                GetComponent<CRELON>().SCYTHE_HIT(D);
                break;
            // This object is treated as a breakable node under a ROCK_HEAD parent. It needs a
            // SHAKE_OBJECT and a parent holding ROCK_HEAD, and NODE_HIT is told about the break.
            // Its own collider is then switched off and child 0's collider switched on. The same
            // block appears in FIREHIT, BallHit, the JesterBall SCYTHE_HIT and SCYTHE_DROP;
            // Vault's copy adds sound 53.
            case ETYPE.ROCKHEAD:
            {
                    GetComponent<SHAKE_OBJECT>().SHAKE(1, 64);
                    GetComponent<Animator>().SetTrigger("BREAK");
                    transform.parent.GetComponent<ROCK_HEAD>().NODE_HIT();
                    GetComponent<Collider2D>().enabled = false;
                    transform.GetChild(0).GetComponent<Collider2D>().enabled = true;
            }
            break;
            case (ETYPE.BEAKSTON):
                CLINK();
                break;

            case ETYPE.BONNIE_BOSS:
                CLINK();
                break;

            // BONE_SHIELD is never damaged by the scythe. It goes inert through DISPERSE and can
            // come back through RENEW.
            case ETYPE.BONE_SHIELD:
                DISPERSE();
                break;

        }
    }

    // Function for attacks from the fire belle
    public void FIREHIT(MotherBrain.DIRECTION D)
    {
        // Same routing as the direction-based SCYTHE_HIT, with two differences: URSYLA is handled
        // here through BALL_HIT, and WREN, B_LEER, KAMIKAZE and CRELON have no case, so fire does
        // nothing to them.
        switch (TYPE)
        {
            case ETYPE.URSYLA: // Call the function in the tiki script
                GetComponent<URSYLA_BOSS>().BALL_HIT();
                break;
            case ETYPE.TIKI: // Call the function in the tiki script
                GetComponent<TIKI>().FIREHIT(D);
                break;
            case ETYPE.GARDENER:
                GetComponent<GARDENER>().FIREHIT();
                break;
            case ETYPE.ROCK_HAND:
                GetComponent<ROCK_HAND>().FIREHIT(D);
                break;
            case ETYPE.BARREL: // Instakill. breaks
                GetComponent<BARREL>().BREAK_BARREL();
                break;
                // 1 Hit Kills
            case (ETYPE.HELMET):
                TAKE_DAMAGE();
                break;
            case (ETYPE.ZELE):
                TAKE_DAMAGE();
                break;
            case (ETYPE.FISH):
                TAKE_DAMAGE();
                break;
            case (ETYPE.SKELETON):
                TAKE_DAMAGE();
                break;
            case (ETYPE.BAT):
                TAKE_DAMAGE();
                break;
            case (ETYPE.BIRD):
                TAKE_DAMAGE();
                break;
            // 1 hit Bonks
            case (ETYPE.SPITTER): // Hits but doesnt kill
                CLINK();
                break;
            case (ETYPE.PITCHER):
                TAKE_DAMAGE();
                break;
            case (ETYPE.TRICYCLE):
                TAKE_DAMAGE();
                break;
            case (ETYPE.IRONBONE): // Disables it for a bit, stun
                TAKE_DAMAGE();
                break;
            case (ETYPE.BIGGUN): // Cannot be hit by scythe at all.
                CLINK();
                break;
            case (ETYPE.TANK): // disables it on top, instakill on bottom
                GetComponent<TANK>().FIREHIT(D);
                break;
            case (ETYPE.CHUCKER): // Can only be hit on the bottom
                GetComponent<CHUCKER>().FIREHIT(D);
                break;
            case (ETYPE.SHIELD): // dies on top, instakill on bottom
                GetComponent<TANK_SKELETON>().FIREHIT(D);
                break;

            case (ETYPE.CUPID): // 1 HIT KILL
                TAKE_DAMAGE();
                break;
            case (ETYPE.GHOST): // Locks its armor position for a sec. Call a function
                GetComponent<GHOST>().FIREHIT();
                break;

            case (ETYPE.LANCER):
                GetComponent<LANCER>().FIREHIT(D);

                break;

            case ETYPE.SKULL: // Does nothing.
                CLINK();
                break;

            case (ETYPE.NINJA):
                TAKE_DAMAGE();
                break;
            case ETYPE.LURKER:

                GetComponent<LURKER>().FIREHIT();


                break;
            case ETYPE.FROGGY:
                CLINK();
                break;
            case ETYPE.CARUSEL:
                GetComponent<CARUSEL>().FIREHIT(D);  // Locks its armor position for a sec. Calls a function
                break;
            case ETYPE.SKATER:
                GetComponent<SKATER>().FIREHIT(D);
                break;
            case ETYPE.ROCKHEAD:
                {
                    GetComponent<SHAKE_OBJECT>().SHAKE(1, 64);
                    GetComponent<Animator>().SetTrigger("BREAK");
                    transform.parent.GetComponent<ROCK_HEAD>().NODE_HIT();
                    GetComponent<Collider2D>().enabled = false;
                    transform.GetChild(0).GetComponent<Collider2D>().enabled = true;
                }
                break;
            case (ETYPE.BEAKSTON):
                CLINK();
                break;

            case ETYPE.BONNIE_BOSS:
                CLINK();
                break;

            case ETYPE.BONE_SHIELD:
                DISPERSE();
                break;

        }
    }

    // Function for attacks from the fire belle
    public void BallHit(JesterBall Ball)
    {
        

        // Reaction to a JesterBall contact. Most regular types forward the ball to their own
        // BallHit, while BAT and BIRD lose one HP. The second switch then bounces the ball back
        // for every type except LURKER and TEDRA_BOX, including types with no case in the first
        // switch.
        switch (TYPE)
        {
            case (ETYPE.JACK):
                // JACK reacts to the ball through CHIME_HIT. This is the only shown path where a
                // hit on JACK is forwarded to its component rather than costing HP.
                GetComponent<JACK>().CHIME_HIT();
                break;
            case (ETYPE.URSYLA):
                GetComponent<URSYLA_BOSS>().BALL_HIT();
                break;
            case (ETYPE.LEADRA):
                GetComponent<LEADRA>().OW();
                break;
            case (ETYPE.LEER):
                GetComponent<LEER>().BALL_HIT();
                break;
            case (ETYPE.TEDRA_CLONE):
                GetComponent<TEDRA_CLONE>().DIE();
                break;
            case (ETYPE.DODGEBALLER):
                // DODGEBALLER only receives the ball's DIR, not the ball itself.
                GetComponent<DODGEBALL_PLAYER>().BALL_HIT(Ball.DIR);
                break;
            case ETYPE.TIKI: // Call the function in the tiki script
                GetComponent<TIKI>().BALL_HIT(Ball);
                break;

            case ETYPE.GARDENER:
                GetComponent<GARDENER>().BALL_HIT();
                break;

            case ETYPE.ROCK_HAND:
                GetComponent<ROCK_HAND>().BALL_HIT(Ball);
                break;
            case ETYPE.BARREL: // Instakill. breaks
                GetComponent<BARREL>().BallHit(Ball);
                break;
            // 1 Hit Kills
            case (ETYPE.HELMET):
                GetComponent<HELMET>().BallHit(Ball); break;
            case (ETYPE.ZELE):
                GetComponent<ZELE>().BallHit(Ball);
                break;
            case (ETYPE.FISH):
                GetComponent<FISH>().BallHit(Ball);
                break;
            case (ETYPE.SKELETON):
                GetComponent<SKELETON>().BallHit(Ball);
                break;
            case (ETYPE.BAT):
                TAKE_DAMAGE();// C
                break;
            case (ETYPE.BIRD):
                TAKE_DAMAGE();// C
                break;
            // 1 hit Bonks
            case (ETYPE.SPITTER): // Hits but doesnt kill
                GetComponent<SPITTER>().BallHit(Ball);// C
                break;
            case (ETYPE.PITCHER):
                GetComponent<PITCHER>().BallHit(Ball);// C
                break;
            case (ETYPE.TRICYCLE):
                GetComponent<TRICYCLE>().BallHit(Ball);// C
                break;
            case (ETYPE.IRONBONE): // Disables it for a bit, stun
                GetComponent<IRONBONE>().BallHit(Ball);// C
                break;
            case (ETYPE.BIGGUN): // Cannot be hit by scythe at all.
                GetComponent<BIGGUN>().BallHit(Ball);// C
                break;
            case (ETYPE.TANK): // disables it on top, instakill on bottom
                GetComponent<TANK>().BallHit(Ball);// C
                break;

            case (ETYPE.CHUCKER): // Can only be hit on the bottom
                GetComponent<CHUCKER>().BallHit(Ball);// C
                break;
            case (ETYPE.SHIELD): // dies on top, instakill on bottom
                GetComponent<TANK_SKELETON>().BallHit(Ball);// C
                break;

            case (ETYPE.CUPID): // 1 HIT KILL
                GetComponent<CUPID>().BallHit(Ball);// C
                break;
            case (ETYPE.GHOST): // Locks its armor position for a sec. Call a function
                GetComponent<GHOST>().BallHit(Ball);
                break;

            case (ETYPE.LANCER):
                GetComponent<LANCER>().BallHit(Ball);// C
                break;

            case ETYPE.SKULL:
                GetComponent<SKULL>().STUN();
                break;

            case (ETYPE.NINJA):
                GetComponent<NINJA>().BallHit(Ball);// C
                break;
    
            case ETYPE.CARUSEL:
                GetComponent<CARUSEL>().BallHit(Ball);  // Locks its armor position for a sec. Calls a function
                break;
            case ETYPE.SKATER:
                GetComponent<SKATER>().BallHit(Ball);
                break;
            case ETYPE.ROCKHEAD:
                {
                    GetComponent<SHAKE_OBJECT>().SHAKE(1, 64);
                    GetComponent<Animator>().SetTrigger("BREAK");
                    transform.parent.GetComponent<ROCK_HEAD>().NODE_HIT();
                    GetComponent<Collider2D>().enabled = false;
                    transform.GetChild(0).GetComponent<Collider2D>().enabled = true;
                }
                break;
            case (ETYPE.BEAKSTON):
                GetComponent<BEAKSTON>().BALL_HIT(Ball);
                break;

            case ETYPE.BONNIE_BOSS:
                GetComponent<BONNIE_BOSS>().BALL_HIT();
                break;
           

            case ETYPE.BONE_SHIELD:
                DISPERSE();
                break;
        }
        // Reflect runs after the enemy reaction, so any enemy handler that reads the ball sees it
        // before it is turned around.
        switch(TYPE)
        {
            case (ETYPE.LURKER):
                break;
            case ETYPE.TEDRA_BOX:
                break;
            default:
                // This also applies to enemies that ignore the ball, such as FROGGY, which has no
                // case in the first switch.
                Ball.Reflect();
                break;
        }

    }
    
    // Function specifically written for the scythe attacks
    public void SCYTHE_HIT(JesterBall Ball)
    {
        // Takes the ball's DIR where a direction is needed. Compared with BallHit, more regular
        // types (SPITTER, PITCHER, TRICYCLE, TANK, CHUCKER, SHIELD, LANCER) lose HP directly
        // instead of running their ball handler, and the ball is never reflected. SKULL, LURKER
        // and FROGGY have explicit empty cases.
        switch (TYPE)
        {
            case ETYPE.WREN:
                GetComponent<BONNIE_WREN>().SCYTHE_HIT();
                break;
            case ETYPE.B_LEER:
                GetComponent<BONNIE_LEER>().SCYTHE_HIT();
                break;
            case ETYPE.KAMIKAZE:
                GetComponent<KAMIKAZE>().SCYTHE_HIT();
                break;
            case (ETYPE.URSYLA):
                GetComponent<URSYLA_BOSS>().BALL_HIT();
                break;
            case ETYPE.CRELON:
                // CRELON gets the ball's DIR, matching the D that the other SCYTHE_HIT overload
                // passes.
                GetComponent<CRELON>().SCYTHE_HIT(Ball.DIR);
                break;
            case (ETYPE.LEADRA):
                GetComponent<LEADRA>().OW();
                break;
            case (ETYPE.LEER):
                GetComponent<LEER>().BALL_HIT();
                break;
            case (ETYPE.TEDRA_CLONE):
                GetComponent<TEDRA_CLONE>().DIE();
                break;
            case (ETYPE.DODGEBALLER):
                GetComponent<DODGEBALL_PLAYER>().BALL_HIT(Ball.DIR);
                break;
            case ETYPE.TIKI: // Call the function in the tiki script
                GetComponent<TIKI>().BALL_HIT(Ball);
                break;
            case ETYPE.GARDENER:
                GetComponent<GARDENER>().BALL_HIT();
                break;
            case ETYPE.ROCK_HAND:
                GetComponent<ROCK_HAND>().BALL_HIT(Ball);
                break;
            case ETYPE.BARREL: // Instakill. breaks
                GetComponent<BARREL>().BallHit(Ball);
                break;
            case ETYPE.ROCKHEAD:
                {
                    GetComponent<SHAKE_OBJECT>().SHAKE(1, 64);
                    GetComponent<Animator>().SetTrigger("BREAK");
                    transform.parent.GetComponent<ROCK_HEAD>().NODE_HIT();
                    GetComponent<Collider2D>().enabled = false;
                    transform.GetChild(0).GetComponent<Collider2D>().enabled = true;
                }
                break;
            // 1 Hit Kills
            case (ETYPE.HELMET):
                TAKE_DAMAGE();
                break;
            case (ETYPE.ZELE):
                TAKE_DAMAGE();
                break;
            case (ETYPE.FISH):
                TAKE_DAMAGE();
                break;
            case (ETYPE.SKELETON):
                TAKE_DAMAGE();
                break;
            case (ETYPE.BAT):
                TAKE_DAMAGE();
                break;
            case (ETYPE.BIRD):
                TAKE_DAMAGE();
                break;

            // 1 hit Bonks
            case (ETYPE.SPITTER):
                TAKE_DAMAGE();
                break;
            case (ETYPE.PITCHER):
                TAKE_DAMAGE();
                break;
            case (ETYPE.TRICYCLE):
                TAKE_DAMAGE();
                break;
            case (ETYPE.IRONBONE): // Disables it for a bit, stun
                GetComponent<IRONBONE>().BallHit(Ball);
                break;
            case (ETYPE.BIGGUN):
                GetComponent<BIGGUN>().BallHit(Ball);
                break;
            case (ETYPE.TANK):
                TAKE_DAMAGE();
                break;
            case (ETYPE.CHUCKER):
                TAKE_DAMAGE();
                break;
            case (ETYPE.SHIELD):
                TAKE_DAMAGE();
                break;

            case (ETYPE.CUPID): // 1 HIT KILL
                TAKE_DAMAGE();
                break;
            case (ETYPE.GHOST): // Locks its armor position for a sec. Call a function
                GetComponent<GHOST>().BallHit(Ball);
                break;

            case (ETYPE.LANCER):
                TAKE_DAMAGE();
                break;

            case ETYPE.SKULL: // Does nothing.
                break;

            case (ETYPE.NINJA):
                GetComponent<NINJA>().BallHit(Ball);

                break;
            case ETYPE.LURKER:
             break;

            case ETYPE.FROGGY:
                break;
            case ETYPE.CARUSEL:
                GetComponent<CARUSEL>().BallHit(Ball);  // Locks its armor position for a sec. Calls a function
                break;
            case ETYPE.SKATER:
                GetComponent<SKATER>().BallHit(Ball);
                break;
               
            case (ETYPE.BEAKSTON):
                GetComponent<BEAKSTON>().BALL_HIT(Ball);
                break;

            case ETYPE.BONNIE_BOSS:
                GetComponent<BONNIE_BOSS>().BALL_HIT();
                break;

            case ETYPE.BONE_SHIELD:
                DISPERSE();
                break;
        }

    }

    // Generic vault player function, sends the player sky high
    public void Vault(PlayerCharacter PC)
    {
        // Called when the player lands on this enemy from above, as PlayerContact decides with the
        // height test. The first switch applies the enemy's side of the vault. The second switch
        // then always runs the player's side, for every TYPE, even one with no case here.
        switch (TYPE)
        {
            case ETYPE.JACK:
                GetComponent<JACK>().VAULT_HIT();
                break;
            case ETYPE.URSYLA:
                GetComponent<URSYLA_BOSS>().VAULT_HIT();
                break;
            case ETYPE.MALICE1:
                GetComponent<MALICE1>().OW();
                break;
            case ETYPE.MALICE2:

                GetComponent<MALICE2>().OW();
                break;
           case ETYPE.MALICE3:
                GetComponent<MALICE3>().OW();
                break;
            case ETYPE.MALICE4:
                GetComponent<MALICE4>().OW();
                break;
            // Immunity is taken away before TakeDMG, so the landing player is hurt even if they
            // were just hit.
            case ETYPE.BONE_SHIELD:
                GameMaster.GM.PC.STEAL_IMMUNITY();
                GameMaster.GM.PC.TakeDMG(1, transform.position);
                break;
            case ETYPE.LEADRA:
                GetComponent<LEADRA>().VAULT_HIT();
                break;
            case ETYPE.TEDRA_CLONE:
                GetComponent<TEDRA_CLONE>().DIE();
                break;
            case ETYPE.TEDRA_BOX:
                GetComponent<TEDRA_BOX>().DIE();
                break;
            case ETYPE.BONNIE_BOSS:
                GetComponent<BONNIE_BOSS>().VaultHit();
                break;
            case ETYPE.SKULL:
                GetComponent<SKULL>().VaultHit();
                break;
            // 1 Hit Kills
            case (ETYPE.SKELETON):
                TAKE_DAMAGE(); // 1
                break;
            case (ETYPE.ZELE):
                TAKE_DAMAGE();
                break;
            case (ETYPE.STATIC):
                TAKE_DAMAGE(); // 2
                break;
            case (ETYPE.BAT):
                TAKE_DAMAGE(); // 3
                break;
            case (ETYPE.BIRD):
                TAKE_DAMAGE(); // 3
                break;
            // 1 hit Bonks
            case (ETYPE.PITCHER):
                TAKE_DAMAGE(); // 4
                break;
            case (ETYPE.ROCKER): // INSTAKILL, target:WILD
                GetComponent<ROCKER>().VaultHit();
                break;
            // As with BONE_SHIELD, immunity is removed first, but here the enemy's own VaultHit
            // decides what follows.
            case (ETYPE.TRICYCLE): // STUNS
                GameMaster.GM.PC.STEAL_IMMUNITY();
                GetComponent<TRICYCLE>().VaultHit();
                break;
            case (ETYPE.SPITTER):  // BONK
                GetComponent<SPITTER>().VaultHit();
                break;
            // BALLOON only plays its BONK animation. It takes no HP and has no component call.
            case (ETYPE.BALLOON):
                GetComponent<Animator>().SetTrigger("BONK");
                break;
            case (ETYPE.SLAMMER):
                GetComponent<SLAMMER>().Vault();
                break;
            case (ETYPE.SHIELD): // dies on top, instakill on bottom
                TAKE_DAMAGE();
                break;
            case (ETYPE.CUPID): // Dies immediately on damage
                TAKE_DAMAGE();
                break;
            case (ETYPE.GHOST):
                GetComponent<GHOST>().VaultHit();
                break;
            case (ETYPE.LANCER):
                GetComponent<LANCER>().VaultHit();
                break;
            case (ETYPE.NINJA):
                TAKE_DAMAGE();// 
                break;

            case (ETYPE.TIKI):
                GetComponent<TIKI>().VaultHit();// 
                break;
            
            case (ETYPE.FROGGY):
                GetComponent<FROGGY>().VaultHit();
                break;
            case (ETYPE.CARUSEL):

                GetComponent<CARUSEL>().VaultHit();
                break;
            case (ETYPE.SKATER):
                GetComponent<SKATER>().VaultHit();
                break;
            case (ETYPE.DEAD_KNIGHT):
                GetComponent<DEAD_KNIGHT>().VaultHit();
                break;
            case (ETYPE.IRONBONE): // Stuns the player
                GetComponent<IRONBONE>().VaultHit();
                break;
            case (ETYPE.BIGGUN): // Damages the player
                GetComponent<BIGGUN>().VaultHit();
                break;
            case (ETYPE.FISH): // Cannot be hit by vault
                GetComponent<FISH>().VaultHit();
                break;
            case (ETYPE.TANK): // Able to be hit, needs various types
                GetComponent<TANK>().VaultHit();
                break;

            case (ETYPE.HELMET):
                GetComponent<HELMET>().VaultHit();
                break;
            case (ETYPE.ROCK_HAND):
                GetComponent<ROCK_HAND>().VaultHit();
                break;
            // 2 HIT KILL
            case ETYPE.ROCKHEAD:
                {
                    // The only copy of the node-break block that plays sound 53.
                    MotherBrain.MB.PLAY_ENEMY_SFX(53);
                    GetComponent<SHAKE_OBJECT>().SHAKE(1, 64);
                    GetComponent<Animator>().SetTrigger("BREAK");
                    transform.parent.GetComponent<ROCK_HEAD>().NODE_HIT();
                    GetComponent<Collider2D>().enabled = false;
                    transform.GetChild(0).GetComponent<Collider2D>().enabled = true;
                }
                break;


        }
        // The bounce depends on who is playing. BELLE counts one oath step when holding the
        // OATH_WRAP and then vaults, while BONNIE bumps off with the scythe. Any other character
        // gets no movement reaction here.
        switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
        {         
            case (PlayerCharacter.CHARACTER.BELLE):
                if(GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.OATH_WRAP)
                {
                    GameMaster.GM.PC.OATHCOUNT();
                }
                GameMaster.GM.PC.Vault();
                break;
            case (PlayerCharacter.CHARACTER.BONNIE):
                GameMaster.GM.PC.SCYTHE_BUMP();
                break;
        }
    }

    /// <summary>
    /// Makes the enemy inert rather than dead, and this is the only place OSTATE becomes INERT.
    /// BONE_SHIELD plays its DEAD animation and stays visible. Every other type has its animator
    /// and sprite switched off. In both cases the collider and child 0 go off, so the inert enemy
    /// takes no hits.
    /// </summary>
    public void DISPERSE()
    {
        OSTATE = OVERSTATE.INERT;
        if(TYPE == ETYPE.BONE_SHIELD)
        {
            ANIM.SetTrigger("DEAD");
        }
        else
        {
            ANIM.enabled = false;
            SpriteRen.enabled = false;
        }
        COLL.enabled = false;
        transform.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// Undoes DISPERSE only when the enemy is INERT. A dead or normal enemy is left untouched. The
    /// animator is re-enabled before the RENEW trigger is set, so the trigger reaches an active
    /// animator.
    /// </summary>
    public void RENEW()
    {
        if(OSTATE == OVERSTATE.INERT)
        {
            ANIM.enabled = true;
            SpriteRen.enabled = true;
            COLL.enabled = true;
            ANIM.SetTrigger("RENEW");
            transform.GetChild(0).gameObject.SetActive(true);
        }

    }

    // The sound made when the player attacks. Indicates the attack was nullified in some way
    private void CLINK()
    {
    }

    /// <summary>
    /// Reaction to the player's slide kick. Types whose kick kills call their own SLIDE_KICK and
    /// then SLIDE_Death. Directional types check which way both sides face. Heavier or boss types
    /// reflect the player, and the long tail of empty cases leaves those types untouched.
    /// </summary>
    public void SlideKick()
    {
        switch (TYPE)
        {

            case (ETYPE.TEDRA_CLONE):
                GetComponent<TEDRA_CLONE>().DIE();
                break;
            case (ETYPE.BONNIE_BOSS):
                GetComponent<BONNIE_BOSS>().SLIDE_KICK();
                break;
            // Order matters: SLIDE_KB moves the shield while its collider is still on,
            // SLIDE_REFLECT bounces the player, and DISPERSE then turns the shield inert.
            case (ETYPE.BONE_SHIELD):
                SLIDE_KB();
                GameMaster.GM.PC.SLIDE_REFLECT();
                DISPERSE();
                break;
            // 1 Hit Kills
            case (ETYPE.BARREL):
                // BARREL handles the kick itself and skips SLIDE_Death, so no scoring or shared
                // death steps run here.
                GetComponent<BARREL>().SLIDE_KICK();
                break;
            case (ETYPE.HELMET):
                GetComponent<HELMET>().SLIDE_KICK();
                SLIDE_Death();
                break;
            case (ETYPE.ZELE):
                GetComponent<ZELE>().SLIDE_KICK();
                SLIDE_Death();
                break;
            case (ETYPE.SKELETON):
                GetComponent<SKELETON>().SLIDE_KICK();
                SLIDE_Death();
                break;
            case (ETYPE.SPITTER):
                GetComponent<SPITTER>().SLIDE_KICK();
                SLIDE_Death();
                break;
            case (ETYPE.BAT):
                GetComponent<BAT>().SLIDE_KICK();
                SLIDE_Death();
                break;
            // These types lose one HP and are lifted 16 units. With no HP set in Awake, that hit
            // kills them, so the lift moves the dying body.
            case (ETYPE.FISH):
                TAKE_DAMAGE();
                transform.position += Vector3.up * 16f;
                break;
            case (ETYPE.BIRD):
                TAKE_DAMAGE();

                transform.position += Vector3.up * 16f;
                break;
            // 1 hit Bonks
            case (ETYPE.PITCHER):
                GetComponent<PITCHER>().SLIDE_KICK();
                SLIDE_Death();
                break;
            case (ETYPE.TRICYCLE):
                GetComponent<TRICYCLE>().SLIDE_KICK();
                SLIDE_Death();
                break;
            // IRONBONE is pushed 16 units in the player's facing direction, if space allows, and
            // the player bounces off. It loses no HP.
            case (ETYPE.IRONBONE): // Disables it for a bit, stun
                MotherBrain.DIRECTION D = GameMaster.GM.PC.FACING;
                SLIDE_KB();
                GameMaster.GM.PC.SLIDE_REFLECT();
                break;
            case (ETYPE.BIGGUN): // Cannot be hit by slide (REFLECTS)
                D = GameMaster.GM.PC.FACING;
                GameMaster.GM.PC.SLIDE_REFLECT();
                break;
            case (ETYPE.SLAMMER): // Cannot be hit by slide (REFLECTS)
                D = GameMaster.GM.PC.FACING;
                GameMaster.GM.PC.SLIDE_REFLECT();
                break;
            case (ETYPE.CHUCKER): // Can only be hit on the bottom
                GetComponent<CHUCKER>().SlideKick();
                break;
            case (ETYPE.TANK): // disables it on top, instakill on bottom


                // The kick lands only when the player faces the same way as the enemy's DIR. For
                // example, a TANK with DIR LEFT is killed by a player facing LEFT, while a player
                // facing RIGHT gets knocked back instead. A DIR other than LEFT or RIGHT matches
                // no case, so nothing happens.
                switch (GetComponent<TANK>().DIR)
                {
                    case (MotherBrain.DIRECTION.LEFT):
                        if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            GetComponent<TANK>().SLIDE_KICK();
                            SLIDE_Death();
                        }
                        else
                        {
                            SLIDE_KB();
                            GameMaster.GM.PC.SLIDE_REFLECT();
                        }

                        break;
                    case (MotherBrain.DIRECTION.RIGHT):

                        // In the RIGHT case the test is reversed, so any player facing other than
                        // LEFT counts as matching and kills the TANK.
                        if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            SLIDE_KB();
                            GameMaster.GM.PC.SLIDE_REFLECT();
                        }
                        else
                        {
                            GetComponent<TANK>().SLIDE_KICK();
                            SLIDE_Death();
                        }

                        break;
                }
                break;
            case (ETYPE.SHIELD): // dies on top, instakill on bottom
                switch (GetComponent<TANK_SKELETON>().DIR)
                {
                    case (MotherBrain.DIRECTION.LEFT):
                        if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            GetComponent<TANK_SKELETON>().SLIDE_KICK();
                            SLIDE_Death();
                        }
                        else
                        {
                            SLIDE_KB();
                            GameMaster.GM.PC.SLIDE_REFLECT();
                        }

                        break;
                    case (MotherBrain.DIRECTION.RIGHT):

                        if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            SLIDE_KB();
                            GameMaster.GM.PC.SLIDE_REFLECT();
                        }
                        else
                        {
                            GetComponent<TANK_SKELETON>().SLIDE_KICK();
                            SLIDE_Death();
                        }

                        break;
                }
                break;
            case (ETYPE.CUPID): // 1 HIT KILL
                TAKE_DAMAGE();
                transform.position += Vector3.up * 16f;
                break;
            case (ETYPE.GHOST): // 1 HIT KILL
                TAKE_DAMAGE();
                transform.position += Vector3.up * 16f;
                break;
            case (ETYPE.LANCER): // Works on the front only
                switch (GetComponent<LANCER>().DIR)
                {
                    case (MotherBrain.DIRECTION.LEFT):
                        if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            GetComponent<LANCER>().SLIDE_KICK();
                            SLIDE_Death();
                        }
                        else
                        {
                            SLIDE_KB();
                            GameMaster.GM.PC.SLIDE_REFLECT();
                        }

                        break;
                    case (MotherBrain.DIRECTION.RIGHT):

                        if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            SLIDE_KB();
                            GameMaster.GM.PC.SLIDE_REFLECT();
                        }
                        else
                        {
                            GetComponent<LANCER>().SLIDE_KICK();
                            SLIDE_Death();
                        }

                        break;
                }
                break;

            case (ETYPE.NINJA):
                TAKE_DAMAGE();
                transform.position += Vector3.up * 16f;
                break;

            case (ETYPE.TIKI):
                D = GameMaster.GM.PC.FACING;
                GameMaster.GM.PC.SLIDE_REFLECT();
                break;
            case (ETYPE.FROGGY):
                D = GameMaster.GM.PC.FACING;
                GameMaster.GM.PC.SLIDE_REFLECT();
                break;
            case (ETYPE.CARUSEL):
                D = GameMaster.GM.PC.FACING;
                GameMaster.GM.PC.SLIDE_REFLECT();
                break;
            case (ETYPE.SKATER):
                // A stunned SKATER gets SlideHit before the player is reflected. Otherwise the
                // player is only reflected. The player bounces off in both cases.
                if (GetComponent<SKATER>().STATE == SKATER.STATUS.STUNNED)
                {
                    GetComponent<SKATER>().SlideHit();
                    D = GameMaster.GM.PC.FACING;
                    GameMaster.GM.PC.SLIDE_REFLECT();
                }
                else
                {
                    D = GameMaster.GM.PC.FACING;
                    GameMaster.GM.PC.SLIDE_REFLECT();
                }

                break;

            // The player is reflected whichever way they face.
            case (ETYPE.DEAD_KNIGHT):
                {
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
                    {
                        GameMaster.GM.PC.SLIDE_REFLECT();
                    }
                    else
                    {
                        GameMaster.GM.PC.SLIDE_REFLECT();
                    }
                }break;
            // These types have explicit empty cases. Sliding into them, like sliding into a type
            // with no case at all, has no effect from this method.
            case ETYPE.BALLOON:
                break;
            case ETYPE.SKULL:
                break;
            case ETYPE.LURKER:
                break;
            case ETYPE.STATIC:
                break;

            case ETYPE.ROCKER:
                break;
            case ETYPE.ROCKHEAD:
                break;
            case ETYPE.GARDENER:
                break;
            case (ETYPE.BONNIE2):
                break;
            case (ETYPE.TEDRA):
                break;
            case (ETYPE.LEER):
                break;
            case (ETYPE.LEADRA):
                break;
            case (ETYPE.ROCK_HAND):
                break;
            case (ETYPE.BEAKSTON):
                break;
            case (ETYPE.DODGEBALLER):
                break;
        }

    }
    // Slide knockback moves an eye pointing object.
    public void SLIDE_KB()
    {
        // Pushes the enemy one 16-unit step in the player's facing direction, but only if
        // MotherBrain.MoveCheck allows that move. Any facing other than LEFT moves it right.
        if (MotherBrain.MB.MoveCheck(transform.position, GameMaster.GM.PC.FACING, false, 16))
        {
            if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
            {
                transform.position -= Vector3.right * 16f;
            }
            else
            {
                transform.position += Vector3.right * 16f;
            }
            // A CHUCKER re-checks the ground after being moved, and only when the move actually
            // happened.
            if(TYPE == ETYPE.CHUCKER)
            {
                GetComponent<CHUCKER>().GROUND_CHECK();
            }
        }
    }

    // A thrown barrel hits this enemy
    public void BARREL_HIT(BARREL B)
    {
        // Reaction to a thrown barrel B. Barrels collide with each other, the listed heavier types
        // break B and lose one HP, LURKER ignores it, and every other type loses one HP while B is
        // left unbroken here.
        switch (TYPE)
        {
            case (ETYPE.BARREL):
                // B is already a BARREL, and GetComponent returns that same component. The two
                // barrels then resolve the bonk between them.
                GetComponent<BARREL>().BARREL_BONK(B.GetComponent<BARREL>());
                break;
            case (ETYPE.TIKI):
                B.BREAK_BARREL();
                TAKE_DAMAGE();
                break;
            case (ETYPE.FROGGY):
                B.BREAK_BARREL();
                TAKE_DAMAGE();
                break;
            case (ETYPE.CARUSEL):
                B.BREAK_BARREL();
                TAKE_DAMAGE();
                break;
            case (ETYPE.SKATER):
                B.BREAK_BARREL();
                TAKE_DAMAGE();
                break;
            case (ETYPE.DEAD_KNIGHT):
                B.BREAK_BARREL();
                TAKE_DAMAGE();
                break;
            case (ETYPE.LURKER):
                break;
            default:
                // For unlisted types with no HP from Awake, this single TAKE_DAMAGE kills them.
                TAKE_DAMAGE();
                break;
        }
    }

    // Generic player collisions
    public void PlayerContact(PlayerCharacter PC, float Speed)
    {

        // Decides what happens when the player touches this enemy at the given vertical Speed. The
        // outcome depends on the active character, whether BELLE is in water or charging, and
        // whether the player is falling onto the enemy from high enough to vault.
        switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
        {
            case (PlayerCharacter.CHARACTER.BELLE):
                
                // In water, BELLE never vaults. A charge hits the enemy, and any other contact
                // hurts her regardless of TYPE.
                if (GameMaster.GM.PC.WATER == PlayerCharacter.WATER_STATE.IN)
                {
                    if (GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.CHARGING)
                    {
                        PC.CHARGE_HIT(this);
                    }
                    else
                    {
                        PC.TakeDMG(1, transform.position);
                    }
                }
                else
                {
                    if (GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.CHARGING)
                    {
                        PC.CHARGE_HIT(this);

                    }
                    else
                    {
                        switch(TYPE)
                        {
                            case (ETYPE.LURKER):
                                GetComponent<LURKER>().Contact(true);
                                break;
                            case (ETYPE.BARREL):
                                // Vault test: take a point a quarter of the collider height above
                                // its offset centre, and vault if it sits below the player's y
                                // minus 20 minus Speed while Speed is negative. For example, enemy
                                // y 100, offset 0, height 32 gives 108. Player y 140 and Speed -4
                                // give 140 - 20 + 4 = 124, and 108 < 124, so the player vaults. A
                                // faster fall raises the threshold.
                                if (transform.position.y + COLL.offset.y + COLL.size.y / 4 < GameMaster.GM.PC.transform.position.y - 20 - Speed && Speed < 00f)
                                {
                                    Vault(PC);
                                }
                                else
                                {
                                    // A BARREL hurts BELLE whenever she is not vaulting off it,
                                    // for example when touching it from the side or while rising.
                                    PC.TakeDMG(1, transform.position);
                                }
                                break;
                            default:
                                // Other types only react here when BELLE vaults onto them. Side
                                // contact does nothing in this method.
                                if (transform.position.y + COLL.offset.y + COLL.size.y / 4 < GameMaster.GM.PC.transform.position.y - 20 - Speed && Speed < 00f)
                                {
                                    
                                    Vault(PC);
                                }
                            break;
                        }


                    }
                }

                break;
            case (PlayerCharacter.CHARACTER.BONNIE):

                // During BONNIE's scythe drop, every type except LURKER gets SCYTHE_DROP. The
                // BARREL case and the default run the same call.
                if (GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.SCYTHE_DROP)
                {
                    switch (TYPE)
                    {
                        case (ETYPE.LURKER):
                            GetComponent<LURKER>().Contact(true);
                            break;
                        case (ETYPE.BARREL):
                            SCYTHE_DROP(PC); // In the case of scythe drops, still do scythe drop. It overrides every other solid value
                            break;
                        default:
                            SCYTHE_DROP(PC);
                            break;
                    }
                }
                else
                {
                        // Outside a scythe drop, only LURKER and BARREL react. Every other type is
                        // left alone by this method.
                        switch(TYPE)
                    {
                        case (ETYPE.LURKER):
                            GetComponent<LURKER>().Contact(true);
                            break;
                        case (ETYPE.BARREL):
                            // The same height test as VAULTABLE, negated. BONNIE takes damage from
                            // a BARREL unless she is falling onto it from above.
                            if (!(transform.position.y + COLL.offset.y + COLL.size.y / 4 < GameMaster.GM.PC.transform.position.y - 20 - Speed && Speed < 00f))
                            {
                                PC.TakeDMG(1, transform.position);
                            }
                            break;
                        default:
                        break;
                    }                   

                }

                break;

        }
        // This runs after the character switch for every path, so a KAMIKAZE hurts the player
        // through the Hazard on child 0 on any contact. It relies on child 0 carrying a Hazard.
        if(TYPE == ETYPE.KAMIKAZE)
        {
            transform.GetChild(0).GetComponent<Hazard>().HurtPlayer(GameMaster.GM.PC);
        }
    }
    /// <summary>
    /// Exposes PlayerContact's vault height test on its own. It returns false whenever Speed is 0
    /// or positive, whatever the heights are.
    /// </summary>
    public bool VAULTABLE(float Speed)
    {
        if (transform.position.y + COLL.offset.y + COLL.size.y/4 < GameMaster.GM.PC.transform.position.y - 20 - Speed && Speed < 00f)
        {
            return true;
        }
        return false;
    }

    // Basic SCYTHEDROP reaction, each enemy can have a specific reaction they will return for the player function
    private void SCYTHE_DROP(PlayerCharacter PC)
    {
        // Reached from PlayerContact while BONNIE is active. It mirrors Vault, with some
        // differences: TRICYCLE, SPITTER, LANCER and FISH lose HP directly, BIGGUN gets
        // SCYTHE_DROP_HIT, and JACK, URSYLA, SKULL and BALLOON have no case. The player reaction
        // then runs afterwards, as in Vault.
        switch (TYPE)
        {
            case ETYPE.CRELON: // SCYTHE drop hits.
                GetComponent<CRELON>().SCYTHE_SLAM();
                break;
            case ETYPE.MALICE1:
                GetComponent<MALICE1>().OW();
                break;
            case ETYPE.MALICE2:

                GetComponent<MALICE2>().OW();
                break;
            case ETYPE.MALICE3:
                GetComponent<MALICE3>().OW();
                break;
            case ETYPE.MALICE4:
                GetComponent<MALICE4>().OW();
                break;
            // Immunity is removed before TakeDMG, so landing on a BONE_SHIELD hurts even straight
            // after another hit.
            case ETYPE.BONE_SHIELD:
                GameMaster.GM.PC.STEAL_IMMUNITY();
                GameMaster.GM.PC.TakeDMG(1, transform.position);
                break;
            case ETYPE.LEADRA:
                GetComponent<LEADRA>().VAULT_HIT();
                break;
            case ETYPE.TEDRA_CLONE:
                GetComponent<TEDRA_CLONE>().DIE();
                break;
            case ETYPE.TEDRA_BOX:
                GetComponent<TEDRA_BOX>().DIE();
                break;
            case ETYPE.BONNIE_BOSS:
                GetComponent<BONNIE_BOSS>().VaultHit();
                break;
            // 1 Hit Kills
            case (ETYPE.SKELETON):
                TAKE_DAMAGE(); // 1
                break;
            case (ETYPE.ZELE):
                TAKE_DAMAGE();
                break;
            case (ETYPE.STATIC):
                TAKE_DAMAGE(); // 2
                break;
            case (ETYPE.BAT):
                TAKE_DAMAGE(); // 3
                break;
            case (ETYPE.BIRD):
                TAKE_DAMAGE(); // 3
                break;
            // 1 hit Bonks
            case (ETYPE.PITCHER):
                TAKE_DAMAGE(); // 4
                break;
            case (ETYPE.ROCKER): // instakill
                GetComponent<ROCKER>().VaultHit();
                break;
            case (ETYPE.TRICYCLE):
                TAKE_DAMAGE();
                break;
            case (ETYPE.SPITTER):
                TAKE_DAMAGE();
                break;
            case (ETYPE.SLAMMER): // Stuns
                GetComponent<SLAMMER>().Vault();
                break;
            case (ETYPE.SHIELD): // dies on top, instakill on bottom
                TAKE_DAMAGE();
                break;
            case (ETYPE.CUPID): // Dies immediately on damage
                TAKE_DAMAGE();
                break;
            case (ETYPE.GHOST):
                GetComponent<GHOST>().VaultHit(); // REFLECTS
                break;
            case (ETYPE.LANCER):
                TAKE_DAMAGE();
                break;
            case (ETYPE.NINJA):
                TAKE_DAMAGE();// 
                break;

            case (ETYPE.FISH):
                TAKE_DAMAGE();// 
                break;
            case (ETYPE.TIKI):
                GetComponent<TIKI>().VaultHit();// 
                break;
            case (ETYPE.FROGGY): // Reflects
                GetComponent<FROGGY>().VaultHit();
                break;
            case (ETYPE.CARUSEL): // Reflects
                GetComponent<CARUSEL>().VaultHit();
                break;
            case (ETYPE.SKATER): // Reflects
                GetComponent<SKATER>().VaultHit();
                break;
            case (ETYPE.DEAD_KNIGHT): // Reflects
                GetComponent<DEAD_KNIGHT>().VaultHit();
                break;
            case (ETYPE.IRONBONE): // Stuns the player
                GetComponent<IRONBONE>().VaultHit();
                break;
            case (ETYPE.BIGGUN): // Damages the player
                GetComponent<BIGGUN>().SCYTHE_DROP_HIT();
                break;
            case (ETYPE.TANK): // Able to be hit, needs various types
                GetComponent<TANK>().VaultHit();
                break;
           
            case (ETYPE.HELMET):
                GetComponent<HELMET>().VaultHit();
                break;
            case (ETYPE.ROCK_HAND):
                GetComponent<ROCK_HAND>().VaultHit();
                break;
            // 2 HIT KILL
            case ETYPE.ROCKHEAD: // INSTAKILL
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(53);
                    GetComponent<SHAKE_OBJECT>().SHAKE(1, 64);
                    GetComponent<Animator>().SetTrigger("BREAK");
                    transform.parent.GetComponent<ROCK_HEAD>().NODE_HIT();
                    GetComponent<Collider2D>().enabled = false;
                    transform.GetChild(0).GetComponent<Collider2D>().enabled = true;
                }
                break;
        }
        // Same player reaction as Vault. The BONNIE case applies SCYTHE_BUMP after the enemy's
        // reaction.
        switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
        {
            case (PlayerCharacter.CHARACTER.BELLE):
                if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.OATH_WRAP)
                {
                    GameMaster.GM.PC.OATHCOUNT();
                }
                GameMaster.GM.PC.Vault();
                break;
            case (PlayerCharacter.CHARACTER.BONNIE):
                GameMaster.GM.PC.SCYTHE_BUMP();
                break;
        }
    }

    // Time attack points
    private void GRANT_POINTS()
    {
        // Also checks ARCADE itself, and spawns an E_CROSS where the enemy died when the second
        // ARCADE curse slot is QUESTCOMPLETE. That spawn does not depend on the time check below.
        if(GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE && GameMaster.GM.Save.ARCADE.CURSES[1] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            Instantiate(MotherBrain.MB.E_CROSS, transform.position, transform.rotation);
        }


        // Kill credit and points only count while the level's taken time has not passed its
        // target. Once TIME_TAKEN exceeds TIME_TARGET, the kill counts for nothing.
        if (GameMaster.GM.LEVEL.TIME_TARGET >= GameMaster.GM.LEVEL.TIME_TAKEN)
        {
            // ARCADE_KILL is called before CURRENT_COMBO is read for the multiplier below.
            GameMaster.GM.LEVEL.ARCADE_KILL();
            // Points are a base value per type times the current combo. For example, a TRICYCLE
            // kill at combo 3 adds 25 * 3 = 75, and an IRONBONE kill at combo 2 adds 100. Types
            // without a case, and those with empty cases, add nothing.
            switch (TYPE)
            {
                case (ETYPE.SKELETON):
                    GameMaster.GM.Save.ADDPOINTS(10 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.PITCHER):
                    GameMaster.GM.Save.ADDPOINTS(15 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.TRICYCLE):
                    GameMaster.GM.Save.ADDPOINTS(25 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;


                // BALLOON, SLAMMER, NINJA and SKULL have explicit empty cases, so they award no
                // points even while arcade time is within target.
                case (ETYPE.BALLOON):
                    
                    break;
                case (ETYPE.SLAMMER):
                    
                    break;
                case (ETYPE.SHIELD):
                    GameMaster.GM.Save.ADDPOINTS(15 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.CUPID):
                    GameMaster.GM.Save.ADDPOINTS(15 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.GHOST):
                    GameMaster.GM.Save.ADDPOINTS(40 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.LANCER):
                    GameMaster.GM.Save.ADDPOINTS(40 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.NINJA):
                    
                    break;
                case (ETYPE.SKULL):
                    
                    break;
                case (ETYPE.BIRD):
                
                    GameMaster.GM.Save.ADDPOINTS(5 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.IRONBONE):
                    GameMaster.GM.Save.ADDPOINTS(50 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.FISH):
                    GameMaster.GM.Save.ADDPOINTS(5 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                
                case (ETYPE.TANK):
                    GameMaster.GM.Save.ADDPOINTS(40 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.CHUCKER):
                    GameMaster.GM.Save.ADDPOINTS(40 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                    
                case (ETYPE.BAT):
                    GameMaster.GM.Save.ADDPOINTS(10 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.STATIC):
                    GameMaster.GM.Save.ADDPOINTS(5 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.HELMET):
                    GameMaster.GM.Save.ADDPOINTS(20 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.ZELE):
                    GameMaster.GM.Save.ADDPOINTS(20 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
                case (ETYPE.SPITTER):
                    GameMaster.GM.Save.ADDPOINTS(30 * GameMaster.GM.LEVEL.CURRENT_COMBO);
                    break;
            }
        }

    }
}

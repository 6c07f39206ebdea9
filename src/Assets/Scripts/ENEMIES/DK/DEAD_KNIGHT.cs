/*
 * Runs a boss fight scored like a match. The boss serves a DK_AXE, and outside calls to GOAL and
 * CATCH report how each serve ended. The first side to reach 3 goals decides the fight: the
 * player's third goal sends the boss to DEAD and then to level completion or the HARD_MODE defeat,
 * while the boss's third sets off the KILL_WALL. FixedUpdate counts FRAMES down in IDLE,
 * ANIMATION_LOCK and DEAD, and NEXT_ACTION tells ANIMATION_LOCK_OVER what to do when a lock runs
 * out.
 */
using System.Collections.Generic;
using UnityEngine;

public class DEAD_KNIGHT : MonoBehaviour
{
    enum STATUS
    {
        NULL,
        IDLE,
        ANIMATION_LOCK,
        THROW,
        RECALL,
        RESPAWNING,
        WALL_YANK,
        DEAD,
        UNARMED,
        LOCKED
    }
    STATUS STATE, NEXT_ACTION;
    Enemy E;
    Animator ANIM;
    SpriteRenderer SpriteRen;
    BoxCollider2D COLL;
    int DICE;
    public DK_AXE AXE;
    public GameObject BLOCK_WALL, KILL_WALL;
    GameObject CURRENT_WALL;
    int HP;
    int FRAMES;
    int PLAYER, DK;
    bool SCORED;
    public SpriteRenderer PLAYER_SCORE, DK_SCORE;
    public List<Sprite> SCORES;
    public Enemy.DIFFICULTY MODE;
    /// <summary>
    /// NORMAL mode hands this instance to the cutscene. Other modes start the music and serve after
    /// 60 ticks. BLOCK_WALL stays as an inactive template, and only copies of it, parented next to
    /// the boss, are placed.
    /// </summary>
    private void Awake()
    {
        HP = 3;
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = GetComponent<SpriteRenderer>();
        if(MODE == Enemy.DIFFICULTY.HOLLOW)
        {
            ANIM.SetBool("AXE_WIELD", true);
        }
        else
        {
            ANIM.SetBool("AXE_WIELD", false);
        }
        COLL.enabled = false;       
        if(MODE == Enemy.DIFFICULTY.NORMAL)        
        {
            GameMaster.GM.DEATHKNIGHT_CUTSCENE(true, this);            
        }else
        {
            GameMaster.GM.BGM.PlayTune(5);
            AGRO();
        }
        Update_Score();
        BLOCK_WALL.SetActive(false);
        CURRENT_WALL = Instantiate(BLOCK_WALL, BLOCK_WALL.transform.position, transform.rotation);
        CURRENT_WALL.SetActive(true);
        CURRENT_WALL.transform.parent = transform.parent;
    }

    /// <summary>
    /// SCORES is indexed by a score that can reach 3, so it needs at least four sprites.
    /// </summary>
    void Update_Score()
    {
        PLAYER_SCORE.sprite = SCORES[PLAYER];
        DK_SCORE.sprite = SCORES[DK];
    }
    private void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.IDLE:
                FRAMES--;
                if(FRAMES<=0)
                {
                    SERVE();
                }
                break;
            case STATUS.ANIMATION_LOCK:
                FRAMES--;
                if(FRAMES<=0)
                {
                    ANIMATION_LOCK_OVER();
                }
                break;
            case STATUS.DEAD:
                FRAMES--;
                // The outcome waits for the countdown and for the player to be grounded and alive.
                // Switching to LOCKED makes it run only once. In NORMAL mode, the long-shot check
                // happens only if the boss scored no goals.
                if (FRAMES <= 0 && GameMaster.GM.PC.Grounded && GameMaster.GM.PC.PSTATUS != PlayerCharacter.STATUS.DEAD)
                {
                    STATE = STATUS.LOCKED;
                    switch(MODE)
                    {
                        case Enemy.DIFFICULTY.NORMAL:
                            if(DK<=0)
                            {
                                GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                            }
                            GameMaster.GM.LevelComplete(true);
                            break;
                        case Enemy.DIFFICULTY.HOLLOW:
                            GetComponent<HARD_MODE>().DEFEATED();
                            MotherBrain.MB.PLAY_ENEMY_SFX(37);
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                            break;
                        default:
                            break;
                    }
                    
                }
                break;

        }
    }
    /// <summary>
    /// Records the player's HP at the start of the fight in BOSS_STARTHP, then serves after 60
    /// ticks.
    /// </summary>
    public void AGRO()
    {
        GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;
        Update_Score();
        FRAMES = 60;
        STATE = STATUS.IDLE;
    }
    /// <summary>
    /// The axe leaves in ANIMATION_LOCK_OVER, 24 ticks after the throw animation starts.
    /// </summary>
    void SERVE()
    {
        ANIM.SetTrigger("THROW");
        FRAMES = 24;
        STATE = STATUS.ANIMATION_LOCK;
        NEXT_ACTION = STATUS.THROW;
    }
    /// <summary>
    /// After a catch, the boss serves again 80 ticks later, unless it is dead or a respawn or wall
    /// yank is pending. FRAMES is set to 80 even in those cases.
    /// </summary>
    public void CATCH()
    {
        ANIM.SetTrigger("CATCH");
        FRAMES = 80;
        if (STATE != STATUS.DEAD && (NEXT_ACTION!=STATUS.RESPAWNING && NEXT_ACTION!=STATUS.WALL_YANK))
            STATE = STATUS.IDLE;
    }
    /// <summary>
    /// The boss's third goal is checked before the player's. Example: with PLAYER at 2, a player
    /// goal makes 3, and 156 ticks of DEAD pass before the outcome. A goal that brings neither side
    /// to 3 locks for 36 ticks and then goes to RESPAWNING, with SLAM only after a player goal.
    /// </summary>
    public void GOAL(bool PLAYER_GOAL)
    {
        AXE.RECALL();
        if(PLAYER_GOAL)
        {
            SCORED = true;
            PLAYER++;
        }
        else
        {
            DK++;
            if(DK>=3)
            {
                print("hi there");
                ANIM.SetTrigger("YANK");
            }                
            else
            {
                ANIM.SetTrigger("LAUGH");
            }
            SCORED = false;
        }
        Update_Score();
        if(DK >= 3)
        {
            FRAMES = 60;
            STATE = STATUS.ANIMATION_LOCK;
            NEXT_ACTION = STATUS.WALL_YANK;
            return;
        }       
        else if(PLAYER>=3)
        {
            MotherBrain.MB.PLAY_ENEMY_SFX(37);
            FRAMES = 156;
            ANIM.SetTrigger("DEAD");
            STATE = STATUS.DEAD;
            return;
        }
        FRAMES = 36;
        if (SCORED)
            ANIM.SetTrigger("SLAM");
        STATE = STATUS.ANIMATION_LOCK;
        NEXT_ACTION = STATUS.RESPAWNING;
    }
    void ANIMATION_LOCK_OVER()
    {        
        switch(NEXT_ACTION)
        {
            case STATUS.THROW:
                AXE.transform.position = transform.position;
                // DICE from 66 to 99 (34 of 100) throws up-right and 33 to 65 throws down-right,
                // both passing the room's position. Anything lower throws straight right, passing
                // the player's position. The first argument grows with the player's score: 2, 3, 3
                // for angled throws and 2, 3, 4 for the straight one.
                DICE = Random.Range(0, 100);
                if(DICE>=66)
                {
                    AXE.DK_THROW(Mathf.Clamp(2 + PLAYER, 2, 3), DK_AXE.STATUS.ANGLE_THROWN, GameMaster.GM.ActiveRoom.transform.position, MotherBrain.DIRECTION.UPRIGHT);
                }
                else if(DICE >= 33)
                {
                    AXE.DK_THROW(Mathf.Clamp(2 + PLAYER, 2, 3), DK_AXE.STATUS.ANGLE_THROWN, GameMaster.GM.ActiveRoom.transform.position, MotherBrain.DIRECTION.DOWNRIGHT);
                }else
                {
                    AXE.DK_THROW(Mathf.Clamp(2 + PLAYER, 2, 4), DK_AXE.STATUS.ANGLE_THROWN, GameMaster.GM.PC.transform.position, MotherBrain.DIRECTION.RIGHT);
                }
                // UNARMED has no FixedUpdate case, so the boss waits here for CATCH or GOAL.
                STATE = STATUS.UNARMED;
                break;
            case STATUS.WALL_YANK:
                KILL_WALL.GetComponent<MOVE_TO>().GO();
                // FixedUpdate has no case for NULL, so the boss stops acting once the KILL_WALL is
                // set off.
                STATE = STATUS.NULL;
                break;
            case STATUS.RESPAWNING:
                // Only a player goal replaces the wall copy with a fresh one from the template.
                if (SCORED)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(69);
                    Destroy(CURRENT_WALL.gameObject);
                    CURRENT_WALL = Instantiate(BLOCK_WALL, BLOCK_WALL.transform.position, transform.rotation);
                    CURRENT_WALL.SetActive(true);
                    CURRENT_WALL.transform.parent = transform.parent;
                }
                FRAMES = 20;
                STATE = STATUS.IDLE;
                break;            
        }
    }
    /// <summary>
    /// Vaulting onto this boss always hurts the player by 1 before bouncing them.
    /// </summary>
    public void VaultHit()
    {
        GameMaster.GM.PC.TakeDMG(1, transform.position);
        GameMaster.GM.PC.Vault();
    }
}

/*
 * Controls collectible objects in a level: by its Type, it decides whether the object should still
 * exist when the scene loads, and what picking it up does. Awake reads the save data and game mode
 * to hide or destroy items that were already collected or are not yet unlocked, and caches the
 * Animator and Collider2D for types that use them later. Collect is the main pickup path. It
 * writes save flags, changes coins, lives or health, plays sounds and fires the "COLLECT" animator
 * trigger. Food enters an "EATEN" state that OFF_CD clears, and VITALITY and DROPPED_MAGIC are
 * pulled toward the player before DRAW_COLLECT grants their reward.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
    /// <summary>
    /// Every switch in this class branches on Type, so it must already hold its final value when
    /// Awake runs, or the load-time checks will use the wrong case.
    /// </summary>
    public PType Type;
    /// <summary>
    /// Indexes the save array for its type (TICKETS, PORTAL_FRAGMENTS, SOULS, ARTIFACTS, BOOKS or
    /// SWORDS) and must be within that array's bounds, or the access throws. Other types ignore it.
    /// </summary>
    public int ID;
    /// <summary>
    /// Assigned in Awake only by the branches that set it, or by Enable_Food. Otherwise it stays
    /// null.
    /// </summary>
    Animator Anim;

    public enum PType
    {
        COIN,
        ROSE,
        GHOSTROSE,
        ARTIFACT,
        HEALTH,
        KEY,
        CRYSTALKEY,
        LIFE,
        COOKIE,
        CUPCAKE,
        PANCAKE,
        BOOK,
        OATHBLADE,
        STAR_ESPRESSO,
        PHANTOM_FLAN,
        MAGIC_RING,
        LOST_SOUL,
        LOST_BOOK,
        PORTAL_FRAGMENT,
        VITALITY,
        NEG_COIN,
        TICKET,
        MAGIC,
        DROPPED_MAGIC
    }
    enum STATUS
    {
        NULL,
        INACTIVE,
        ACTIVE,
        CHASING,
        CONFUSED,
        COOLDOWN,
        DEAD,
        MOVING,
        RECHARGING,
    }

    /// <summary>
    /// Recorded in Awake only for KEY and CRYSTALKEY. KEY_RESET moves the object back here, and for
    /// other types it stays at (0,0).
    /// </summary>
    Vector2 ORIGIN;
    STATUS STATE;
    int CDTIME;
    /// <summary>
    /// Cached collider that the food branches of Collect disable. Those branches depend on Awake or
    /// Enable_Food having filled it.
    /// </summary>
    Collider2D COLL;
    /// <summary>
    /// Caches the same two components that the food branches of Awake cache. An object that Awake
    /// deactivated skipped that step, so this needs to run before Collect or OFF_CD if that object
    /// is later activated.
    /// </summary>
    public void Enable_Food()
    {
        Anim = GetComponent<Animator>();
        COLL = GetComponent<Collider2D>();
    }
    /// <summary>
    /// Puts a key back where Awake found it. It reparents the key to the level's transform, calls
    /// KEY.RETURN, moves it to ORIGIN and re-enables the collider that Collect disabled, so the key
    /// can be picked up again. Only crystal keys play sound 35.
    /// </summary>
    public void KEY_RESET()
    {
        if(Type == PType.CRYSTALKEY)
        {
            GameMaster.GM.LEVEL.LEVEL_SFX(35);
        }
        transform.parent = GameMaster.GM.LEVEL.transform;
        GetComponent<KEY>().RETURN();
        transform.position = ORIGIN;
        GetComponent<Collider2D>().enabled = true;
    }
    /// <summary>
    /// Runs once when the object loads. Persistent collectibles whose save entry is COLLECTED are
    /// deactivated or destroyed, so they do not reappear on reload. Types with no case here, such
    /// as ROSE, HEALTH, LIFE and GHOSTROSE, are left untouched.
    /// </summary>
    private void Awake()
    {
        switch (Type)
        {
            case PType.TICKET:
                if (GameMaster.GM.Save.Data.TICKETS[ID] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    gameObject.SetActive(false);

                }
                break;
            case PType.PORTAL_FRAGMENT:
                if (GameMaster.GM.Save.Data.PORTAL_FRAGMENTS[ID] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    gameObject.SetActive(false);

                }
                break;
            case PType.LOST_SOUL:
                if (GameMaster.GM.Save.Data.SOULS[ID] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    gameObject.SetActive(false);
                }
                else if (GameMaster.GM.Save.Data.CHOSEN_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                {
                    switch (GameMaster.GM.Save.Data.Quests[26])
                    {
                        case SaveSystem.Quest.INACTIVE:
                            gameObject.SetActive(false);
                            break;
                        case SaveSystem.Quest.STAGE1:
                            gameObject.SetActive(false);
                            break;
                        case SaveSystem.Quest.STAGE0:
                            gameObject.SetActive(false);
                            break;
                        case SaveSystem.Quest.LOCKED:
                            gameObject.SetActive(false);
                            break;
                    }
                }
                break;
            case PType.KEY:
                ORIGIN = transform.position;
                break;
            case PType.CRYSTALKEY:
                ORIGIN = transform.position;
                break;
            // A food item appears only once its COLLECTION entry is collected: cookie 3, cupcake
            // 1, pancake 5, star espresso 9, phantom flan 7. Otherwise it is deactivated without
            // caching Anim or COLL.
            case PType.COOKIE:
                if (GameMaster.GM.Save.Data.COLLECTION[3] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    Anim = GetComponent<Animator>();
                    COLL = GetComponent<Collider2D>();
                }
                else
                {
                    gameObject.SetActive(false);
                }
                break;
            case PType.CUPCAKE:
                if (GameMaster.GM.Save.Data.COLLECTION[1] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    Anim = GetComponent<Animator>();
                    COLL = GetComponent<Collider2D>();
                }
                else
                {
                    gameObject.SetActive(false);
                }
                break;
            case PType.PANCAKE:
                if (GameMaster.GM.Save.Data.COLLECTION[5] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    Anim = GetComponent<Animator>();
                    COLL = GetComponent<Collider2D>();
                }
                else
                {
                    gameObject.SetActive(false);
                }
                break;
            case PType.STAR_ESPRESSO:
                if (GameMaster.GM.Save.Data.COLLECTION[9] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    Anim = GetComponent<Animator>();
                    COLL = GetComponent<Collider2D>();
                }
                else
                {
                    gameObject.SetActive(false);
                }
                break;
            case PType.PHANTOM_FLAN:
                if (GameMaster.GM.Save.Data.COLLECTION[7] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    Anim = GetComponent<Animator>();
                    COLL = GetComponent<Collider2D>();
                }
                else
                {
                    gameObject.SetActive(false);
                }
                break;
            case PType.MAGIC_RING:
                Anim = GetComponent<Animator>();
                break;
            case PType.NEG_COIN:
                Anim = GetComponent<Animator>();
                break;
            case PType.DROPPED_MAGIC:
                Anim = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                // Fires "MAGIC" as soon as the dropped item spawns, before any pickup.
                Anim.SetTrigger("MAGIC");
                break;
            case PType.MAGIC:
                Anim = GetComponent<Animator>();
                break;
            case PType.COIN:
                // In arcade mode, a coin is deactivated when CURSES[5] is QUESTCOMPLETE. Execution
                // still continues to cache Anim and set the trigger on the now inactive object.
                if(GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
                {
                    if(GameMaster.GM.Save.ARCADE.CURSES[5] == SaveSystem.Quest.QUESTCOMPLETE)
                    {
                        gameObject.SetActive(false);
                    }
                }
                Anim = GetComponent<Animator>();
                // For any active character other than BELLE, the coin switches to its "MAGIC"
                // animation. The reward given in Collect is the same either way.
                if (GameMaster.GM.PC.ACTIVE_CHARACTER != PlayerCharacter.CHARACTER.BELLE)
                {
                    Anim.SetTrigger("MAGIC");
                }
                break;
            case PType.VITALITY:
                Anim = GetComponent<Animator>();
                break;
            case PType.ARTIFACT:
                if (GameMaster.GM.Save.Data.ARTIFACTS[ID] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    // These three types are destroyed rather than deactivated, so no later code
                    // can re-enable them in this scene.
                    Destroy(gameObject);
                }
                break;
            case PType.BOOK:
                if (GameMaster.GM.Save.Data.BOOKS[ID] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    Destroy(gameObject);
                }
                break;
            case PType.OATHBLADE:
                if (GameMaster.GM.Save.Data.SWORDS[ID] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    Destroy(gameObject);
                }
                break;
        }

    }

    /// <summary>
    /// Clears the "EATEN" bool that Collect set, for the five food types only. It does not
    /// re-enable COLL, and the BOOK and OATHBLADE cases do nothing.
    /// </summary>
    public void OFF_CD()
    {
        switch (Type)
        {
            case PType.COOKIE:
                Anim.SetBool("EATEN", false);
                break;
            case PType.CUPCAKE:
                Anim.SetBool("EATEN", false);
                break;
            case PType.PANCAKE:
                Anim.SetBool("EATEN", false);
                break;
            case PType.STAR_ESPRESSO:
                Anim.SetBool("EATEN", false);
                break;
            case PType.PHANTOM_FLAN:
                Anim.SetBool("EATEN", false);
                break;
            case PType.BOOK:
                break;
            case PType.OATHBLADE:
                break;
        }
    }
    /// <summary>
    /// Returns true only for COIN, MAGIC_RING and LIFE, and false for every other type.
    /// </summary>
    public bool ChimeCheck()
    {
        switch (Type)
        {
            case PType.COIN:
                return true;
            case PType.MAGIC_RING:
                return true;
            case PType.LIFE:
                return true;
            default:
                return false;
        }
    }
    public void CHEST_COLLECT()
    {
        switch (Type)
        {
        
        }
    }

    /// <summary>
    /// Acts only on tickets. It marks TICKETS[ID] collected and disables the collider, but leaves
    /// the object active; Awake hides it on the next load. Collect has no TICKET case, so tickets
    /// are recorded only here.
    /// </summary>
    public void GRANT()
    {
        if (Type == PType.TICKET)
        {
            
            GameMaster.GM.Save.Data.TICKETS[ID] = SaveSystem.COLLECTABLE.COLLECTED;
            GetComponent <Collider2D> ().enabled = false;

        }
    }
    /// <summary>
    /// Most branches disable the collider before anything else, so a repeated overlap cannot
    /// collect the item twice. Persistent types write their save flag at once rather than waiting
    /// for an animation. Some branches act on the PC argument, while others use GameMaster.GM.PC.
    /// </summary>
    public void Collect(PlayerCharacter PC)
    {
        switch (Type)
        {
            case PType.PORTAL_FRAGMENT:
            GameMaster.GM.Save.Data.PORTAL_FRAGMENTS[ID] = SaveSystem.COLLECTABLE.COLLECTED;
            GetComponent<Collider2D>().enabled = false;
            // A portal fragment vanishes immediately, with no sound or collect animation.
            gameObject.SetActive(false);

            break;

            case PType.LOST_SOUL:
                GameMaster.GM.PC.Play_PRIO_SFX(28);
                GameMaster.GM.Save.Data.SOULS[ID] = SaveSystem.COLLECTABLE.COLLECTED;
                GetComponent<Collider2D>().enabled = false;
                GetComponent<Animator>().SetTrigger("COLLECT");
                break;
            case PType.MAGIC_RING:

                GetComponent<Collider2D>().enabled = false;
                Anim.SetTrigger("COLLECT");
                // Overwrites whatever pocket item the player held, including SKULLED, so the ring
                // and that state cannot both be held.
                GameMaster.GM.PC.POCKET = PlayerCharacter.POCKET_ITEM.MAGIC_RING;
                break;
            case PType.OATHBLADE:
                GetComponent<Collider2D>().enabled = false;
                Anim.SetTrigger("COLLECT");
                GameMaster.GM.Save.Data.SWORDS[ID] = SaveSystem.COLLECTABLE.COLLECTED;
                break;
            case PType.BOOK:
                GetComponent<Collider2D>().enabled = false;
                Anim.SetTrigger("COLLECT");
                GameMaster.GM.Save.Data.BOOKS[ID] = SaveSystem.COLLECTABLE.COLLECTED;
                break;
            case PType.STAR_ESPRESSO:
                // Food branches disable the cached COLL rather than looking up the collider.
                // Interactable.CD is called last, after the eaten state is set.
                PC.Eat(Type);
                Anim.SetBool("EATEN", true);
                COLL.enabled = false;
                GetComponent<Interactable>().CD();
                break;
            case PType.PHANTOM_FLAN:
                PC.Eat(Type);
                Anim.SetBool("EATEN", true);
                COLL.enabled = false;
                GetComponent<Interactable>().CD();
                break;
            case PType.PANCAKE:
                PC.Eat(Type);
                Anim.SetBool("EATEN", true);
                COLL.enabled = false;
                GetComponent<Interactable>().CD();
                break;
            case PType.COOKIE:
                PC.Eat(Type);
                Anim.SetBool("EATEN", true);
                COLL.enabled = false;
                GetComponent<Interactable>().CD();
                break;
            case PType.CUPCAKE:
                PC.Eat(Type);
                Anim.SetBool("EATEN", true);
                COLL.enabled = false;
                GetComponent<Interactable>().CD();
                break;
            case PType.NEG_COIN:
                GetComponent<Collider2D>().enabled = false;
                // The integer overload of Random.Range excludes its maximum, so this plays sound
                // 16, 17 or 18.
                GameMaster.GM.LoadSFX(Random.Range(16, 19));
                // Holding SKULLED triples the loss, taking 30 coins instead of 10 from both the
                // level counter and the save.
                if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.SKULLED)
                {
                    GameMaster.GM.LEVEL.Add_Coin(-30);
                    GameMaster.GM.Save.ADDCOINS(-30);
                }
                else
                {
                    GameMaster.GM.LEVEL.Add_Coin(-10);
                    GameMaster.GM.Save.ADDCOINS(-10);
                }
                Anim.SetTrigger("COLLECT");
                break;
            case PType.MAGIC:
                GetComponent<Collider2D>().enabled = false;
                GameMaster.GM.LoadSFX(Random.Range(16, 19));
                // Adds 1 to the level's coin display but sends the save total through ADDMAGIC
                // rather than ADDCOINS.
                GameMaster.GM.LEVEL.Add_Coin(1);
                GameMaster.GM.Save.ADDMAGIC(1);
                Anim.SetTrigger("COLLECT");
                break;
            case PType.COIN:
                GetComponent<Collider2D>().enabled = false;
              
                GameMaster.GM.LoadSFX(Random.Range(16, 19));
                // Holding SKULLED triples the gain, 3 coins instead of 1, applied to both the
                // level counter and the save.
                if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.SKULLED)
                {
               
                    GameMaster.GM.LEVEL.Add_Coin(3);
                    GameMaster.GM.Save.ADDCOINS(3);
                }
                else
                {
                
                    GameMaster.GM.LEVEL.Add_Coin(1);
                    GameMaster.GM.Save.ADDCOINS(1);
                }
                Anim.SetTrigger("COLLECT");
                break;
            case PType.ROSE:
                GetComponent<ROSE>().COLLECT();
                break;
            case PType.HEALTH:
                // HP is clamped to 0..3, so a player at 3 stays at 3 but still gets the 50 points,
                // and the pickup is consumed either way.
                PC.HP = Mathf.Clamp(PC.HP + 1, 0, 3);
                GameMaster.GM.Save.ADDPOINTS(50);
                Destroy(gameObject);
                break;
            case PType.LIFE:
                GameMaster.GM.Save.ADDLIVES(1);
                GameMaster.GM.Save.ADDPOINTS(500);
                Destroy(gameObject);
                break;
            case PType.KEY:
                GameMaster.GM.LEVEL.LEVEL_SFX(52);
                GetComponent<Collider2D>().enabled = false;
                // Both key kinds pass this Pickup to the player through GetKey and differ only in
                // the sound played, 52 or 43.
                PC.GetKey(this);
                GetComponent<KEY>().COLLECT();
                break;
            case PType.CRYSTALKEY:
                GameMaster.GM.LEVEL.LEVEL_SFX(43);
                GetComponent<Collider2D>().enabled = false;
                PC.GetKey(this);
                GetComponent<KEY>().COLLECT();
                break;
            case PType.ARTIFACT:
                GameMaster.GM.Save.Data.ARTIFACTS[ID] = SaveSystem.COLLECTABLE.COLLECTED;
                Destroy(gameObject);
                break;
            case PType.VITALITY:
                GetComponent<Collider2D>().enabled = false;
            
                // Nothing is granted yet. DRAW pulls the object toward the player's transform and
                // SPAWN_BURST is switched off, and the reward comes later in DRAW_COLLECT.
                GetComponent<DRAW>().DRAW_IN(GameMaster.GM.PC.transform);
                GetComponent<SPAWN_BURST>().enabled = false;
                break;
            case PType.DROPPED_MAGIC:
                GetComponent<Collider2D>().enabled = false;
            
                GetComponent<DRAW>().DRAW_IN(GameMaster.GM.PC.transform);
                GetComponent<SPAWN_BURST>().enabled = false;
                break;
        }
    }
    /// <summary>
    /// Completes the two drawn-in types. VITALITY heals 1, and DROPPED_MAGIC adds 10 coins to the
    /// save only, without updating the level's coin counter. Other types do nothing here.
    /// </summary>
    public void DRAW_COLLECT()
    {
        switch (Type)
        {
            case PType.VITALITY:
                GameMaster.GM.LoadSFX(Random.Range(16, 19));
                GameMaster.GM.PC.HEAL(1);
                Anim.SetTrigger("COLLECT");
                break;
            case PType.DROPPED_MAGIC:
                GameMaster.GM.LoadSFX(Random.Range(16, 19));
                GameMaster.GM.Save.ADDCOINS(10);
                Anim.SetTrigger("COLLECT");
                break;
        }
    }
}

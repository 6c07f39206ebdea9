/*
 * Controls a door whose collider blocks passage until opened, opened by a hit or by a JesterBall.
 * LOCKED and CRYSTAL doors accept a held Key or consume an ARCANE_KEY pocket item, each type
 * playing its own sound index, and every opening goes through UNLOCK.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public enum LOCKTYPE
    {
        UNLOCKED,
        LOCKED,
        BOSSLOCK,
        CRYSTAL,
        SWITCH,
        ARCADE_DOOR
    }
    public LOCKTYPE LOCK;
    Animator ANIM;
    Collider2D COLL;
    void Awake()
    {
        // Components are cached before the lock check because LOCKDOWN and UNLOCK both use them;
        // BOSSLOCK doors start open, every other type starts closed.
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<Collider2D>();
        if (LOCK == LOCKTYPE.BOSSLOCK)
        {
            UNLOCK();
        }
        else
        {
            LOCKDOWN();
        }
    }

    public void HITOPEN()
    {
        // Only LOCKED and CRYSTAL react; any other lock type ignores the hit. A held Key is
        // checked first, so the arcane key is spent only when no Key is held.
        switch (LOCK)
        {
            case LOCKTYPE.LOCKED:
                if(GameMaster.GM.PC.Key != null)
                {
                    GameMaster.GM.LEVEL.LEVEL_SFX(49);
                    UNLOCK();
                }
                else if(GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.ARCANE_KEY)
                {
                    GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);
                    GameMaster.GM.LEVEL.LEVEL_SFX(49);
                    UNLOCK();
                }
                break;
            case LOCKTYPE.CRYSTAL:
                if (GameMaster.GM.PC.Key != null)
                {
                    GameMaster.GM.LEVEL.LEVEL_SFX(48);
                    UNLOCK();
                }
                else if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.ARCANE_KEY)
                {
                    GameMaster.GM.LEVEL.LEVEL_SFX(48);
                    UNLOCK();
                    GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);
                }
                break;
        }
    }

    public void OPEN(JesterBall JB)
    {
        switch (LOCK)
        {
            case LOCKTYPE.LOCKED:
                // The Key is read from the ball's Owner, but the arcane key fallback checks and
                // clears the pocket of GameMaster's player.
                if (JB.Owner.Key != null)
                {
                    GameMaster.GM.LEVEL.LEVEL_SFX(49);
                    UNLOCK();
                }
                else if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.ARCANE_KEY)
                {
                    GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);
                    GameMaster.GM.LEVEL.LEVEL_SFX(49);
                    UNLOCK();
                }
                break;
            case LOCKTYPE.CRYSTAL:
                if (JB.Owner.Key != null)
                {
                    GameMaster.GM.LEVEL.LEVEL_SFX(48);
                    UNLOCK();
                }
                else if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.ARCANE_KEY)
                {
                    UNLOCK();
                    GameMaster.GM.LEVEL.LEVEL_SFX(48);
                    GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);
                }
            break;
        }
    }

    public void LOCKDOWN()
    {
        COLL.enabled = true;
        ANIM.SetBool("OPEN", false);
    }

    /// <summary>
    /// Disabling the collider lets things pass; USE_KEY is called on the player on every unlock,
    /// including the BOSSLOCK call from Awake.
    /// </summary>
    public void UNLOCK()
    {
        COLL.enabled = false;
        GameMaster.GM.PC.USE_KEY();
        ANIM.SetBool("OPEN", true);
    }

}

/*
 * Decides what touching a hazard does to the player, switching on Type. Most types deal 1 damage
 * and differ only in side effects: a PROJ pops its Projectile, a KAMIKAZE detonates its parent,
 * and a ONE_HIT destroys itself. ENEMY_DAMAGE depends on the player's current status, DEATH kills,
 * RESETER calls the player's FAKE_OW and the level's TELEPORT_RESET, and PIT does nothing here.
 * DEATH_ONLY is a separate entry point that reacts only to DEATH hazards.
 */
using UnityEngine;

public class Hazard : MonoBehaviour
{
    public HazardType Type;

    public enum HazardType
    {
        DAMAGE,
        DEATH,
        PIT,
        PROJ,
        RESETER,
        ENEMY_DAMAGE,
        ONE_HIT,
        KAMIKAZE
    }

    public void DEATH_ONLY(PlayerCharacter PC)
    {
        // Unlike HurtPlayer's DEATH case, this also calls Hide(false) and FORCE_CD_INT before
        // Death. Other types are ignored.
        if (Type == HazardType.DEATH)
        {
            PC.Hide(false);
            PC.FORCE_CD_INT();
            PC.Death();
        }
    }

    public void HurtPlayer(PlayerCharacter PC)
    {
        switch (Type)
        {
            case HazardType.PROJ:
                // Every damaging case passes the player's own position as the second argument.
                PC.TakeDMG(1, PC.transform.position);
                // Needs a Projectile component on this same object. The KAMIKAZE case likewise
                // needs a KAMIKAZE component on the parent, and ONE_HIT removes this object after
                // the hit.
                GetComponent<Projectile>().Pop();
                break;

            case HazardType.DAMAGE:
                PC.TakeDMG(1, PC.transform.position);
                break;

            case HazardType.KAMIKAZE:
                PC.TakeDMG(1, PC.transform.position);
                transform.parent.GetComponent<KAMIKAZE>().EXPLODE();
                break;

            case HazardType.ONE_HIT:
                PC.TakeDMG(1, PC.transform.position);
                Destroy(gameObject);
                break;

            case HazardType.ENEMY_DAMAGE:
                // Empty cases mean no damage: CHARGING, THROW, TIME_LOCKED, CUTSCENE, VAULTING,
                // POWER_SLIDE, CANNON, SCYTHE_DROP, CROUCH_THROW and ROCKING. CROUCH is spared
                // only when SPEED_CHECK returns true. Any status not listed falls to default and
                // takes 1 damage.
                switch (PC.PSTATUS)
                {
                    case PlayerCharacter.STATUS.CHARGING:

                        break;
                    case PlayerCharacter.STATUS.BATHING:
                        PC.TakeDMG(1, PC.transform.position);
                        break;
                    case PlayerCharacter.STATUS.CROUCH:
                        if (!PC.SPEED_CHECK())
                        {
                            PC.TakeDMG(1, PC.transform.position);
                        }

                        break;
                    case PlayerCharacter.STATUS.SLASH:
                        PC.TakeDMG(1, PC.transform.position);
                        break;
                    case PlayerCharacter.STATUS.ANIMATION_LOCK:
                        PC.TakeDMG(1, PC.transform.position);
                        break;
                    case PlayerCharacter.STATUS.KNOCKBACK:
                        PC.TakeDMG(1, PC.transform.position);
                        break;
                    case PlayerCharacter.STATUS.THROW:

                        break;
                    case PlayerCharacter.STATUS.CROUCH_LOCKED:
                        PC.TakeDMG(1, PC.transform.position);
                        break;
                    case PlayerCharacter.STATUS.TIME_LOCKED:

                        break;
                    case PlayerCharacter.STATUS.CUTSCENE:

                        break;
                    case PlayerCharacter.STATUS.VAULTING:

                        break;
                    case PlayerCharacter.STATUS.POWER_SLIDE:

                        break;
                    case PlayerCharacter.STATUS.CANNON:

                        break;
                    case PlayerCharacter.STATUS.SCYTHE_DROP:

                        break;
                    case PlayerCharacter.STATUS.CROUCH_THROW:

                        break;
                    case PlayerCharacter.STATUS.ROCKING:

                        break;
                    default:
                        PC.TakeDMG(1, PC.transform.position);
                        break;
                }

                break;

            case HazardType.DEATH:
                PC.Death();
                break;

            case HazardType.RESETER:
                // Acts on the GameMaster's player rather than the PC argument.
                GameMaster.GM.PC.FAKE_OW();
                GameMaster.GM.LEVEL.TELEPORT_RESET();
                break;
            case HazardType.PIT:

                break;
        }
    }
}

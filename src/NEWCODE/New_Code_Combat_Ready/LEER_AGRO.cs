/*
 * Checks the player's distance every fixed step and fires a one-time trigger, chosen by LOCATION,
 * once the player comes within 120 units. Each trigger then sets LOCATION to LOCKED, so it can
 * never fire again. Awake removes the object when GameMaster already holds a MASSIVE_ENEMY.
 */
using UnityEngine;

public class LEER_AGRO : MonoBehaviour
{
    public enum LOC
    {
        RUINS, ASTRAL, FINAL, CHIME_KILL, LOCKED, RUINS_HOLLOW
    }

    public LOC LOCATION;

    public GameObject PARTNER;

    private void Awake()
    {
        if(GameMaster.GM.MASSIVE_ENEMY != null)
        {
            Destroy(gameObject);
        }
    }

    void FixedUpdate()
    {
        switch (LOCATION)
        {
            // ASTRAL, FINAL and LOCKED fall to default and do nothing here.
            default:
                break;
            // RUINS starts the guardian cutscene with the partner's ROCK_HEAD. RUINS_HOLLOW
            // instead plays tune 5 and forces aggro directly. Both then start MOVE_TO.
            case LOC.RUINS:
                if (Vector3.Distance(transform.position, GameMaster.GM.PC.transform.position) < 120)
                {
                    GameMaster.GM.GUARDIAN_CUTSCENE(true, PARTNER.GetComponent<ROCK_HEAD>());
                    LOCATION = LOC.LOCKED;
                    GetComponent<MOVE_TO>().GO();
                }
                break;
            case LOC.RUINS_HOLLOW:
                if (Vector3.Distance(transform.position, GameMaster.GM.PC.transform.position) < 120)
                {
                    GameMaster.GM.BGM.PlayTune(5);
                    PARTNER.GetComponent<ROCK_HEAD>().FORCE_AGRO();
                    LOCATION = LOC.LOCKED;
                    GetComponent<MOVE_TO>().GO();
                }
                break;
            case LOC.CHIME_KILL:
                //Chime moves in under you, disables and activates DAC
                if (Vector3.Distance(transform.position, GameMaster.GM.PC.transform.position) < 120 && GameMaster.GM.PC.Grounded)
                {
                    GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    GameMaster.GM.RIP_CHIME();
                    LOCATION = LOC.LOCKED;
                }
                break;

        }
    }


}

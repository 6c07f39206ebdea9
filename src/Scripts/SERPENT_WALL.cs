/*
 * Drives a group of Floor serpents through a timed attack. BEGIN moves the wall to the camera,
 * resets each serpent to local y -152, activates it and telegraphs for 160 ticks. All serpents
 * then rise for 400 ticks and recede, and they are deactivated once every one reports IDLE.
 * CAN_RISE reports whether a new attack may start, and RECEDE ends one early.
 */
using System.Collections.Generic;
using UnityEngine;

public class SERPENT_WALL : MonoBehaviour
{
    public enum STATE { HIDDEN, TELEGRAPHING, ENGAGING, RECEDING }
    public List<Floor> SERPENTS;
    public STATE STATUS;

    int FRAMES;

    private void Awake()
    {
        foreach(Floor S in SERPENTS)
        {
            // Serpents start below view at y -152 and inactive until BEGIN.
            S.transform.localPosition = new Vector3(S.transform.localPosition.x, -152f, 0f);
            S.gameObject.SetActive(false);
        }
    }

    public bool CAN_RISE()
    {
        if(STATUS == STATE.HIDDEN) { return true; }
        return false;
    }

    private void FixedUpdate()
    {
        switch (STATUS)
        {
            case STATE.TELEGRAPHING:
                // The wall tracks the camera only while telegraphing.
                transform.position = GameMaster.GM.MainCamera.transform.position;
                FRAMES -= 1;
                if(FRAMES <= 0) 
                {
                    FRAMES = 400;
                    STATUS = STATE.ENGAGING;
                    foreach(Floor S in SERPENTS) { S.RISE(); }
                }
                break;
            case STATE.ENGAGING:
                FRAMES -= 1;
                if (FRAMES <= 0)
                {
                    STATUS = STATE.RECEDING;
                    foreach (Floor S in SERPENTS) { S.RECEDE(); }
                }
                break;
            case STATE.RECEDING:
                // SERPENT_CHECK is true for an empty list, so with no serpents the wall hides at
                // once.
                if (SERPENT_CHECK(Floor.STATE.IDLE))
                {
                    STATUS = STATE.HIDDEN;
                    foreach (Floor S in SERPENTS) { S.gameObject.SetActive(false); }
                }
                break;
        }
    }

    bool SERPENT_CHECK(Floor.STATE TRUE)
    {
        foreach(Floor S in SERPENTS) { if(S.STATUS != TRUE) { return false; } }
        return true;
    }

    public void BEGIN()
    {
        transform.position = GameMaster.GM.MainCamera.transform.position;
        print("STARTED");
        FRAMES = 160;
        STATUS = STATE.TELEGRAPHING;
        foreach (Floor S in SERPENTS) 
        {
            // The reset runs before TELE so a reused serpent starts from the same depth each
            // attack.
            S.transform.localPosition = new Vector3(S.transform.localPosition.x, -152f, 0f);
            S.gameObject.SetActive(true);
            S.TELE();
        }
    }

    public void RECEDE()
    {
        // Skips any remaining ENGAGING countdown and does not check the current state.
        STATUS = STATE.RECEDING;
        foreach (Floor S in SERPENTS) { S.RECEDE(); }
    }
}

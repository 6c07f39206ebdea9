/*
 * Runs a frame-counted state machine in FixedUpdate. It shows the PROJECTILES entries one every
 * STAGGER ticks and enables all their colliders once the last is shown. After FIRE_DELAY ticks it
 * fires each entry in list order at the same stagger, then waits FIRE_DELAY*2 ticks and destroys
 * itself. ID is the shared index that both spawning and firing walk.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
//spawns and fires projectiles.
public class PROJECTILE_RING : MonoBehaviour
{

    public enum STATUS { LOCKED, SPAWNING, DELAY, FIRING, DIE }
    private int ID;
    public STATUS STATE;
    public List<GameObject> PROJECTILES = new List<GameObject>();
    public List<GameObject> FIRED_PROJECTILES = new List<GameObject>();
    public int STAGGER = 30;
    private int FRAMES;
    public int FIRE_DELAY = 60*2;

    void Awake()
    {
        if (GameMaster.GM.ActiveRoom != null)
        {  GameMaster.GM.ActiveRoom.ADD_TO_OBS(this.gameObject);  }
        else { Destroy(this.gameObject); }

        ID = 0;
        // The first projectile appears only after STAGGER ticks, not on the first tick.
        FRAMES = STAGGER;
        STATE = STATUS.SPAWNING;
        // Starts 8 units below the player.
        transform.position = (GameMaster.GM.PC).transform.position - Vector3.up * 8f;
    }


    void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.LOCKED:
                break;
            case STATUS.SPAWNING:
                FRAMES--;
                if(FRAMES<=0)
                {
                    FRAMES = STAGGER;
                    SPAWN_NEXT();
                }
                break;
            case STATUS.DELAY:
                FRAMES--;
                if(FRAMES<=0)
                {
                    // Spawning left ID at PROJECTILES.Count, so it is reset to walk the list again
                    // from index 0.
                    ID = 0;
                    FRAMES = STAGGER;
                    STATE = STATUS.FIRING;
                    // The first shot happens on the same tick the delay ends.
                    FIRE_NEXT();
                }
                break;
            case STATUS.FIRING:
                FRAMES--;
                if(FRAMES<=0)
                {
                    FRAMES = STAGGER;
                    FIRE_NEXT();
                }
                break;
            case STATUS.DIE:
                FRAMES--;
                if(FRAMES<=0)
                { Destroy(this.gameObject); }
                break;
        }
    }

    private void SPAWN_NEXT()
    {
        PROJECTILES[ID].gameObject.SetActive(true);
        ID++;
        if(ID>=PROJECTILES.Count)
        {
            // With defaults, 60*2 = 120 ticks pass before the first shot.
            FRAMES = FIRE_DELAY;
            STATE = STATUS.DELAY;

            foreach (GameObject P in PROJECTILES)
            {
                P.GetComponent<Collider2D>().enabled = true;
            }
        }
    }

    private void FIRE_NEXT()
    {
        // A null entry is skipped but still uses one stagger slot.
        if(PROJECTILES[ID] != null)
        {
            PROJECTILES[ID].GetComponent<Projectile>().AIMED_FIRE();
        }
        ID++;
        if( ID >= PROJECTILES.Count)
        {
            // Default is 240 ticks before the ring removes itself.
            FRAMES = FIRE_DELAY*2;
            STATE = STATUS.DIE;
        }
    }


}

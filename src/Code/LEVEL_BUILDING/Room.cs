/*
 * A level room that holds a template of its contents and swaps itself in as the active room.
 * ActivateRoom does nothing if the room is already active; otherwise it unloads the previous room,
 * sets the backgrounds and the camera, and spawns a fresh active copy of the template. UnloadRoom
 * destroys that copy and the room's enemies and turns the collider back on, so the collider is off
 * while the room is active.
 */
using UnityEngine;
using System.Collections.Generic;

public class Room : MonoBehaviour
{
    public enum RoomType
    {
        XROOM,
        YROOM,
        OVERWORLD,
        BOSSROOM,
        FULLROOM,
        PASSIVE
    }
    public RoomType Type;
    public GameObject Obs;
    public GameObject ACTIVE_Obs;
    private Collider2D COLL;

    public List<Enemy> POPULATION;

    public bool BG_CHANGE;
    public bool OATHBIND_CHANGE;

    public int SCROLL_SPEED;
    public List<Sprite> BG_SPRITES;
    public List<Sprite> OATH_BG_SPRITES;
    public List<Sprite> SCROLL_SPRITES;
    public PARALAX.AUTO_SCROLL_LAYERS AUTO_SCROLL;
    public bool RESET_POINT; //SHOULD THIS ROOM CHANGE THE RESPAWN POINT WHEN PASSED THROUGH

    public Vector3 R_POINT;

    private void Awake()
    {
        COLL = GetComponent<Collider2D>();
        // The template is kept inactive so that only its copies appear, and a room without one
        // gets an empty-room prefab, so ActivateRoom still has something to copy.
        if (Obs)
        {
            Obs.SetActive(false);
        }
        else
        {
            Obs = Instantiate(Resources.Load<GameObject>("LEVELOBJECTS/EMPTY_ROOM"), transform.position, transform.rotation);
            Obs.SetActive(false);
        }
    }

    public void ADD_TO_OBS(GameObject GO)
    {
        // Objects parented here are destroyed along with the active copy on unload; when there is
        // no active copy the object is left where it is.
        if (ACTIVE_Obs != null) GO.transform.parent = ACTIVE_Obs.transform;
    }

    public void UnloadRoom()
    {
        COLL.enabled = true;
        if(ACTIVE_Obs!=null)
        Destroy(ACTIVE_Obs);
        foreach(Enemy E in POPULATION)
        {
            Destroy(E.gameObject);
        }
    }

    public void OATH_LOAD()
    {
        GameMaster.GM.MainCamera.BG_PARALAX.LOAD_SPRITES(OATH_BG_SPRITES[0], OATH_BG_SPRITES[1], OATH_BG_SPRITES[2], OATH_BG_SPRITES[3]);
    }

    public void ActivateRoom()
    {
        if(GameMaster.GM.ActiveRoom!=this)
        {
            if(RESET_POINT)
            {
                GameMaster.GM.LEVEL.RESET_POINT = R_POINT;
            }
            // The collider is disabled while the room is active, and UnloadRoom turns it back on.
            COLL.enabled = false;
            GameMaster.GM.PC.Ball.ROOM_CHECK();
            if(GameMaster.GM.ActiveRoom!=null)
            {
                GameMaster.GM.ActiveRoom.UnloadRoom();
            }
            GameMaster.GM.ActiveRoom = this;
            // This needs four BG_SPRITES; when quest 41 is non-zero and OATHBIND_CHANGE is set,
            // the four OATH_BG_SPRITES replace them right after. The moving auto-scroll modes also
            // need three SCROLL_SPRITES.
            if (BG_CHANGE)
            {
                GameMaster.GM.MainCamera.BG_PARALAX.LOAD_SPRITES(BG_SPRITES[0], BG_SPRITES[1], BG_SPRITES[2], BG_SPRITES[3]);
                if((int)GameMaster.GM.Save.Data.Quests[41] != 0
                    && OATHBIND_CHANGE)
                {
                    GameMaster.GM.MainCamera.BG_PARALAX.LOAD_SPRITES(OATH_BG_SPRITES[0], OATH_BG_SPRITES[1], OATH_BG_SPRITES[2], OATH_BG_SPRITES[3]);
                }
                switch (AUTO_SCROLL)
                {
                    case PARALAX.AUTO_SCROLL_LAYERS.MOVING_X:
                        GameMaster.GM.MainCamera.BG_PARALAX.LOAD_AUTO(SCROLL_SPRITES[0], SCROLL_SPRITES[1], SCROLL_SPRITES[2], AUTO_SCROLL, SCROLL_SPEED);
                        break;
                    case PARALAX.AUTO_SCROLL_LAYERS.MOVING_Y:
                        GameMaster.GM.MainCamera.BG_PARALAX.LOAD_AUTO(SCROLL_SPRITES[0], SCROLL_SPRITES[1], SCROLL_SPRITES[2], AUTO_SCROLL, SCROLL_SPEED);
                        break;
                }
            }
            GameMaster.GM.MainCamera.RoomSwap(gameObject, Type);
            if (Obs != null)
            {
                // A new copy is made on each activation, so content changed during an earlier
                // visit is restored.
                ACTIVE_Obs = Instantiate(Obs, transform.position, transform.rotation);
                ACTIVE_Obs.SetActive(true);
            }
        }
    }
}

/*
 * Sets up and runs the world map from save data. Awake caches the tooltip's child renderers by
 * index and shows or hides gates, hollow entrances, the asteroid and the fog wall by quest and
 * level state. It then enters the hollow or overworld layer as GameMaster's HOLLOW flag says. In
 * the overworld, each fixed step re-sorts popup sprites against the player's height and closes the
 * tooltip once the player walks away. ShowToolTip fills the tooltip for a level ID, GO_HOLLOW and
 * GO_OVER swap node and collision sets, and START_CROSSFADE keeps one crossfade loaded at a time.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldMapControl : MonoBehaviour
{
    //TEXTURES REFERENCE
    //0 = COMPLETE BORDER
    //1 = LOCKED LEVELS
    //2 = OPEN LEVELS
    public List<Sprite> MapSprites;

    //ToolTip
    GameObject ToolTip;
    /// <summary>
    /// Guards ShowToolTip so a tooltip already shown is not refilled, and tells FixedUpdate when to
    /// check distance.
    /// </summary>
    ToolTipSetting TTS;
    /// <summary>
    /// The tooltip's child order is fixed and Awake relies on it: 0 border, 1 to 3 roses, 4
    /// longshot, 5 speed, 6 target medal.
    /// </summary>
    SpriteRenderer IC;//BORDER STATE
    SpriteRenderer R1;
    SpriteRenderer R2;
    SpriteRenderer R3;
    SpriteRenderer L_MEDAL;
    SpriteRenderer S_MEDAL;
    SpriteRenderer T_MEDAL;
    /// <summary>
    /// The level marker the shown tooltip belongs to; FixedUpdate measures the player's distance to
    /// it.
    /// </summary>
    Transform ActiveLevel;

    /// <summary>
    /// The second child of this object; Awake moves it to an x set by progress.
    /// </summary>
    Transform FOGWALL;

    //SPECIAL GATES
    public Animator OATHBIND;
    public GameObject ASTRAL_GATE;
    public GameObject LOREBRIGHT_TOWER;
    public GameObject ASTEROID;

    //HOLLOW World OPS
    public MAP_CROSSFADE CROSSFADER;
    public GameObject HOLLOW_NODES;
    public GameObject OVERWORLD_NODES;
    public GameObject HOLLOW_COL;
    public GameObject OVERWORLD_COL;

    public GameObject CIRCUS_HOLLOW;
    public GameObject RUINS_HOLLOW;
    public GameObject SWAMP_HOLLOW;

    //foreground rose cover
    public BUILDING MAPCOVER;

    /// <summary>
    /// Sprites re-layered every overworld step by their height against the player's.
    /// </summary>
    public List<SpriteRenderer> POPUPS;

    public List<Sprite> OPEN_NORMAL;
    public List<Sprite> LOCKED_NORMAL;
    public List<Sprite> OPEN_BOOK;
    public List<Sprite> LOCKED_BOOK;

    public GameObject DAWN_GATE;


    void Awake()
    {

        // The tooltip is child 0 of this object and starts hidden; its children are read by index
        // below.
        ToolTip = this.transform.GetChild(0).gameObject;
        IC = ToolTip.transform.GetChild(0).GetComponent<SpriteRenderer>();//BORDER STATE
        R1 = ToolTip.transform.GetChild(1).GetComponent<SpriteRenderer>();
        R2 = ToolTip.transform.GetChild(2).GetComponent<SpriteRenderer>();
        R3 = ToolTip.transform.GetChild(3).GetComponent<SpriteRenderer>();


        L_MEDAL = ToolTip.transform.GetChild(4).GetComponent<SpriteRenderer>();
        S_MEDAL = ToolTip.transform.GetChild(5).GetComponent<SpriteRenderer>();
        T_MEDAL = ToolTip.transform.GetChild(6).GetComponent<SpriteRenderer>();

        ToolTip.SetActive(false);

        FOGWALL = this.transform.GetChild(1);

        // The demo hides all three hollow entrances. Otherwise each shows once its quest in
        // NON_NPC_QUESTS slots 0 to 2 is complete.
        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
        {
            CIRCUS_HOLLOW.SetActive(false);
            RUINS_HOLLOW.SetActive(false);
            SWAMP_HOLLOW.SetActive(false);
        }
        else
        {
            if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[0] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                CIRCUS_HOLLOW.SetActive(true);
            }
            else
            {
                CIRCUS_HOLLOW.SetActive(false);
            }

            if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[1] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                RUINS_HOLLOW.SetActive(true);
            }
            else
            {
                RUINS_HOLLOW.SetActive(false);
            }
            if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[2] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                SWAMP_HOLLOW.SetActive(true);
            }
            else
            {
                SWAMP_HOLLOW.SetActive(false);
            }
        }
        
        // The dawn gate swaps between its two children: child 0 for INACTIVE and STAGE0, child 1
        // from STAGE1 on. Other values leave both as placed in the scene.
        switch (GameMaster.GM.Save.Data.NON_NPC_QUESTS[4])
        {
            case SaveSystem.Quest.INACTIVE:
                DAWN_GATE.transform.GetChild(0).gameObject.SetActive(true);
                DAWN_GATE.transform.GetChild(1).gameObject.SetActive(false);
                break;
            case SaveSystem.Quest.STAGE0:
                DAWN_GATE.transform.GetChild(0).gameObject.SetActive(true);
                DAWN_GATE.transform.GetChild(1).gameObject.SetActive(false);
                break;
            case SaveSystem.Quest.STAGE1:
                DAWN_GATE.transform.GetChild(0).gameObject.SetActive(false);
                DAWN_GATE.transform.GetChild(1).gameObject.SetActive(true);
                break;
            case SaveSystem.Quest.STAGE2:
                DAWN_GATE.transform.GetChild(0).gameObject.SetActive(false);
                DAWN_GATE.transform.GetChild(1).gameObject.SetActive(true);
                break;
            case SaveSystem.Quest.QUESTCOMPLETE:
                DAWN_GATE.transform.GetChild(0).gameObject.SetActive(false);
                DAWN_GATE.transform.GetChild(1).gameObject.SetActive(true);
                break;
            default:
                break;
        }

        // The astral gate appears once level 19 is complete. Its child 0 is turned on only after
        // quest 42 has left INACTIVE and LOCKED, and it is never turned off here.
        if (GameMaster.GM.Save.Data.LEVELS[19].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
        {
            ASTRAL_GATE.SetActive(true);
            if(GameMaster.GM.Save.Data.Quests[42] != SaveSystem.Quest.INACTIVE && GameMaster.GM.Save.Data.Quests[42] != SaveSystem.Quest.LOCKED)
            {
                ASTRAL_GATE.transform.GetChild(0).gameObject.SetActive(true);
            }
            
        }
        else
        {
            ASTRAL_GATE.SetActive(false);
        }

        // From STAGE4 of quest 42 on, the asteroid shows and its parent's child 1 is hidden. Any
        // other value hides the asteroid and leaves that sibling alone.
        switch (GameMaster.GM.Save.Data.Quests[42])
        {
            case SaveSystem.Quest.STAGE4:
                ASTEROID.SetActive(true);
                ASTEROID.transform.parent.GetChild(1).gameObject.SetActive(false);
                break;
            case SaveSystem.Quest.STAGE5:
                ASTEROID.SetActive(true);
                ASTEROID.transform.parent.GetChild(1).gameObject.SetActive(false);
                break;
            case SaveSystem.Quest.QUESTCOMPLETE:
                ASTEROID.SetActive(true);
                ASTEROID.transform.parent.GetChild(1).gameObject.SetActive(false);
                break;
            default:
                ASTEROID.SetActive(false);
                break;
        }


        // Any state of quest 41 other than INACTIVE, LOCKED included, plays the revived animation.
        if(GameMaster.GM.Save.Data.Quests[41] != SaveSystem.Quest.INACTIVE)
        {
            OATHBIND.SetTrigger("REVIVED");
        }

        //Narrative Sillyness
        if (GameMaster.GM.Save.Data.LEVELS[22].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE && GameMaster.GM.Save.Data.LEVELS[24].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.COMPLETE)
        {
            // With level 22 done but level 24 not, the player's DOWN animation plays on load.
            DEPRESSED_BELLE();
        }



        // The fog wall stops at the first of levels 4, 9 and 14 that is still LOCKED or
        // INCOMPLETE; any other state, UNLOCKED included, passes to the next check. For example,
        // level 4 COMPLETE and level 9 INCOMPLETE puts it at x 224, and all three passed gives
        // 792. The demo always uses -56.
        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
        {
            FOGWALL.position = new Vector3(-56, 112, 0);
        }
        else
        {
            switch (GameMaster.GM.Save.Data.LEVELS[4].COMPLETIONSTATE)
            {
                case SaveSystem.LEVEL.STATE.LOCKED:
                    FOGWALL.position = new Vector3(-56, 112, 0);
                    break;
                case SaveSystem.LEVEL.STATE.INCOMPLETE:
                    FOGWALL.position = new Vector3(-56, 112, 0);
                    break;

                default:
                    switch (GameMaster.GM.Save.Data.LEVELS[9].COMPLETIONSTATE)
                    {
                        case SaveSystem.LEVEL.STATE.LOCKED:
                            FOGWALL.position = new Vector3(224, 112, 0);
                            break;
                        case SaveSystem.LEVEL.STATE.INCOMPLETE:
                            FOGWALL.position = new Vector3(224, 112, 0);
                            break;

                        default:
                            switch (GameMaster.GM.Save.Data.LEVELS[14].COMPLETIONSTATE)
                            {
                                case SaveSystem.LEVEL.STATE.LOCKED:
                                    FOGWALL.position = new Vector3(472, 112, 0);
                                    break;
                                case SaveSystem.LEVEL.STATE.INCOMPLETE:
                                    FOGWALL.position = new Vector3(472, 112, 0);
                                    break;

                                default:
                                    FOGWALL.position = new Vector3(792, 112, 0);
                                    break;
                            }
                            break;
                    }
                    break;
            }
        }


        // Only the hollow path calls MAPCOVER.WORLD_LOAD; both paths also hide the tooltip.
        if (GameMaster.GM.HOLLOW == true)
        {
            MAPCOVER.WORLD_LOAD(BUILDING.Player_State.HOLLOW);
            GO_HOLLOW();
        }
        else
        {
            GO_OVER();
        }

    }

    private void FixedUpdate()
    {
        //LAYER DISPLACEMENT
        if(GameMaster.GM.GAMESTATE == GameMaster.STATE.OVERWORLD)
        {
            foreach(SpriteRenderer POPS in POPUPS)
            {
                // A popup goes to FG once its y is more than 16 below the player's. For example,
                // with player y 100, popup y 80 gives 72 < 76, so FG; popup y 90 gives 82, so BG.
                if(POPS.transform.position.y - 8 < GameMaster.GM.PC.transform.position.y - 24)
                {
                    POPS.sortingLayerName = "FG";
                }
                else
                {
                    POPS.sortingLayerName = "BG";
                }
            }


            switch (TTS)
            {
                case ToolTipSetting.ACTIVE:
                    // Distance is measured from 20 units below the player's pivot; beyond 24 units
                    // from the level marker the tooltip closes.
                    if (Vector2.Distance(GameMaster.GM.PC.transform.position - Vector3.up * 20, ActiveLevel.position) > 24)
                    {
                        HideTooltip();
                    }
                    break;
            }
        }
    }

    public void GO_HOLLOW()
    {
        // Sets the shared HOLLOW flag that Awake reads to pick the layer on the next map load.
        GameMaster.GM.HOLLOW = true;
        HOLLOW_NODES.SetActive(true);
        OVERWORLD_NODES.SetActive(false);
        HOLLOW_COL.SetActive(true);
        OVERWORLD_COL.SetActive(false);
        HideTooltip();
        // Completed hollow entrances only have their renderer switched off, so the objects and
        // their other components stay active; GO_OVER turns the renderers back on.
        if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[0] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            CIRCUS_HOLLOW.GetComponent<SpriteRenderer>().enabled = false;
        }
        if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[1] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            RUINS_HOLLOW.GetComponent<SpriteRenderer>().enabled = false;
        }
        if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[2] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            SWAMP_HOLLOW.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    public void GO_OVER()
    {
        GameMaster.GM.HOLLOW = false;
        HOLLOW_NODES.SetActive(false);
        OVERWORLD_NODES.SetActive(true);
        HOLLOW_COL.SetActive(false);
        OVERWORLD_COL.SetActive(true);
        HideTooltip();
        if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[0] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            CIRCUS_HOLLOW.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[1] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            RUINS_HOLLOW.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[2] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            SWAMP_HOLLOW.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    public void START_CROSSFADE(MAP_CROSSFADE CROSS)
    {
        // Passing the current crossfade does nothing. A new one unloads the old one, if any,
        // before loading.
        if(CROSSFADER != CROSS)
        {
            if (CROSSFADER != null)
            {
                CROSSFADER.UNLOAD();
            }

            CROSS.LOAD();
            CROSSFADER = CROSS;
        }




    }


    void DEPRESSED_BELLE()
    {
        GameMaster.GM.PC.AnimTrigger("DOWN");
    }

    void HideTooltip()
    {
        TTS = ToolTipSetting.INACTIVE;
        ToolTip.SetActive(false);
    }
    
    public void ShowToolTip(Transform L, int ID)
    {
        // Ignored outside the overworld or while a tooltip is already shown, so the player must
        // move away from the current marker first.
        if (GameMaster.GM.GAMESTATE == GameMaster.STATE.OVERWORLD && TTS == ToolTipSetting.INACTIVE)
        {
            TTS = ToolTipSetting.ACTIVE;

            ActiveLevel = L;

            // Markers more than 24 above the room's origin get the tooltip 24 below them; others
            // get it 32 above.
            if (L.position.y-24 > GameMaster.GM.ActiveRoom.transform.position.y)
            {
                ToolTip.transform.position = ActiveLevel.position - Vector3.up * 24;
            }
            else
            {
                ToolTip.transform.position = ActiveLevel.position + Vector3.up * 32;
            }

               
            
            ToolTip.SetActive(true);

            // The border comes from MapSprites as the reference above lists: complete 0, locked 1,
            // unlocked or incomplete 2.
            switch (GameMaster.GM.Save.Data.LEVELS[ID].COMPLETIONSTATE)
            {
                case SaveSystem.LEVEL.STATE.COMPLETE:
                    IC.sprite = MapSprites[0];
                    break;
                case SaveSystem.LEVEL.STATE.UNLOCKED:
                    IC.sprite = MapSprites[2];
                    break;
                case SaveSystem.LEVEL.STATE.INCOMPLETE:
                    IC.sprite = MapSprites[2];
                    break;

                case SaveSystem.LEVEL.STATE.LOCKED:
                    IC.sprite = MapSprites[1];
                    break;


            }


            // Each rose and medal shows only when COLLECTED and hides on the enum's default value.
            // Any other value leaves the renderer as the previous tooltip set it.
            switch(GameMaster.GM.Save.Data.LEVELS[ID].FIRSTROSE)
            { 
                case SaveSystem.COLLECTABLE.COLLECTED:
                    R1.enabled = true;
                    break;
                
                case default(SaveSystem.COLLECTABLE):
                    R1.enabled = false;
                    break;
            }

            switch (GameMaster.GM.Save.Data.LEVELS[ID].SECONDROSE)
            {
                case SaveSystem.COLLECTABLE.COLLECTED:
                    R2.enabled = true;
                    break;

                case default(SaveSystem.COLLECTABLE):
                    R2.enabled = false;
                    break;
            }
            switch (GameMaster.GM.Save.Data.LEVELS[ID].THIRDROSE)
            {
                case SaveSystem.COLLECTABLE.COLLECTED:
                    R3.enabled = true;
                    break;

                case default(SaveSystem.COLLECTABLE):
                    R3.enabled = false;
                    break;
            }

            switch (GameMaster.GM.Save.Data.LEVELS[ID].TARGET_MEDAL)
            {
                case SaveSystem.COLLECTABLE.COLLECTED:
                    T_MEDAL.enabled = true;
                    break;

                case default(SaveSystem.COLLECTABLE):
                    T_MEDAL.enabled = false;
                    break;
            }
            switch (GameMaster.GM.Save.Data.LEVELS[ID].SPEED_MEDAL)
            {
                case SaveSystem.COLLECTABLE.COLLECTED:
                    S_MEDAL.enabled = true;
                    break;

                case default(SaveSystem.COLLECTABLE):
                    S_MEDAL.enabled = false;
                    break;
            }
            switch (GameMaster.GM.Save.Data.LEVELS[ID].LONGSHOT_MEDAL)
            {
                case SaveSystem.COLLECTABLE.COLLECTED:
                    L_MEDAL.enabled = true;
                    break;

                case default(SaveSystem.COLLECTABLE):
                    L_MEDAL.enabled = false;
                    break;
            }

        }




    }

    public void GenericTooltip(Sprite ICON)
    {
        // Replaces the border icon and hides the roses; visibility, TTS and the medal renderers
        // are left as they are.
        IC.sprite = ICON;
        R1.enabled = false;
        R2.enabled = false;
        R3.enabled = false;
    }

    /// <summary>
    /// INACTIVE is 0, so a fresh TTS starts with the tooltip treated as hidden.
    /// </summary>
    enum ToolTipSetting
        {
            INACTIVE = 0,
            ACTIVE = 1
        }

}

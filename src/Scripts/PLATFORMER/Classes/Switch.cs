/*
 * A switch that moves ACTIVE between two cube sets on each Flip call, plays a sound and drives its
 * animator. A FLIPPER also calls TOGGLE once on every cube in both lists per flip. A DOOR only
 * changes ACTIVE and its animation. FORCE_ALL_OFF turns every listed cube off without touching
 * ACTIVE.
 */
using System.Collections.Generic;
using UnityEngine;

public class Switch : MonoBehaviour
{
    public enum SWITCHTYPE
    {
        FLIPPER, DOOR
    }
    public enum ANIM_TYPE
    {
        WALL, BUTTON
    }
    public ANIM_TYPE AT;
    private enum CURRENT
    {
        SETA, SETB
    }
    CURRENT ACTIVE;
    public SWITCHTYPE TYPE;

    public List<FLIP_CUBE> SetA;
    public List<FLIP_CUBE> SetB;
    Animator ANIM;
    void Awake()
    {
        ANIM = GetComponent<Animator>();
        // Only a FLIPPER starts on SETB; a DOOR keeps the enum default, SETA.
        if (TYPE == SWITCHTYPE.FLIPPER)
        {
            ACTIVE = CURRENT.SETB;
        }
    }
    public void FORCE_ALL_OFF()
    {
        foreach (FLIP_CUBE ONCUBE in SetB)
        {
            ONCUBE.FORCE_OFF();
        }
        foreach (FLIP_CUBE OFFCUBE in SetA)
        {
            OFFCUBE.FORCE_OFF();
        }
    }
    /// <summary>
    /// The sound plays first, for either type.
    /// </summary>
    public void Flip()
    {
        GameMaster.GM.LoadSFX(56);
        switch (ACTIVE)
        {
            case CURRENT.SETA:
                switch (TYPE)
                {
                    case SWITCHTYPE.FLIPPER:
                        ACTIVE = CURRENT.SETB;
                        // Both lists are toggled, so a cube placed in both lists is toggled twice
                        // per flip.
                        foreach (FLIP_CUBE ONCUBE in SetA)
                        {
                            ONCUBE.TOGGLE();
                        }
                        foreach (FLIP_CUBE OFFCUBE in SetB)
                        {
                            OFFCUBE.TOGGLE();
                        }
                        break;
                    case SWITCHTYPE.DOOR:
                        ACTIVE = CURRENT.SETB;
                        break;
                }
                break;
            case CURRENT.SETB:
                switch(TYPE)
                {
                    case SWITCHTYPE.FLIPPER:
                        ACTIVE = CURRENT.SETA;
                    foreach(FLIP_CUBE OFFCUBE in SetB)
                    {
                        OFFCUBE.TOGGLE();
                    }
                    foreach(FLIP_CUBE ONCUBE in SetA)
                    {
                        ONCUBE.TOGGLE();
                    }
                    break;
                    case SWITCHTYPE.DOOR:
                        ACTIVE = CURRENT.SETA;
                    break;
                }
                break;
        }
        // A WALL mirrors ACTIVE through the ON bool, true for SETB; a BUTTON fires HIT on every
        // flip.
        switch(AT)
        {
            case ANIM_TYPE.WALL:
                switch(ACTIVE)
                {
                    case CURRENT.SETA:
                        ANIM.SetBool("ON", false);
                    break;
                    case CURRENT.SETB:
                        ANIM.SetBool("ON", true);
                    break;
                }
            break;
            case ANIM_TYPE.BUTTON:
                ANIM.SetTrigger("HIT");
            break;
        }
    }
}

/*
 * Switches a building between its outside and inside views, or a map between overworld and hollow.
 * It does this by toggling interior objects, fading the Front sprite and notifying either the
 * level or the parent WorldMapControl. DOOR and OVERWORLD_DOOR flip LOCATION and choose a fade
 * direction. FixedUpdate then steps the fade each tick until the sprite's alpha passes 0 or 1.
 */
using UnityEngine;

public class BUILDING : MonoBehaviour
{
    public enum Player_State
    {
        OUTSIDE,
        INSIDE,
        HOLLOW,
        OVERWORLD
    }

    private enum SpriteState
    {
        IDLE,
        HIDDEN,
        FADING_IN,
        FADING_OUT
    }

    /// <summary>
    /// Fade in progress. IDLE and HIDDEN do nothing in FixedUpdate.
    /// </summary>
    private SpriteState SR;

    /// <summary>
    /// Set in the inspector to the starting side. Awake acts only on OUTSIDE and INSIDE.
    /// </summary>
    public Player_State LOCATION;

    public GameObject INTERIOR_OBJECTS;

    public SpriteRenderer Front;

    private float SPD = 2f;
    /// <summary>
    /// Running alpha. A fade continues from its current value, so reversing mid-fade doesn't jump.
    /// </summary>
    private float ALPHA = 1f;

    
    
    private void Awake() 
    { 
        switch (LOCATION)
        {
            case Player_State.OUTSIDE:
                INTERIOR_OBJECTS.SetActive(false);
                break;
            case Player_State.INSIDE:
                INTERIOR_OBJECTS.SetActive(true);
                break;
        }
    }

    private void FixedUpdate()
    {
        switch (SR)
        {
            case SpriteState.FADING_IN:
                if(Front.color.a < 1f)
                {
                    // Each step adds 2 × 0.033 = 0.066, so fading from 1 takes 16 steps and leaves
                    // ALPHA slightly below 0. The following step sees this and returns to IDLE.
                    ALPHA += SPD * 0.033f;
                    Front.color = new Color(255f, 255f, 255f, ALPHA);
                }
                else
                {
                    SR = SpriteState.IDLE;
                }
                break;
            case SpriteState.FADING_OUT:
                if(Front.color.a > 0f)
                {
                    ALPHA -= SPD * 0.033f;
                    Front.color = new Color(255f, 255f, 255f, ALPHA);
                }
                else
                {
                    SR = SpriteState.IDLE;
                }
                break;
        }
    }

    public void DOOR()
    {
        
        // The INSIDE/OUTSIDE pair toggles the interior and tells the level. The OVERWORLD/HOLLOW
        // pair tells the parent WorldMapControl. Going in, or to the hollow, fades Front out;
        // coming back fades it in.
        switch (LOCATION)
        {
            case Player_State.INSIDE:
                LOCATION = Player_State.OUTSIDE;
                SR = SpriteState.FADING_IN;
                INTERIOR_OBJECTS.SetActive(false);
                GameMaster.GM.LEVEL.GO_OUTSIDE();
                break;
            case Player_State.OUTSIDE:
                LOCATION = Player_State.INSIDE;
                SR = SpriteState.FADING_OUT;
                INTERIOR_OBJECTS.SetActive(true);
                GameMaster.GM.LEVEL.GO_INSIDE();
                break;
            case Player_State.OVERWORLD:
                LOCATION = Player_State.HOLLOW;
                SR = SpriteState.FADING_OUT;
                transform.parent.GetComponent<WorldMapControl>().GO_HOLLOW();
                break;
            case Player_State.HOLLOW:
                LOCATION = Player_State.OVERWORLD;
                SR = SpriteState.FADING_IN;
                transform.parent.GetComponent<WorldMapControl>().GO_OVER();
                break;
        }
        

    }

    /// <summary>
    /// Restores the overworld or hollow side after a load. It starts the matching fade but doesn't
    /// call WorldMapControl, and ignores any other value.
    /// </summary>
    public void WORLD_LOAD(Player_State OV)
    {
        switch (OV)
        {
            case Player_State.HOLLOW:
                LOCATION = Player_State.HOLLOW;
                SR = SpriteState.FADING_OUT;
                break;
            case Player_State.OVERWORLD:
                LOCATION = Player_State.OVERWORLD;
                SR = SpriteState.FADING_IN;
                break;
        }
    }

    /// <summary>
    /// Handles only DOOR's overworld cases, so INSIDE and OUTSIDE buildings are left unchanged.
    /// </summary>
    public void OVERWORLD_DOOR()
    {
        switch (LOCATION)
        {
            
            case Player_State.OVERWORLD:
                LOCATION = Player_State.HOLLOW;
                SR = BUILDING.SpriteState.FADING_OUT;
                transform.parent.GetComponent<WorldMapControl>().GO_HOLLOW();
                break;
            case Player_State.HOLLOW:
                LOCATION = Player_State.OVERWORLD;
                SR = BUILDING.SpriteState.FADING_IN;
                transform.parent.GetComponent<WorldMapControl>().GO_OVER();
                break;
        }
    }
}

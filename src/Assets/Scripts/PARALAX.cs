/*
 * Drives three parallax layers (front, mid, rear) and a second set of three auto-scrolling layers
 * under the camera. APPLY_MOVEMENT takes a move amount, and the chosen MOVEMENT mode turns it into
 * per-layer offsets, with each layer moving by a smaller fraction. APPLY then writes those offsets
 * to the layer transforms through MotherBrain.MB.PixelLock. FixedUpdate advances the auto layers
 * on its own at SCROLL_SPEED. Wrapping offsets reset to 0 at 256 on x or 144 on y. LOAD_SPRITES
 * and LOAD_AUTO fill the renderer lists, and CLEAR_BG empties them.
 */
using System.Collections.Generic;
using UnityEngine;

public class PARALAX : MonoBehaviour
{
    public enum MOVEMENT_TYPE {NULL,REACTIVEY_FULLX,REACTIVEX_FULLY,FULLXY,LOCKEDX};
    public enum AUTO_SCROLL_LAYERS { INACTIVE, MOVING_X, MOVING_Y};
    public AUTO_SCROLL_LAYERS AUTO_SCROLL;
    public MOVEMENT_TYPE MOVEMENT;
    public Transform BGFRONT_T, BGMID_T, BGREAR_T;
    public Transform BGFRONT_AUTO, BGMID_AUTO, BGREAR_AUTO;
    /// <summary>
    /// These are the accumulated offsets of the three manual layers, written to BGFRONT_T, BGMID_T
    /// and BGREAR_T by APPLY.
    /// </summary>
    float FRONT_XMOVED, FRONT_YMOVED, MID_XMOVED, MID_YMOVED, REAR_XMOVED, REAR_YMOVED;
    public List<SpriteRenderer> FRONT, MID, REAR;
    public SpriteRenderer STATIC;
    public List<SpriteRenderer> FRONT_AUTO, MID_AUTO, REAR_AUTO;
    public float SCROLL_SPEED;
    /// <summary>
    /// These are the accumulated offsets of the auto layers. RESET_POSITIONS and CLEAR_BG leave
    /// them unchanged.
    /// </summary>
    float FRONT_XMOVED_AUTO, FRONT_YMOVED_AUTO, MID_XMOVED_AUTO, MID_YMOVED_AUTO, REAR_XMOVED_AUTO, REAR_YMOVED_AUTO;

    /// <summary>
    /// CLEAR_BG runs first, so every renderer list and STATIC must already be assigned here or its
    /// loops throw. The component then registers itself as the camera's BG_PARALAX.
    /// </summary>
    private void Awake() {
        CLEAR_BG();
        GameMaster.GM.MainCamera.BG_PARALAX = this;
        transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// true selects LOCKEDX and false selects REACTIVEY_FULLX. The other modes can only be set
    /// directly on MOVEMENT.
    /// </summary>
    public void LOCK_Y(bool TRUE)
    {
        if (TRUE) { MOVEMENT = MOVEMENT_TYPE.LOCKEDX;
        }
        else
        { MOVEMENT = MOVEMENT_TYPE.REACTIVEY_FULLX; }
    }

    public void LOAD_AREA()
    {
        GameMaster.GM.MainCamera.BG_PARALAX = this;
        // Parenting to the camera and zeroing the local position makes the layer offsets relative
        // to the camera.
        transform.parent = GameMaster.GM.MainCamera.transform;
        transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Does the same work as RESET_POSITIONS: the three manual layers and their six offsets all go
    /// back to zero.
    /// </summary>
    public void START()
    {
        BGFRONT_T.localPosition = Vector3.zero;
        BGMID_T.localPosition = Vector3.zero;
        BGREAR_T.localPosition = Vector3.zero;
        FRONT_XMOVED = 0;
        FRONT_YMOVED = 0;
        MID_XMOVED = 0;
        MID_YMOVED = 0;
        REAR_XMOVED = 0;
        REAR_YMOVED = 0;
    }
    public void RESET_POSITIONS()
    {
        BGFRONT_T.localPosition = Vector3.zero;
        BGMID_T.localPosition = Vector3.zero;
        BGREAR_T.localPosition = Vector3.zero;
        FRONT_XMOVED = 0;
        FRONT_YMOVED = 0;
        MID_XMOVED = 0;
        MID_YMOVED = 0;
        REAR_XMOVED = 0;
        REAR_YMOVED = 0;
    }
    /// <summary>
    /// NULL, and any value not listed, leaves every layer unchanged.
    /// </summary>
    public void APPLY_MOVEMENT(Vector3 AMT)
    {
        switch (MOVEMENT)
        {
            default:
                break;
            case MOVEMENT_TYPE.LOCKEDX:
                FULLX(AMT.x);
                // In LOCKEDX, after FULLX has placed the layers, each one is set again from its
                // current world x and the active room's world y. This replaces the y offset that
                // APPLY wrote.
                BGFRONT_T.localPosition = MotherBrain.MB.PixelLock(new Vector2(BGFRONT_T.position.x, GameMaster.GM.ActiveRoom.transform.position.y));
                BGMID_T.localPosition = MotherBrain.MB.PixelLock(new Vector2(BGMID_T.position.x, GameMaster.GM.ActiveRoom.transform.position.y));
                BGREAR_T.localPosition = MotherBrain.MB.PixelLock(new Vector2(BGREAR_T.position.x, GameMaster.GM.ActiveRoom.transform.position.y));
                break;
            case MOVEMENT_TYPE.FULLXY:
                FULLX(AMT.x);
                FULLY(AMT.y);
                break;
            case MOVEMENT_TYPE.REACTIVEY_FULLX:
                FULLX(AMT.x);
                REACTIVEY(AMT.y);
                break;
            case MOVEMENT_TYPE.REACTIVEX_FULLY:
                REACTIVEX(AMT.x);
                FULLY(AMT.y);
                break;
        }
    }
    private void REACTIVEY(float AMT)
    {
        // Only downward shifts are kept, and each layer has its own floor. For example, AMT -16
        // moves front by -2, mid by -1 and rear by about -0.33; further downward moves stop at -8,
        // -6 and -4.
        FRONT_YMOVED = Mathf.Clamp(FRONT_YMOVED + (AMT / 8), -8, 0);
        MID_YMOVED = Mathf.Clamp(MID_YMOVED + (AMT / 16), -6, 0);
        REAR_YMOVED = Mathf.Clamp(REAR_YMOVED + (AMT / 48), -4, 0);
        APPLY();
    }
    private void REACTIVEX(float AMT)
    {
        // Each layer follows 1/2, 1/4 and 1/8 of AMT, and all are capped at ±12, so AMT 8 adds 4,
        // 2 and 1.
        FRONT_XMOVED = Mathf.Clamp(FRONT_XMOVED + (AMT / 2), -12, 12);
        MID_XMOVED = Mathf.Clamp(MID_XMOVED + (AMT / 4), -12, 12);
        REAR_XMOVED = Mathf.Clamp(REAR_XMOVED + (AMT / 8), -12, 12);
        APPLY();
    }
    private void FULLX(float AMT)
    {
        // Front and mid are unbounded here and wrap below. Rear is clamped to ±256 instead and
        // never wraps.
        FRONT_XMOVED += (AMT / 4);
        MID_XMOVED += (AMT / 8);
        REAR_XMOVED = Mathf.Clamp(REAR_XMOVED + (AMT / 24), -256, 256);
        APPLY();
        // APPLY runs before the wrap, so on the wrapping call the layer is first written at the
        // large offset and then snapped to x 0 with its y kept. With AMT 8 per call, the front
        // offset gains 2 each time and wraps after 128 calls.
        if (Mathf.Abs(FRONT_XMOVED) >= 256)
        {
            FRONT_XMOVED = 0;
            BGFRONT_T.localPosition = MotherBrain.MB.PixelLock(new Vector2(0, BGFRONT_T.localPosition.y));
        }
        if (Mathf.Abs(MID_XMOVED) >= 256)
        {
            MID_XMOVED = 0;
            BGMID_T.localPosition = MotherBrain.MB.PixelLock(new Vector2(0, BGMID_T.localPosition.y));
        }
    }
    private void FULLY(float AMT)
    {
        // The layers move by 1/2, 1/4 and 1/8 of AMT, and each one wraps back to 0 once its offset
        // reaches 144 in either direction.
        FRONT_YMOVED += (AMT / 2);
        MID_YMOVED += (AMT / 4);
        REAR_YMOVED += (AMT/8);
        APPLY();
        if (Mathf.Abs(FRONT_YMOVED) >= 144)
        {
            FRONT_YMOVED = 0;
            BGFRONT_T.localPosition = MotherBrain.MB.PixelLock(new Vector2(BGFRONT_T.localPosition.x, 0));
        }
        if (Mathf.Abs(MID_YMOVED) >= 144)
        {
            MID_YMOVED = 0;
            BGMID_T.localPosition = MotherBrain.MB.PixelLock(new Vector2(BGMID_T.localPosition.x,0));
        }
        if (Mathf.Abs(REAR_YMOVED) >= 144)
        {
            REAR_YMOVED = 0;
            BGREAR_T.localPosition = MotherBrain.MB.PixelLock(new Vector2(BGREAR_T.localPosition.x, 0));
        }
    }
    void FixedUpdate()
    {
        // Runs every physics tick, independent of APPLY_MOVEMENT. APPLY also rewrites the auto
        // layers from these same offsets.
        switch (AUTO_SCROLL)
        {
            case AUTO_SCROLL_LAYERS.INACTIVE:
                break;
            case AUTO_SCROLL_LAYERS.MOVING_X:
                FRONT_XMOVED_AUTO += SCROLL_SPEED / 4;
                MID_XMOVED_AUTO += SCROLL_SPEED / 8;
                REAR_XMOVED_AUTO += SCROLL_SPEED / 24;
                // Positions here are pure x, so each auto layer's y is set to 0 every tick.
                BGFRONT_AUTO.localPosition = MotherBrain.MB.PixelLock(Vector3.right * FRONT_XMOVED_AUTO);
                BGMID_AUTO.localPosition = MotherBrain.MB.PixelLock(Vector3.right *MID_XMOVED_AUTO);
                BGREAR_AUTO.localPosition = MotherBrain.MB.PixelLock(Vector3.right * REAR_XMOVED_AUTO);
                // The check uses the absolute value, so negative speeds wrap too. With
                // SCROLL_SPEED 8, the front offset gains 2 per tick and is snapped to x 0 after
                // 128 ticks.
                if (Mathf.Abs(FRONT_XMOVED_AUTO) >= 256)
                {
                    FRONT_XMOVED_AUTO = 0;
                    BGFRONT_AUTO.localPosition = MotherBrain.MB.PixelLock(new Vector2(0, BGFRONT_AUTO.localPosition.y));
                }
                if (Mathf.Abs(MID_XMOVED_AUTO) >= 256)
                {
                    MID_XMOVED_AUTO = 0;
                    BGMID_AUTO.localPosition = MotherBrain.MB.PixelLock(new Vector2(0, BGMID_AUTO.localPosition.y));
                }
                if (Mathf.Abs(REAR_XMOVED_AUTO) >= 256)
                {
                    REAR_XMOVED_AUTO = 0;
                    BGREAR_AUTO.localPosition = MotherBrain.MB.PixelLock(new Vector2(0, BGREAR_AUTO.localPosition.y));
                }
                break;
            case AUTO_SCROLL_LAYERS.MOVING_Y:
                FRONT_YMOVED_AUTO += (SCROLL_SPEED / 2);
                // Mid and rear are recomputed from front each tick rather than accumulated, so
                // they return to 0 on the same tick that front wraps.
                MID_YMOVED_AUTO = FRONT_YMOVED_AUTO/4;
                REAR_YMOVED_AUTO = FRONT_YMOVED_AUTO/8;
                BGFRONT_AUTO.localPosition = MotherBrain.MB.PixelLock(Vector3.up * FRONT_YMOVED_AUTO);
                BGMID_AUTO.localPosition = MotherBrain.MB.PixelLock(Vector3.up * MID_YMOVED_AUTO);
                BGREAR_AUTO.localPosition = MotherBrain.MB.PixelLock(Vector3.up * REAR_YMOVED_AUTO);
                if (Mathf.Abs(FRONT_YMOVED_AUTO) >= 144)
                {
                    FRONT_YMOVED_AUTO = 0;
                    BGFRONT_AUTO.localPosition = MotherBrain.MB.PixelLock(new Vector2(BGFRONT_AUTO.localPosition.x, 0));
                }
                if (Mathf.Abs(MID_YMOVED_AUTO) >= 144)
                {
                    MID_YMOVED_AUTO = 0;
                    BGMID_AUTO.localPosition = MotherBrain.MB.PixelLock(new Vector2(BGMID_AUTO.localPosition.x, 0));
                }
                if (Mathf.Abs(REAR_YMOVED_AUTO) >= 144)
                {
                    REAR_YMOVED_AUTO = 0;
                    BGREAR_AUTO.localPosition = MotherBrain.MB.PixelLock(new Vector2(BGREAR_AUTO.localPosition.x, 0));
                }
                break;
        }
    }
    private void APPLY()
    {
        // Each transform is set from its x and y offsets together, so a move on one axis also
        // rewrites the other axis from its stored offset.
        BGFRONT_T.localPosition = MotherBrain.MB.PixelLock(Vector3.right * FRONT_XMOVED + Vector3.up * FRONT_YMOVED);
        BGMID_T.localPosition = MotherBrain.MB.PixelLock(Vector3.right * MID_XMOVED + Vector3.up * MID_YMOVED);
        BGREAR_T.localPosition = MotherBrain.MB.PixelLock(Vector3.right * REAR_XMOVED + Vector3.up * REAR_YMOVED);
        // Auto layers are rewritten only while a scroll mode is set. Otherwise they keep their
        // last position.
        if (AUTO_SCROLL != AUTO_SCROLL_LAYERS.INACTIVE)
        {
            BGFRONT_AUTO.localPosition = MotherBrain.MB.PixelLock(Vector3.right * FRONT_XMOVED_AUTO + Vector3.up * FRONT_YMOVED_AUTO);
            BGMID_AUTO.localPosition = MotherBrain.MB.PixelLock(Vector3.right * MID_XMOVED_AUTO + Vector3.up * MID_YMOVED_AUTO);
            BGREAR_AUTO.localPosition = MotherBrain.MB.PixelLock(Vector3.right * REAR_XMOVED_AUTO + Vector3.up * REAR_YMOVED_AUTO);
        }
    }
    public void CLEAR_BG()
    {
        foreach(SpriteRenderer IMAGE in FRONT)
        {
            IMAGE.sprite = null;
        }
        foreach (SpriteRenderer IMAGE in MID) {
            IMAGE.sprite = null;
        }
        foreach (SpriteRenderer IMAGE in REAR)
        {
            IMAGE.sprite = null;
        }
        foreach (SpriteRenderer IMAGE in FRONT_AUTO) {
            IMAGE.sprite = null;
        }
        foreach (SpriteRenderer IMAGE in MID_AUTO) {
            IMAGE.sprite = null;
        }
        foreach (SpriteRenderer IMAGE in REAR_AUTO) {
            IMAGE.sprite = null;
        }
        // Scrolling is turned off and the manual layers are reset. The auto offsets are not
        // zeroed, so a later LOAD_AUTO resumes from them.
        AUTO_SCROLL = AUTO_SCROLL_LAYERS.INACTIVE;
        STATIC.sprite = null;
        RESET_POSITIONS();
    }
    public void LOAD_AUTO(Sprite F, Sprite M, Sprite R, AUTO_SCROLL_LAYERS AS, int SPEED)
    {
        // The int speed becomes the per-tick amount that FixedUpdate divides across the layers.
        // The offsets are not reset, and every renderer in a list gets the same sprite.
        SCROLL_SPEED = SPEED;
        AUTO_SCROLL = AS;
        foreach (SpriteRenderer IMAGE in FRONT_AUTO) {
            IMAGE.sprite = F;
        }
        foreach (SpriteRenderer IMAGE in MID_AUTO) {
            IMAGE.sprite = M;
        }
        foreach (SpriteRenderer IMAGE in REAR_AUTO) {
            IMAGE.sprite = R;
        }
    }
    public void LOAD_SPRITES(Sprite F, Sprite M, Sprite R, Sprite S)
    {
        // Every renderer in each list receives the same sprite, and nothing is repositioned.
        foreach (SpriteRenderer IMAGE in FRONT) {
            IMAGE.sprite = F;
        }
        foreach (SpriteRenderer IMAGE in MID) {
            IMAGE.sprite = M;
        }
        foreach (SpriteRenderer IMAGE in REAR) {
            IMAGE.sprite = R;
        }
        STATIC.sprite = S;
    }
}

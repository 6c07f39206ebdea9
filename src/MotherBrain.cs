/*
 * A scene-wide singleton that holds the layer masks and the shared physics queries used by enemies
 * and objects. It covers movement and cliff checks, grounding, line-of-sight checks toward the
 * player, hit detection, grid rounding and three sound channels. The Ray and Struck fields are
 * scratch storage that every query overwrites, so a result is only good until the next call. Other
 * scripts reach it through MB, so its Awake must run first. During arcade play it also counts
 * fixed frames and periodically spawns the SMITE prefab at the player.
 */
using System.Collections.Generic;
using UnityEngine;

public class MotherBrain : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later instance destroys its own GameObject.
    /// </summary>
    public static MotherBrain MB; // Singleton instance of MotherBrain
    public LayerMask GROUND, CIELING, HITABLES, AIGROUND, PLAYERTRIGGERS, AIFLY, WALL, VISION, AIWALL, CAMERA_BOUNDS, PLAYER_WALL, FIREBALL_HITS, GHOST_GROUND;
    RaycastHit2D[] Struck;
    RaycastHit2D Ray;
    Vector2 DL_MOV, UL_MOV, DR_MOV, UR_MOV;
    AudioSource SFX, SFX1, SFX0;
    DIRECTION FACING;
    public GameObject E_CROSS, SMITE;
    /// <summary>
    /// Scratch list that BAT_MOVEMENT clears and refills with the free diagonals on each idle call.
    /// </summary>
    List<DIRECTION> DIRS = new List<DIRECTION>();
    /// <summary>
    /// Filled in Awake with all eight movement directions, but never NULL.
    /// </summary>
    List<DIRECTION> RANDOM_DIRS = new List<DIRECTION>();
    /// <summary>
    /// Fixed-step countdown until the next SMITE spawn; 240 is both the start value and the reset
    /// value.
    /// </summary>
    int SMITE_FRAMES = 240;
    void Awake()
    {
        if (MB == null)
        {
            MB = this;
            SFX = GetComponent<AudioSource>();
            // Children 0 and 1 must each carry an AudioSource, or the channel 0 and channel 1
            // calls fail.
            SFX0 = transform.GetChild(0).GetComponent<AudioSource>();
            SFX1 = transform.GetChild(1).GetComponent<AudioSource>();
            RANDOM_DIRS.Add(DIRECTION.UP);
            RANDOM_DIRS.Add(DIRECTION.DOWN);
            RANDOM_DIRS.Add(DIRECTION.RIGHT);
            RANDOM_DIRS.Add(DIRECTION.LEFT);
            RANDOM_DIRS.Add(DIRECTION.UPRIGHT);
            RANDOM_DIRS.Add(DIRECTION.UPLEFT);
            RANDOM_DIRS.Add(DIRECTION.DOWNLEFT);
            RANDOM_DIRS.Add(DIRECTION.DOWNRIGHT);
            // These Resources loads overwrite whatever was assigned to E_CROSS and SMITE in the
            // inspector.
            E_CROSS = Resources.Load<GameObject>("ENEMIES/CROSS_POP");
            SMITE = Resources.Load<GameObject>("BOSSES/MALICE_SPIKE");
        }
        else
            Destroy(this.gameObject);
    }
    public void SMITE_RESET()
    {
        SMITE_FRAMES = 240;
    }

    private void FixedUpdate()
    {
        if (GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME && GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE &&
            GameMaster.GM.Save.ARCADE.CURSES[3] == SaveSystem.Quest.QUESTCOMPLETE && GameMaster.GM.LEVEL.REGION != LEVELCONTROL.LEVEL_DATA.PASSIVE && GameMaster.GM.PC.Grounded)
        {
            // The timer falls by the rounded TimeMulti. At 1 it lasts 240 ticks, at 2 it lasts
            // 120, and at 0.4 it rounds to 0, so the timer stands still.
            SMITE_FRAMES -= Mathf.RoundToInt(GameMaster.GM.TimeMulti);
            if (SMITE_FRAMES <= 0)
            {
                // The spike appears where the player stands, using this object's rotation, and
                // then the timer starts over.
                Instantiate(SMITE, GameMaster.GM.PC.transform.position, transform.rotation);
                SMITE_FRAMES = 240;
            }
        }
    }

    /// <summary>
    /// Casts up to 200 units down onto AIGROUND and stands T half of HEIGHT above the hit point.
    /// Integer division applies, so HEIGHT 15 gives 7. With no ground in range, T's object is
    /// destroyed.
    /// </summary>
    public void PLANT_OBJECT(Transform T, int HEIGHT)
    {
        Ray = Physics2D.Raycast(T.position, -Vector2.up, 200f, AIGROUND);
        if (Ray.collider != null)
        {
            T.position = (Ray.point + Vector2.up * (HEIGHT / 2));
        }
        else
            Destroy(T.gameObject);
    }
    /// <summary>
    /// Each channel holds one clip, so a new call cuts off whatever that channel was playing. Three
    /// channels allow three sounds at once.
    /// </summary>
    public void PLAY_ENEMY_SFX(int ID)
    {
        SFX.clip = GameMaster.GM.PullSFX(ID);
        SFX.Play();
    }
    public void PLAY_CHANNEL0_SFX(int ID)
    {
        SFX0.clip = GameMaster.GM.PullSFX(ID);
        SFX0.Play();
    }
    public void PLAY_CHANNEL1_SFX(int ID)
    {
        SFX1.clip = GameMaster.GM.PullSFX(ID);
        SFX1.Play();
    }
    
    public DIRECTION PULL_RANDOM_DIR()
    {
        // The integer Random.Range excludes its upper bound, so each of the eight directions is
        // equally likely.
        return RANDOM_DIRS[Random.Range(0, RANDOM_DIRS.Count)];
    }

    #region Movements
    public Vector3 PixelLock(Vector3 V)
    {
        return new Vector3(Mathf.RoundToInt(V.x), Mathf.RoundToInt(V.y), Mathf.RoundToInt(V.z));
    }
    
    public Vector3 GridLock(Vector3 V)
    {
        // Float division, then rounding to the nearest multiple of 16, with z dropped. For
        // example, x 23 gives 1.4375, which rounds to 1, so 16; x 25 gives 1.5625, which rounds to
        // 2, so 32.
        return new Vector3(Mathf.RoundToInt(V.x /16) * 16, Mathf.RoundToInt(V.y / 16) * 16, 0);
    }
    
    public int INT_TO_8GRID(int INC)
    {
        // INC / 8 is integer division, so it truncates toward zero before rounding. 15 gives 1, so
        // 8; -15 gives -8.
        return Mathf.RoundToInt(INC / 8) * 8;
    }
    
    public int INT_TO_GRID(int INC)
    {
        // Same truncation on a 16 grid: 31 gives 1, so 16.
        return Mathf.RoundToInt(INC / 16) * 16;
    }
    
    public Vector3 VectorTo8Grid(Vector3 Vec)
    {
        // Unlike INT_TO_8GRID this divides as float, so it rounds to nearest. 13 gives 1.625,
        // which rounds to 2, so 16.
        return new Vector3(Mathf.RoundToInt(Vec.x / 8) * 8, Mathf.RoundToInt(Vec.y / 8) * 8, 0);
    }
    
    /// <summary>
    /// Returns true when AIGROUND lies below the point WIDTH units ahead, within 24+Height (40 for
    /// Height 16). False means a drop-off. Any direction other than LEFT or RIGHT also returns
    /// false.
    /// </summary>
    public bool CliffCheck(Vector3 Pos, DIRECTION DIR, int Height, int WIDTH)
    {
        switch (DIR)
        {
            case DIRECTION.LEFT:
                Ray = Physics2D.Raycast(Pos - Vector3.right * WIDTH, -Vector2.up, (24 + Height), AIGROUND);
                if (Ray.collider != null)
                    return true;
                else
                    return false;
            case DIRECTION.RIGHT:
                Ray = Physics2D.Raycast(Pos + Vector3.right * WIDTH, -Vector2.up, (24 + Height), AIGROUND);
                if (Ray.collider != null)
                    return true;
                else
                    return false;
            default:
                return false;
        }
    }
    /// <summary>
    /// When AGRO is set, the result is an offset, not a position. The gap to the player is clamped
    /// to [-1,1] per axis and scaled by 16, so a player 100 right and 3 below gives (16,-16,0).
    /// When idle, the result is a position one diagonal 16-unit step away.
    /// </summary>
    public Vector3 BAT_MOVEMENT(bool AGRO, Vector3 POS)
    {
        if (AGRO) //IF AGROED
        {
            //MOVE TOWARDS PLAYER.
            POS = GameMaster.GM.PC.transform.position - POS;
            POS = new Vector3(Mathf.Clamp(POS.x, -1, 1), Mathf.Clamp(POS.y, -1, 1), 0);
            return POS * 16;
        }
        else //IF AN IDLE STROLL
        {
            DIRS.Clear();
            // A zero-distance BoxCastAll acts as an overlap test. A 12x12 box is centred on each
            // diagonal neighbour cell, and a cell counts as free when no CIELING collider touches
            // it.
            Struck = Physics2D.BoxCastAll(new Vector2(POS.x + 16, POS.y + 16), new Vector2(12, 12), 0, Vector2.zero, 0, MB.CIELING);
            if (Struck.Length == 0)
                DIRS.Add(DIRECTION.UPRIGHT);
            Struck = Physics2D.BoxCastAll(new Vector2(POS.x - 16, POS.y - 16), new Vector2(12, 12), 0, Vector2.zero, 0, MB.CIELING);
            if (Struck.Length == 0)
                DIRS.Add(DIRECTION.DOWNLEFT);
            Struck = Physics2D.BoxCastAll(new Vector2(POS.x - 16, POS.y + 16), new Vector2(12, 12), 0, Vector2.zero, 0, MB.CIELING);
            if (Struck.Length == 0)
                DIRS.Add(DIRECTION.UPLEFT);
            Struck = Physics2D.BoxCastAll(new Vector2(POS.x + 16, POS.y - 16), new Vector2(12, 12), 0, Vector2.zero, 0, MB.CIELING);
            if (Struck.Length == 0)
                DIRS.Add(DIRECTION.DOWNRIGHT);
            if (DIRS.Count > 0)
            {
                FACING = DIRS[Random.Range(0, DIRS.Count)];
                switch (FACING)
                {
                    case DIRECTION.UPLEFT:
                        return POS + new Vector3(-16, 16, 0);
                    case DIRECTION.UPRIGHT:
                        return POS + new Vector3(16, 16, 0);
                    case DIRECTION.DOWNLEFT:
                        return POS + new Vector3(-16, -16, 0);
                    default:
                        return POS + new Vector3(16, -16, 0);
                }
            }
            else
                return BAT_MOVEMENT(true, POS);
        }
    }
    /// <summary>
    /// Casts up to 1200 units along one axis against AIWALL. On a hit it returns the hit point
    /// pulled back OFFSET toward POS: RIGHT from x 100 with a wall at 260 and OFFSET 8 gives x 252.
    /// With no hit it returns the point 1200 units out. The cross-axis coordinate comes from POS,
    /// and z is 0.
    /// </summary>
    public Vector3 RAY_TARGET(Vector3 POS, DIRECTION DIR, int OFFSET)
    {
        //GRID BASED AIWALLS END AT THE CENTER. SO OFFSETING WONT BE AN ISSUE. IN THEORY.
        switch (DIR)
        {
            case DIRECTION.LEFT:
                Ray = Physics2D.Raycast(POS, -Vector2.right, 1200, AIWALL);
                break;
            case DIRECTION.RIGHT:
                Ray = Physics2D.Raycast(POS, Vector2.right, 1200, AIWALL);
                break;
            case DIRECTION.UP:
                Ray = Physics2D.Raycast(POS, Vector2.up, 1200, AIWALL);
                break;
            case DIRECTION.DOWN:
                Ray = Physics2D.Raycast(POS, -Vector2.up, 1200, AIWALL);
                break;
        }
        if (Ray.collider != null)
        {
            switch (DIR)
            {
                case DIRECTION.LEFT:
                    return new Vector3(Ray.point.x + OFFSET, POS.y, 0);
                case DIRECTION.RIGHT:
                    return new Vector3(Ray.point.x - OFFSET, POS.y, 0);
                case DIRECTION.UP:
                    return new Vector3(POS.x, Ray.point.y - OFFSET, 0);
                case DIRECTION.DOWN:
                    return new Vector3(POS.x, Ray.point.y + OFFSET, 0);
                default:
                    return POS;
            }
        }
        else
        {
            switch (DIR)
            {
                case DIRECTION.LEFT:
                    return new Vector3(POS.x - 1200, POS.y, 0);
                case DIRECTION.RIGHT:
                    return new Vector3(POS.x + 1200, POS.y, 0);
                case DIRECTION.UP:
                    return new Vector3(POS.x, POS.y + 1200, 0);
                case DIRECTION.DOWN:
                    return new Vector3(POS.x, POS.y - 1200, 0);
                default:
                    return POS;
            }
        }
    }
    
    /// <summary>
    /// Returns true when no AIWALL lies within DIST in the given direction.
    /// </summary>
    public bool OFFSET_RAYCHECK(Vector3 POS, DIRECTION DIR, int OFFSET, int DIST)
    {
        switch (DIR)
        {
            case DIRECTION.LEFT:
                Ray = Physics2D.Raycast(POS, -Vector2.right, DIST, AIWALL);
                break;
            case DIRECTION.RIGHT:
                Ray = Physics2D.Raycast(POS, Vector2.right, DIST, AIWALL);
                break;
            case DIRECTION.UP:
                Ray = Physics2D.Raycast(POS, Vector2.up, DIST, AIWALL);
                break;
            case DIRECTION.DOWN:
                Ray = Physics2D.Raycast(POS, -Vector2.up, DIST, AIWALL);
                break;
        }
        if (Ray.collider != null)
            return false;
        else
            return true;
    }
    
    /// <summary>
    /// LEFT and RIGHT test AIWALL, while vertical and diagonal moves test AIGROUND. True means the
    /// path is open for DIST units, and NULL always returns false.
    /// </summary>
    public bool MoveCheck(Vector3 Pos, DIRECTION DIR, bool Flying = false, int DIST = 16)
    {
        switch (DIR)
        {
            case DIRECTION.LEFT:
                Ray = Physics2D.Raycast(Pos, -Vector2.right, DIST, AIWALL);
                if (Ray.collider != null)
                    return false;
                else
                    return true;
            case DIRECTION.RIGHT:
                Ray = Physics2D.Raycast(Pos, Vector2.right, DIST, AIWALL);
                if (Ray.collider != null)
                    return false;
                else
                    return true;
            case DIRECTION.UP:
                Ray = Physics2D.Raycast(Pos, Vector2.up, DIST, AIGROUND);
                if (Ray.collider != null)
                    return false;
                else
                    return true;
            case DIRECTION.DOWN:
                Ray = Physics2D.Raycast(Pos, -Vector2.up, DIST, AIGROUND);
                if (Ray.collider != null)
                    return false;
                else
                    return true;
            case DIRECTION.UPLEFT:
                Ray = Physics2D.Raycast(Pos, new Vector2(-1, 1), DIST, AIGROUND);
                if (Ray.collider != null)
                    return false;
                else
                    return true;
            case DIRECTION.UPRIGHT:
                Ray = Physics2D.Raycast(Pos, new Vector2(1, 1), DIST, AIGROUND);
                if (Ray.collider != null)
                    return false;
                else
                    return true;
            case DIRECTION.DOWNRIGHT:
                Ray = Physics2D.Raycast(Pos, new Vector2(1, -1), DIST, AIGROUND);
                if (Ray.collider != null)
                    return false;
                else
                    return true;
            case DIRECTION.DOWNLEFT:
                Ray = Physics2D.Raycast(Pos, new Vector2(-1, -1), DIST, AIGROUND);
                if (Ray.collider != null)
                    return false;
                else
                    return true;
            default:
                return false;
        }
    }
    /// <summary>
    /// Overlaps a 32x8 box on PLAYERTRIGGERS and calls Death on every ENEMY-tagged collider. Each
    /// of those must carry an Enemy component.
    /// </summary>
    public void FALL_CrushCheck(Vector3 Pos)
    {
        Struck = Physics2D.BoxCastAll(Pos, new Vector2(32, 8), 0, Vector2.zero, 0, MB.PLAYERTRIGGERS);
        if (Struck.Length != 0)
            foreach (RaycastHit2D H in Struck)
                if (H.collider.CompareTag("ENEMY"))
                    H.collider.GetComponent<Enemy>().Death();
    }
    /// <summary>
    /// True when any AIWALL collider overlaps a 12x12 box centred on T.
    /// </summary>
    public bool POP_CHECK(Transform T)
    {
        Struck = Physics2D.BoxCastAll(T.position, new Vector2(12, 12), 0, Vector2.zero, 0, MB.AIWALL);
        if (Struck.Length != 0)
            return true;
        else
            return false;
    }
    /// <summary>
    /// Every ENEMY-tagged collider in the 24x24 box, other than the barrel itself, takes
    /// BARREL_HIT. FLOAT runs once for each Water collider found.
    /// </summary>
    public void BARREL_CHECK(BARREL B)
    {
        Struck = Physics2D.BoxCastAll(B.transform.position, new Vector2(24, 24), 0, Vector2.zero, 0, MB.PLAYERTRIGGERS);
        if (Struck.Length != 0)
            foreach (RaycastHit2D H in Struck)
                if (H.collider.CompareTag("ENEMY") && H.collider.gameObject != B.gameObject)
                    H.collider.gameObject.GetComponent<Enemy>().BARREL_HIT(B);
                else if (H.collider.CompareTag("Water"))
                    B.FLOAT();
    }

    /// <summary>
    /// Casts up to 2000 units down on GROUND. The object is parented to a MOVINGFLOOR so it rides
    /// along, or otherwise to the active room's ACTIVE_Obs. It is then placed a full Height above
    /// the hit, where PLANT_OBJECT uses half. With no hit, nothing changes.
    /// </summary>
    public void FORCE_GROUND(int Height, Transform ORIGIN)
    {
        Ray = Physics2D.Raycast(ORIGIN.position, Vector2.down, 2000, GROUND);
        if (Ray.collider != null)
        {
            if (Ray.collider.CompareTag("MOVINGFLOOR"))
                ORIGIN.parent = Ray.collider.transform;
            else
                ORIGIN.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
            ORIGIN.position = (Ray.point + Vector2.up * Height);
        }
    }

    /// <summary>
    /// Each INT, ENEMY or SPECIALFLOOR hit inside the 32x16 box gets its FIREHIT, and Pop runs once
    /// per such hit. Colliders with other tags are ignored.
    /// </summary>
    public void Player_Proj_Check(PLAYER_PROJECTILE PROJ)
    {
        Struck = Physics2D.BoxCastAll(PROJ.transform.position, new Vector2(32, 16), 0, Vector2.zero, 0, FIREBALL_HITS);
        if (Struck.Length != 0)
        {
            foreach (RaycastHit2D H in Struck)
            {
                Debug.Log("HIT! " + H.collider.tag);
                if(H.collider.CompareTag("INT"))
                {
                    H.collider.gameObject.GetComponent<Interactable>().FIREHIT();
                    PROJ.Pop();
                }
                else if (H.collider.CompareTag("ENEMY"))
                {
                    H.collider.gameObject.GetComponent<Enemy>().FIREHIT(PROJ.DIR);
                    PROJ.Pop();
                }
                else if (H.collider.CompareTag("SPECIALFLOOR"))
                {
                    H.collider.gameObject.GetComponent<Floor>().FIREHIT();
                    PROJ.Pop();
                }
            }
        }
    }
    /// <summary>
    /// The ray is only Height long and returns true on any GROUND hit. An origin within 1 unit of
    /// the hit is not moved, and an ENEMY there takes CRUSH_DEATH. Otherwise the origin snaps up:
    /// Height 16, y 110 and ground at 100 gives y 116.
    /// </summary>
    public bool GROUND_CHECK(int Height, Transform ORIGIN)
    {
        Ray = Physics2D.Raycast(ORIGIN.position, Vector2.down, Height, GROUND);
        if (Ray.collider != null)
        {
            if (Ray.collider.CompareTag("MOVINGFLOOR"))
                ORIGIN.parent = Ray.collider.transform;
            else
                ORIGIN.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
            if (Mathf.Abs(ORIGIN.position.y - Ray.point.y) <= 1f)
            {
                if (ORIGIN.gameObject.CompareTag("ENEMY"))
                    ORIGIN.GetComponent<Enemy>().CRUSH_DEATH();
            }
            else
                ORIGIN.position = (Ray.point + Vector2.up * Height);
            return true;
        }
        else
            return false;
    }

    public bool BREAK_CHECK(Vector2 BOUND)
    {
        // The box is centred on MotherBrain's own position, not on a caller's object.
        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y), BOUND, 0, Vector2.zero, 0, MB.GROUND);
        if (Struck.Length != 0)
            return true;
        else
            return false;
    }
    #endregion
    #region VISION
    /// <summary>
    /// True only when the first VISION collider on a 500-unit ray toward the player is tagged
    /// Player. Anything on that mask in between blocks the sight.
    /// </summary>
    public bool FULL_VISION_CHECK(Vector3 POS, DIRECTION DIR)
    {
        Ray = Physics2D.Raycast(POS, (GameMaster.GM.PC.transform.position - POS).normalized, 500, VISION);
        if (Ray.collider != null && Ray.collider.CompareTag("Player"))
            return true;
        return false;
    }
    /// <summary>
    /// Looks 500 units straight along the facing axis, with the same first-hit Player rule.
    /// </summary>
    public bool FORWARD_VISION_CHECK(Vector3 POS, DIRECTION DIR)
    {
        switch (DIR)
        {
            case DIRECTION.LEFT:
                Ray = Physics2D.Raycast(POS, -Vector2.right, 500, VISION);
                break;
            case DIRECTION.RIGHT:
                Ray = Physics2D.Raycast(POS, Vector2.right, 500, VISION);
                break;
            case DIRECTION.UP:
                Ray = Physics2D.Raycast(POS, Vector2.up, 500, VISION);
                break;
            case DIRECTION.DOWN:
                Ray = Physics2D.Raycast(POS, -Vector2.up, 500, VISION);
                break;
        }
        if (Ray.collider != null && Ray.collider.CompareTag("Player"))
            return true;
        return false;
    }
    public bool HORIZONTAL_VISION_CHECK(Vector3 POS)
    {
        // Only the side is chosen from the player's x. The ray stays horizontal, so the player is
        // seen only when their collider crosses POS's height.
        if (GameMaster.GM.PC.transform.position.x > POS.x)
            Ray = Physics2D.Raycast(POS, Vector2.right, 500, VISION);
        else
            Ray = Physics2D.Raycast(POS, -Vector2.right, 500, VISION);
        if (Ray.collider != null && Ray.collider.CompareTag("Player"))
            return true;
        return false;
    }

    /// <summary>
    /// Casts two 6-unit rays down, at OFFSET units either side of POS. It returns false when either
    /// ray finds GROUND, and true only when both edges are unsupported.
    /// </summary>
    public bool INT_FALL_CHECK(Vector3 POS, int OFFSET)
    {
        Ray = Physics2D.Raycast(POS + Vector3.right * OFFSET, Vector2.down, 6, GROUND);
        if (Ray.collider != null)
            return false;
        else
        {
            Ray = Physics2D.Raycast(POS - Vector3.right * OFFSET, Vector2.down, 6, GROUND);
            if (Ray.collider != null)
                return false;
        }
        return true;
    }

    #endregion
    #region GENERAL

    /// <summary>
    /// A linear scan that keeps the first nearest point. The start value of 9000 means points that
    /// far or farther never win, and an empty list returns Vector3.zero.
    /// </summary>
    public Vector3 PullClosestV3(List<Vector3> Locs, GameObject Target)
    {
        float DIST = 9000;
        Vector3 Closest = Vector3.zero;
        foreach (Vector3 v in Locs)
            if (DIST > Vector3.Distance(v, Target.transform.position))
            {
                DIST = Vector3.Distance(v, Target.transform.position);
                Closest = v;
            }
        return Closest;
    }

    /// <summary>
    /// NULL comes first, so an unset DIRECTION defaults to NULL.
    /// </summary>
    public enum DIRECTION
    {
        NULL, LEFT, RIGHT, UP, DOWN, UPLEFT, UPRIGHT, DOWNLEFT, DOWNRIGHT
    }
    #endregion
}

/*
 * Runs a stationary thrower that faces the player, plays a throw animation and spawns a SPRAY_CAN
 * projectile on a timer. FixedUpdate counts Frames down in COOLDOWN, THROW turns toward the player
 * and starts PRE_FIRE, and PRE_FIRE fires and returns to COOLDOWN. A slide kick lifts it 12 units
 * over 12 frames into DEAD.
 */
using UnityEngine;

public class PITCHER : MonoBehaviour
{
    private enum OVERSTATE
    {
        NORMAL,
        DEAD,
        IMMUNE,
        STUNNED,
        COOLDOWN,
        ANIMATION,
        ACTION,
        KICKED,
        PRE_FIRE,

    }
    private OVERSTATE OSTATE;

    public UnityEngine.Animator ANIM;               //Self animator.
    private Enemy E;
    private SpriteRenderer SpriteRen;
    private BoxCollider2D Coll;
    private int Frames;
    private GameObject Projectile;
    private MotherBrain.DIRECTION DIR;

    private void Awake()
    {
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        SpriteRen = GetComponent<SpriteRenderer>();
        Coll = GetComponent<BoxCollider2D>();
        // The first throw starts after 120 frames; later throws are 480 frames of cooldown plus
        // the 42-frame wind-up apart.
        Frames = 120;
        OSTATE = OVERSTATE.COOLDOWN;
        // The loaded prefab needs a Projectile component for the Fire call.
        Projectile = Resources.Load<GameObject>("ENEMIES/SPRAY_CAN");
    }

    public void SLIDE_KICK()    //Get Kickadoo'd.
    {
        Frames = 0;
        OSTATE = OVERSTATE.KICKED;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        switch (OSTATE)
        {
            default:
                break;
            case (OVERSTATE.KICKED):
                transform.position += Vector3.up;
                Frames++;
                if (Frames >= 12)
                    OSTATE = OVERSTATE.DEAD;
                break;
            case (OVERSTATE.PRE_FIRE):
                if (Frames <= 0)
                {
                    // The sound plays only within 180 units of the main camera; the projectile
                    // spawns 8 units above this object, since subtracting up times -8 adds 8.
                    if (Vector2.Distance(transform.position, GameMaster.GM.MainCamera.transform.position) <= 180)
                        MotherBrain.MB.PLAY_ENEMY_SFX(89);
                    Instantiate(Projectile, transform.position - Vector3.up * -8, transform.rotation).GetComponent<Projectile>().Fire(DIR);
                    Frames = 480;
                    OSTATE = OVERSTATE.COOLDOWN;
                }
                else
                    Frames--;
                break;
            case (OVERSTATE.COOLDOWN):
                if (Frames <= 0)
                    THROW();
                else
                    Frames--;
                break;
            case (OVERSTATE.STUNNED):
                if (Frames <= 0)
                    OSTATE = OVERSTATE.NORMAL;
                else
                    Frames--;
                break;
            case (OVERSTATE.NORMAL):
                if (Frames > 0)
                    Frames++;
                break;
        }
    }

    public void THROW()
    {
        // Faces right only when the player is strictly to the right; an equal x counts as left.
        if (GameMaster.GM.PC.transform.position.x > transform.position.x)
        {
            SpriteRen.flipX = false;
            DIR = MotherBrain.DIRECTION.RIGHT;
        }
        else
        {
            SpriteRen.flipX = true;
            DIR = MotherBrain.DIRECTION.LEFT;
        }
        ANIM.SetTrigger("THROW");
        Frames = 42;
        OSTATE = OVERSTATE.PRE_FIRE;
    }

    public void BallHit(JesterBall Ball)
    {
        E.TAKE_DAMAGE();
    }
    public void Vault(PlayerCharacter PC)
    {
        E.TAKE_DAMAGE();
    }
}

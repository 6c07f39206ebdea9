/*
 * An enemy that repeatedly turns toward the player and spits a fireball, run by a state enum and a
 * shared Frames counter in FixedUpdate. It waits 80 ticks in COOLDOWN, then calls THROW to start a
 * 42-tick PREFIRE wind-up, then fires and goes back to COOLDOWN. A slide kick instead lifts it for
 * 12 ticks and leaves it DEAD, a state FixedUpdate has no case for.
 */
using UnityEngine;

public class SPITTER : MonoBehaviour
{
    OVERSTATE OSTATE;
    public Animator ANIM;
    SpriteRenderer SpriteRen;
    
    BoxCollider2D Coll;
    int Frames;
    GameObject Projectile; MotherBrain.DIRECTION DIR;
    Enemy E;
    float YSpeed;
    enum GroundState
    {
        GROUNDED, FALLING, KICKED
    }
    enum OVERSTATE
    {
        NORMAL, DEAD, IMMUNE, STUNNED, COOLDOWN, ANIMATION, ACTION, KICKED, PREFIRE
    }
    GroundState GROUND;
    void Awake()
    {
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        SpriteRen = GetComponent<SpriteRenderer>();
        Coll=GetComponent<BoxCollider2D>();
        Frames = 80;
        OSTATE = OVERSTATE.COOLDOWN;
        Projectile = Resources.Load<GameObject>("ENEMIES/FIREBALL");
        // Facing is set once here so the first shot has a direction, and again in THROW.
        if(GameMaster.GM.PC.transform.position.x>transform.position.x) { SpriteRen.flipX = false; DIR = MotherBrain.DIRECTION.RIGHT; }
        else { SpriteRen.flipX = true; DIR = MotherBrain.DIRECTION.LEFT; }
        if(MotherBrain.MB.GROUND_CHECK(16, transform)) { GROUND = GroundState.GROUNDED; }
    }
    public void SLIDE_KICK()
    {
        // Resetting Frames lets KICKED count up from zero to 12.
        Frames = 0;
        OSTATE = OVERSTATE.KICKED;
    }
    void FixedUpdate()
    {
        switch(OSTATE)
        {
            case OVERSTATE.KICKED:
                transform.position += Vector3.up;
                Frames++;        
                if(Frames>=12) { OSTATE = OVERSTATE.DEAD; }
            break;
            case OVERSTATE.STUNNED:
                if(Frames<=0) { OSTATE = OVERSTATE.NORMAL; }
                else { Frames--; }
            break;
            case OVERSTATE.COOLDOWN:
            if(Frames<=0) { THROW(); }
            else { Frames--; }
            break;
            case OVERSTATE.PREFIRE:
            if(Frames<=0)
            {
                // The projectile uses the direction chosen when THROW ran, so the player moving
                // during the wind-up does not change its aim.
                Instantiate(Projectile, transform.position, transform.rotation).GetComponent<Projectile>().Fire(DIR);
                Frames = 80;
                OSTATE = OVERSTATE.COOLDOWN;
            }
            else { Frames--; }
            break;
            case OVERSTATE.NORMAL: if(Frames>0) { Frames++; } break;
        }
    }

    public void THROW()
    {
        // The spit sound plays only within 180 units of the main camera.
        if(Vector2.Distance(transform.position, GameMaster.GM.MainCamera.transform.position) <= 180) { MotherBrain.MB.PLAY_CHANNEL0_SFX(41); }
        ANIM.SetTrigger("SPIT");
        Frames = 42;
        OSTATE = OVERSTATE.PREFIRE;
        if(GameMaster.GM.PC.transform.position.x>transform.position.x) { SpriteRen.flipX = false; DIR = MotherBrain.DIRECTION.RIGHT; }
        else { SpriteRen.flipX = true; DIR = MotherBrain.DIRECTION.LEFT; }
    }

    public void BallHit(JesterBall Ball)
    {
        E.TAKE_DAMAGE();
    }

    public void VaultHit()
    {
        GameMaster.GM.PC.TakeDMG(1, transform.position);
    }
}

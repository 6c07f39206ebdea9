/*
 * Flies a bat enemy between points picked by MotherBrain.BAT_MOVEMENT, moving 1 unit per physics
 * step scaled by GameMaster.GM.TimeMulti. After its count of legs runs out, it pauses for 60 to
 * 359 steps and then flies 2 to 4 new legs. A slide kick lifts it 12 units and leaves it DEAD,
 * which FixedUpdate no longer moves. Ball and vault hits pass damage to the Enemy component.
 */
using UnityEngine;

public class BAT : MonoBehaviour
{
    enum STATUS {NULL, IDLE, CHARGING, STUNNED, DEAD, MOVING, ANIMATION, KICKED, WAITING}
    enum GroundState { GROUNDED, FALLING, KICKED}
    int HP;
    STATUS STATE;
    Enemy E;
    Animator ANIM;
    SpriteRenderer SpriteRen;
    int Turns;
    int ToMove;
    int FrameDelay;
    BoxCollider2D COLL;
    float Speed;
    float YSpeed;
    GroundState GROUND;
    Vector3 MOVE_POS;

    void Awake()
    {
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = GetComponent<SpriteRenderer>();
        // Turns is still 0 here, so the first leg ends in a WAITING pause rather than another leg.
        MovePrep();
    }
    public void SLIDE_KICK()
    {
        FrameDelay = 0;
        STATE = STATUS.KICKED;
    }
    void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.KICKED:
                transform.position += Vector3.up;
                FrameDelay++;
                if (FrameDelay >= 12)
                    STATE = STATUS.DEAD;
                break;
            case STATUS.MOVING:
                transform.position = Vector3.MoveTowards(transform.position, MOVE_POS, 1f * GameMaster.GM.TimeMulti);
                // MoveTowards lands exactly on MOVE_POS once it is within reach, which ends the
                // leg.
                if (transform.position == MOVE_POS)
                {
                    Turns--;
                    if (Turns <= 0)
                    {
                        FrameDelay = Random.Range(60, 360);
                        STATE = STATUS.WAITING;
                    }
                    else
                    {
                        STATE = STATUS.IDLE;
                        MovePrep();
                    }
                }
                break;
            case STATUS.WAITING:
                FrameDelay--;
                if (FrameDelay <= 0)
                {
                    // Random.Range excludes its upper int bound, so this gives 2, 3 or 4 legs.
                    Turns = Random.Range(2, 5);
                    MovePrep();
                }
                break;
        }
    }
    void MovePrep()
    {
        MOVE_POS = MotherBrain.MB.BAT_MOVEMENT(false, transform.position);
        // The sprite is flipped when the target lies to the right.
        if (MOVE_POS.x > transform.position.x)
            SpriteRen.flipX = true;
        else
            SpriteRen.flipX = false;
        STATE = STATUS.MOVING;
    }
    public void BallHit(JesterBall Ball)
    {
        E.TAKE_DAMAGE();
    }
    public void VaultHit()
    {
        E.TAKE_DAMAGE();
        GameMaster.GM.PC.Vault();
    }
}

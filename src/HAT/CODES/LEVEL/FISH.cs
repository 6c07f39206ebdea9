/*
 * Moves a fish enemy with a state machine that FixedUpdate drives each physics frame. MovePrep
 * picks the next move from SIZE: SMALL walks sideways and turns around at obstacles, while BIG
 * hops diagonally toward a MOVE_POS target. When a move ends, its state goes back through
 * MovePrep, so the fish keeps moving on its own. A slide kick makes it rise for 12 frames and then
 * stop. Ball and vault hits pass damage to the attached Enemy component.
 */
using UnityEngine;

public class FISH : MonoBehaviour
{
    private int HP;
    public TYPE SIZE;
    private STATUS STATE;
    private Enemy E;
    private Animator ANIM;
    private SpriteRenderer SpriteRen;
    private MotherBrain.DIRECTION DIR;

    private int Turns;
    private int ToMove;
    private int FrameDelay;
    private BoxCollider2D COLL;
    private float Speed; 
    private Vector3 MOVE_POS;


    public enum TYPE
    {
        SMALL,
        BIG
    }
    private enum STATUS
    {
        NULL,
        IDLE,
        CHARGING,
        STUNNED,
        DEAD,
        WALKING,
        ANIMATION,
        KICKED,
        MOVING,
        WAITING
    }
    private void Awake()
    {
        // Start facing left; flipX true is the left-facing sprite, matching TurnAround.
        DIR = MotherBrain.DIRECTION.LEFT;
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = GetComponent<SpriteRenderer>();
        SpriteRen.flipX = true;
        // SIZE must already be set here, since MovePrep picks the first move from it.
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
                // Rises one unit per fixed frame; after 12 frames it is DEAD, which no case
                // handles, so the fish no longer moves.
                transform.position += Vector3.up;
                FrameDelay++;
                if (FrameDelay >= 12)
                    STATE = STATUS.DEAD;
                break;
            case STATUS.MOVING:
                // MoveTowards returns MOVE_POS exactly once within one step, so the equality test
                // ends the hop; the step scales with TimeMulti.
                transform.position = Vector3.MoveTowards(transform.position, MOVE_POS, 1 * GameMaster.GM.TimeMulti);
                if (transform.position == MOVE_POS)
                {
                    STATE = STATUS.IDLE;
                    MovePrep();
                }
                break;
            case STATUS.WAITING:
                FrameDelay--;
                if (FrameDelay <= 0)
                {
                    Turns = Random.Range(2, 5);
                    MovePrep();
                } 
                break;
            case STATUS.WALKING:
                if(ToMove > 0)
                {
                    // FrameDelay counts 0, 1, 2, 3 and then moves and resets, so the fish steps
                    // one unit every fourth fixed frame; a 16-unit walk takes 64 frames.
                    if (FrameDelay >= 3)
                    {
                        FrameDelay = 0;
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                transform.position -= Vector3.right;
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                transform.position += Vector3.right;
                                break;
                        }
                        ToMove--;
                        if (ToMove <= 0)
                        {
                            STATE = STATUS.IDLE;
                            MovePrep();
                        }
                    }
                    else
                        FrameDelay++;
                }
                break;
        }
    }
    private void MovePrep()
    {
        switch (SIZE)
        {
            case TYPE.SMALL:
                // Walk the full 16 units only when MotherBrain's MoveCheck allows it in DIR;
                // otherwise reverse.
                if(MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
                {
                    Turns = 0;
                    ToMove = 16;
                    STATE = STATUS.WALKING;
                }
                else
                    TurnAround();
                break;
            case TYPE.BIG:
                // Each call advances a diamond path. From the starting LEFT, the default case
                // gives DOWNLEFT (-32,-32), then UPLEFT (-32,+32), UPRIGHT (+32,+32), DOWNRIGHT
                // (+32,-32), and back to DOWNLEFT. Four hops therefore return to the start.
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.UPLEFT:
                        DIR = MotherBrain.DIRECTION.UPRIGHT;
                        SpriteRen.flipX = false;
                        MOVE_POS = new Vector3(transform.position.x + 32, transform.position.y + 32, 0);
                        break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                        SpriteRen.flipX = false;
                        MOVE_POS = new Vector3(transform.position.x + 32, transform.position.y - 32, 0);
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        SpriteRen.flipX = true;
                        DIR = MotherBrain.DIRECTION.UPLEFT;
                        MOVE_POS = new Vector3(transform.position.x - 32, transform.position.y + 32, 0);
                        break;
                    default:
                        SpriteRen.flipX = true;
                        DIR = MotherBrain.DIRECTION.DOWNLEFT;
                        MOVE_POS = new Vector3(transform.position.x - 32, transform.position.y - 32, 0);
                        break;

                }
                STATE = STATUS.MOVING;
                break;
        }
    }
    private void TurnAround()
    {
        if (DIR == MotherBrain.DIRECTION.LEFT)
        {
            DIR = MotherBrain.DIRECTION.RIGHT;
            SpriteRen.flipX = false;
        }
        else
        {
            DIR = MotherBrain.DIRECTION.LEFT;
            SpriteRen.flipX = true;
        }
        // After turning it walks only 8 units with no MoveCheck; MovePrep checks the path again
        // once they are done.
        ToMove = 8;
        STATE = STATUS.WALKING;
    }
    /// <summary>
    /// Both hit handlers pass damage to the Enemy component; a vault hit also makes the player
    /// vault.
    /// </summary>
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

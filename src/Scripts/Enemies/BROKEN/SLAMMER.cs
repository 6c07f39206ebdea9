/*
 * Runs a ceiling crusher that watches downward, drops in 8-unit steps until the path below is
 * blocked, then stalls and slides back to where it started. FixedUpdate cycles OSTATE through
 * NORMAL, ANIMATION, ACTION, STUNNED and COOLDOWN, and MovePrep decides on each frame of the drop
 * whether to keep going. A vault or player contact from above stuns it, and ball hits are
 * reflected.
 */
using UnityEngine;

public class SLAMMER : MonoBehaviour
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
    }
    private OVERSTATE OSTATE;

    public UnityEngine.Animator ANIM;               //Self animator.

    private BoxCollider2D Coll;
    private int Frames;
    private MotherBrain.DIRECTION DIR;
    private Vector3 ORIGIN;
    private int ToMove;
    // Start is called before the first frame update
    void Awake()
    {
        ANIM = GetComponent<Animator>();
        Coll = GetComponent<BoxCollider2D>();
        // The spawn position that COOLDOWN returns to.
        ORIGIN = transform.position;
        OSTATE = OVERSTATE.NORMAL;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        switch(OSTATE)
        {
            case (OVERSTATE.NORMAL):
                // Frames counts up to 8, so the downward look happens every 9th frame; the own
                // collider is off only during that call.
                if (Frames >= 8)
                {
                    Coll.enabled = false;
                    if (MotherBrain.MB.FORWARD_VISION_CHECK(transform.position, MotherBrain.DIRECTION.DOWN))
                    {
                        ANIM.SetTrigger("DOWN");
                        GetComponent<SHAKE_OBJECT>().SHAKE(1, 20);
                        Frames = 25;
                        OSTATE = OVERSTATE.ANIMATION;
                    }
                    else
                        Frames = 0;
                    Coll.enabled = true;
                }
                else
                    Frames++;
                break;
            case (OVERSTATE.STUNNED):
                if(Frames <= 0)
                    OSTATE = OVERSTATE.COOLDOWN;
                else
                    Frames--;
                break;
            case (OVERSTATE.COOLDOWN):
                // Moves back 2 units per frame and leaves COOLDOWN only when the position equals
                // ORIGIN exactly.
                transform.position = Vector2.MoveTowards(transform.position, ORIGIN, 2);
                if (transform.position == ORIGIN)
                    OSTATE = OVERSTATE.NORMAL;
                break;
            case (OVERSTATE.ACTION):
                transform.position -= Vector3.up * 8;
                // ToMove starts at 0, so after each 8-unit drop it is at or below 0 and MovePrep
                // checks again; a clear check sets 4, which the next 8-unit drop also uses up.
                ToMove -= 8;
                if (ToMove <= 0)
                    MovePrep();
                break;
            case (OVERSTATE.ANIMATION):
                if(Frames <= 0)
                    OSTATE = OVERSTATE.ACTION;
                else
                    Frames--;
                break;
        }
    }

    void MovePrep()     //Test move speed in all directions to determine movement reaction.  For 2DBOX mainly.
    {
        // The test starts 16 units below the position and looks 4 units further down; failing it
        // ends the drop.
        if (MotherBrain.MB.MoveCheck(transform.position - Vector3.up * 16, MotherBrain.DIRECTION.DOWN, false, 4))
            ToMove = 4;
        else
        {
            MotherBrain.MB.PLAY_ENEMY_SFX(69);
            ANIM.SetTrigger("RESET");
            GetComponent<SHAKE_OBJECT>().SHAKE(2, 20);
            Frames = 25;
            OSTATE = OVERSTATE.STUNNED;
        }
    }

    public void BallHit(JesterBall Ball)
    {
        Ball.Reflect();
    }

    public void Vault()
    {
        STUN();
    }

    public void STUN()
    {
        Frames = 48;
        OSTATE = OVERSTATE.STUNNED;
    }

    public void PlayerContact(PlayerCharacter PC, float Speed)
    {

        // Stuns when Speed is below 0 and the player's y is above y + offset.y - size.y; for y
        // 100, offset 0 and size 16 that is 84. Otherwise the player takes 1 damage unless the
        // slammer is already stunned.
        if (Speed < 0 && (transform.position.y + Coll.offset.y - Coll.size.y) < GameMaster.GM.PC.transform.position.y)
        {
            STUN();
        }
        else
        {
            if(OSTATE !=OVERSTATE.STUNNED)
                PC.TakeDMG(1, transform.position);
        }
    }

}

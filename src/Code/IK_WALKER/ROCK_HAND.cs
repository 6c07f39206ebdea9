/*
 * A projectile the player must answer in the right direction. FIRE picks one of four directions at
 * random and shows it through an animator trigger. PLAYER_CONTACT reflects the note when the
 * player's direction matches and otherwise deals 1 damage at the note's position. Each reflection
 * raises its speed and flips it between heading at the player and heading back, and every second
 * reflection rolls a new direction. FIRE must run first because it fetches the Animator the other
 * methods use.
 */
using UnityEngine;

public class ROCK_NOTE : MonoBehaviour
{
    public enum MOVE
    {
        AT,
        REFLECTED
    }
    public MOVE MOVEMENT_STATUS;
    public int SPEED;
    private Animator ANIM;
    public float TRUE_SPEED;

    private int DICE;

    public MotherBrain.DIRECTION DIR;

    public void FIRE(int S)
    {
        ANIM = GetComponent<Animator>();
        MOVEMENT_STATUS = MOVE.AT;
        // Random.Range with ints excludes 100, so the four 25-wide bands (75-99 UP, 50-74 DOWN,
        // 25-49 LEFT, 0-24 RIGHT) are equally likely.
        DICE = Random.Range(0, 100);
        if(DICE >= 75)
        {
            DIR = MotherBrain.DIRECTION.UP;
            ANIM.SetTrigger("UP");
        }
        else if(DICE >= 50)
        {
            DIR = MotherBrain.DIRECTION.DOWN;
            ANIM.SetTrigger("DOWN");
        }
        else if(DICE >= 25)
        {
            DIR = MotherBrain.DIRECTION.LEFT;
            ANIM.SetTrigger("LEFT");
        }
        else
        {
            DIR = MotherBrain.DIRECTION.RIGHT;
            ANIM.SetTrigger("RIGHT");
        }
        TRUE_SPEED = 1;
        SPEED = 1;
    }

    public void PLAYER_CONTACT(MotherBrain.DIRECTION D)
    {
        if(D == DIR)
        {
            REFLECT();
        }
        else
        {
            GameMaster.GM.PC.TakeDMG(1,transform.position);
        }
    }

    public void REFLECT()
    {
        TRUE_SPEED += 0.25f;
        // TRUE_SPEED grows by 0.25 per reflection and SPEED is its rounded value held to 1..4;
        // after two reflections 1.5 rounds to 2.
        SPEED = Mathf.Clamp(Mathf.RoundToInt(TRUE_SPEED), 1, 4);
        switch (MOVEMENT_STATUS)
        {
            case MOVE.AT:
                MOVEMENT_STATUS = MOVE.REFLECTED;
                ANIM.SetTrigger("REFLECT");
                break;
            case MOVE.REFLECTED:
                MOVEMENT_STATUS = MOVE.AT;
                DICE = Random.Range(0, 100);
                if(DICE >= 75)
                {
                    DIR = MotherBrain.DIRECTION.UP;
                    ANIM.SetTrigger("UP");
                }
                else if(DICE >= 50)
                {
                    DIR = MotherBrain.DIRECTION.DOWN;
                    ANIM.SetTrigger("DOWN");
                }
                else if(DICE >= 25)
                {
                    DIR = MotherBrain.DIRECTION.LEFT;
                    ANIM.SetTrigger("LEFT");
                }
                else
                {
                    DIR = MotherBrain.DIRECTION.RIGHT;
                    ANIM.SetTrigger("RIGHT");
                }
                break;
        }
    }
}

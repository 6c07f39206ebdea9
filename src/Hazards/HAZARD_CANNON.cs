/*
 * Spawns PROJECTILE objects aimed along DIR. An AUTO cannon sets its firing point and barrel
 * facing in Awake. Then, only while GameMaster's state is INGAME, it loops through three states:
 * RELOAD (count FIRE_DELAY down), PREFIRE (10 ticks after the FIRE animation trigger) and
 * TELEGRAPH (30 ticks), firing at the end of TELEGRAPH. A COMMAND cannon skips all of this and
 * fires from its own position only when COMMAND_FIRE is called.
 */
using UnityEngine;

public class HAZARD_CANNON : MonoBehaviour
{
    private enum STATE
    {
        NULL,
        RELOAD,
        PREFIRE,
        TELEGRAPH
    }

    public int FIRE_DELAY;
    private int DEL;
    private Animator ANIM;
    public GameObject PROJECTILE;
    public bool OFFSET;
    public MotherBrain.DIRECTION DIR;
    private Vector3 FP;
    public CANNON_TYPE TYPE;
    private STATE STATUS;

    public enum CANNON_TYPE
    {
        AUTO,
        COMMAND
    }

    private void Awake()
    {
        // Falls back to the BASEBALL prefab from Resources when nothing is assigned in the
        // inspector.
        if (PROJECTILE == null)
        {
            PROJECTILE = Resources.Load<GameObject>("ENEMIES/BASEBALL");
        }

        if (TYPE == CANNON_TYPE.AUTO)
        {
            ANIM = GetComponent<Animator>();
            // FP is captured once here, 16 units out from the cannon along DIR, and does not
            // follow the cannon if it moves later. Only these four directions set FP and the
            // child's facing trigger.
            switch (DIR)
            {
                case MotherBrain.DIRECTION.LEFT:
                    FP = transform.position - Vector3.right * 16;
                    transform.GetChild(0)
                        .GetComponent<Animator>()
                        .SetTrigger("LEFT");
                    break;
                case MotherBrain.DIRECTION.UP:
                    FP = transform.position + Vector3.up * 16;
                    transform.GetChild(0)
                        .GetComponent<Animator>()
                        .SetTrigger("UP");
                    break;
                case MotherBrain.DIRECTION.DOWN:
                    FP = transform.position - Vector3.up * 16;
                    transform.GetChild(0)
                        .GetComponent<Animator>()
                        .SetTrigger("DOWN");
                    break;
                case MotherBrain.DIRECTION.RIGHT:
                    FP = transform.position + Vector3.right * 16;
                    transform.GetChild(0)
                        .GetComponent<Animator>()
                        .SetTrigger("RIGHT");
                    break;
            }

            // OFFSET delays the first shot by half the reload. With FIRE_DELAY 60, an offset
            // cannon first fires after 30+10+30 = 70 ticks and a plain one after 10+30 = 40, so
            // the pair stay 30 ticks apart. Odd delays round down, so 61 gives 30.
            if (OFFSET)
            {
                DEL = FIRE_DELAY / 2;
                STATUS = STATE.RELOAD;
            }
            else
            {
                ANIM.SetTrigger("FIRE");
                DEL = 10;
                STATUS = STATE.PREFIRE;
            }
        }
    }

    private void FixedUpdate()
    {
        if (GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME)
        {
            if (TYPE == CANNON_TYPE.AUTO)
            {
                switch (STATUS)
                {
                    case STATE.PREFIRE:
                        DEL--;
                        if (DEL <= 0)
                        {
                            FIRE();
                        }

                        break;
                    case STATE.TELEGRAPH:
                        // Counts up from the 0 set by FIRE(). After 30 ticks the shot spawns,
                        // which makes one full cycle FIRE_DELAY + 40 ticks long.
                        DEL++;
                        if (DEL >= 30)
                        {
                            MotherBrain.MB.PLAY_ENEMY_SFX(39);
                            Instantiate(PROJECTILE, FP, transform.rotation)
                                .GetComponent<Projectile>()
                                .Fire(DIR);
                            DEL = FIRE_DELAY;
                            STATUS = STATE.RELOAD;
                        }

                        break;
                    case STATE.RELOAD:
                        DEL--;
                        if (DEL <= 0)
                        {
                            ANIM.SetTrigger("FIRE");
                            DEL = 10;
                            STATUS = STATE.PREFIRE;
                        }

                        break;
                }
            }
        }
    }

    public void COMMAND_FIRE()
    {
        // Spawns at the cannon's own position, not FP, since FP is only computed for AUTO cannons.
        Instantiate(PROJECTILE, transform.position, transform.rotation)
            .GetComponent<Projectile>()
            .Fire(DIR);
    }

    private void FIRE()
    {
        DEL = 0;
        STATUS = STATE.TELEGRAPH;
    }
}

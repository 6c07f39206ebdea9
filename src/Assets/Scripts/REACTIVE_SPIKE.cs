/*
 * Runs a spike hazard cycle: COMMAND starts a 120-step pre-fire, then the collider is enabled for
 * 60 steps and disabled again on revert. AUTO spikes start themselves in Awake and fire again 360
 * steps after each revert.
 */
using UnityEngine;

public class REACTIVE_SPIKE : MonoBehaviour
{
  private Collider2D COLL;
  private Animator ANIM;
  private int FRAMES;
  public SPIKE_TYPE TYPE;
  private STATUS STATE;

  public enum SPIKE_TYPE
  {
    COMMAND,
    REACTIVE,
    AUTO
  }

  private enum STATUS
  {
    NULL,
    PRE_FIRE,
    FIRED,
    IDLE
  }

  private void Awake()
  {
    COLL = GetComponent<Collider2D>();
    ANIM= GetComponent<Animator>();
    COLL.enabled = false;

    if(TYPE == SPIKE_TYPE.AUTO)
      COMMAND();
  }

  public void COMMAND()
  {
    // Only NULL or IDLE accept a command, so calls during pre-fire or firing are ignored.
    switch(STATE)
    {
      case STATUS.NULL:
      case STATUS.IDLE:
        FRAMES = 0;
        ANIM.SetTrigger("PREFIRE");
        STATE = STATUS.PRE_FIRE;
      break;
    }
  }

  private void FixedUpdate()
  {
    if(TYPE == SPIKE_TYPE.AUTO)
    {
      if(STATE== STATUS.IDLE)
      {
        FRAMES++;
        if (FRAMES >= 360)
          COMMAND();

      }
    }

    // A command issued in the AUTO block above is counted here in the same step.
    switch(STATE)
    {
      case STATUS.PRE_FIRE:
        FRAMES++;
        if (FRAMES >= 120)
        {
          FRAMES = 0;
          ANIM.SetTrigger("FIRE");
          COLL.enabled = true;
          STATE = STATUS.FIRED;
        }
      break;
      case STATUS.FIRED:
        FRAMES++;
        if (FRAMES >= 60)
        {
          FRAMES = 0;
          ANIM.SetTrigger("REVERT");
          COLL.enabled = false;
          STATE = STATUS.IDLE;
        }
      break;
    }
  }
}

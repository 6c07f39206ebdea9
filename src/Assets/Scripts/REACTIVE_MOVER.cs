/*
 * Drives a sliding platform that moves along DIR once ACTIVATE is called and returns to its start
 * after the player leaves. It moves one unit per fixed step in batches of 8, and asks
 * MotherBrain.MB.OFFSET_RAYCHECK for another batch while the player character is parented to it.
 * Once the player is no longer its child, it waits 80 steps and slides back to ORIGIN. It shares
 * its state with the Floor component's STATUS, the Animator "ACTIVE" bool and the AudioSource.
 */
using UnityEngine;

public class REACTIVE_MOVER : MonoBehaviour
{
  private Animator ANIM;
  public Transform TAR;
  public MotherBrain.DIRECTION DIR;
  private AudioSource SFX;

  public STATE STATUS;
  /// <summary>
  /// Start position captured in Awake; RETURNING slides back until x reaches or passes this.
  /// </summary>
  private Vector3 ORIGIN;
  private int FRAMES;
  private Floor FLR;
  /// <summary>
  /// One-unit steps left in the current batch; MOVE_CHECK refills it to 8 when the check passes.
  /// </summary>
  private int ToMove;

  public enum STATE
  {
    IDLE,MOVING,RETURNING,MAX_IDLE,DELAY
  }

  private void Awake()
  {
    SFX = GetComponent<AudioSource>();
    ANIM = GetComponent<Animator>();
    FLR = GetComponent<Floor>();
    ORIGIN = transform.position;
  }

  private void FixedUpdate()
  {
    switch(STATUS)
    {
      case STATE.DELAY:
        if (FRAMES <= 0)
        {
          SFX.Play();
          STATUS = STATE.RETURNING;
        }
        else
          FRAMES--;
      break;
      case STATE.MOVING:
      if(ToMove>0)
      {
        if(DIR== MotherBrain.DIRECTION.LEFT)
          transform.position -= Vector3.right;
        else
          transform.position += Vector3.right;
        ToMove--;
      }
      else
      {
          // The player rides the platform as its child. Once the player's parent is no longer this
          // transform, the platform stops and schedules the return; while the player stays on, it
          // asks for another batch.
          if (GameMaster.GM.PC.transform.parent != transform)
          {
            FLR.STATUS = Floor.STATE.STOPPED;
            ANIM.SetBool("ACTIVE", false);
            SFX.Pause();
            FRAMES = 80;
            STATUS = STATE.DELAY;
          }
          else
            MOVE_CHECK();
        }
      break;
      case STATE.MAX_IDLE:
        // Blocked at the end of travel: Floor and Animator were already stopped by MOVE_CHECK, so
        // this only waits for the player to leave.
        if (GameMaster.GM.PC.transform.parent != transform)
        {
          FRAMES = 80;
          STATUS = STATE.DELAY;
        }
      break;
      case STATE.RETURNING:
        if (DIR == MotherBrain.DIRECTION.LEFT)
        {
          transform.position += Vector3.right;
          if (transform.position.x >= ORIGIN.x)
          {
            STATUS = STATE.IDLE;
            SFX.Pause();
          }
        }
        else
        {
          transform.position -= Vector3.right;
          if (transform.position.x <= ORIGIN.x)
          {
            STATUS = STATE.IDLE;
            SFX.Pause();
          }
        }
      break;
    }
  }

  /// <summary>
  /// Probes from a point 58 units ahead in DIR. On success it queues 8 more steps; otherwise it
  /// stops the Floor, clears "ACTIVE", pauses the sound and parks in MAX_IDLE.
  /// </summary>
  private void MOVE_CHECK()
  {
    switch(DIR)
    {
      case MotherBrain.DIRECTION.LEFT:
        if (MotherBrain.MB.OFFSET_RAYCHECK(transform.position - Vector3.right * 58, MotherBrain.DIRECTION.LEFT ,58,8))
          ToMove = 8;
        else
        {
          FLR.STATUS = Floor.STATE.STOPPED;
          ANIM.SetBool("ACTIVE", false);
          STATUS = STATE.MAX_IDLE;
          SFX.Pause();
        }
      break;
      case MotherBrain.DIRECTION.RIGHT:
        if(MotherBrain.MB.OFFSET_RAYCHECK(transform.position + Vector3.right * 58, MotherBrain.DIRECTION.RIGHT,58,8))
          ToMove = 8;
        else
        {
          FLR.STATUS = Floor.STATE.STOPPED;
          ANIM.SetBool("ACTIVE", false);
          STATUS = STATE.MAX_IDLE;
          SFX.Pause();
        }
      break;
    }
  }

  public void ACTIVATE()
  {
    switch(STATUS)
    {
      // Coming from RETURNING the sound is already playing and ToMove is kept, so the platform
      // just reverses.
      case STATE.RETURNING:
        FLR.STATUS = Floor.STATE.ANIMATION;
        ANIM.SetBool("ACTIVE", true);
        STATUS = STATE.MOVING;
      break;
      case STATE.IDLE:
      case STATE.MAX_IDLE:
      case STATE.DELAY:
        FLR.STATUS = Floor.STATE.ANIMATION;
        ANIM.SetBool("ACTIVE", true);
        // ToMove = 0 sends the first MOVING step straight to the player check. If nobody is
        // riding, it drops back to DELAY at once.
        ToMove = 0;
        STATUS = STATE.MOVING;
        SFX.Play();
      break;
    }
  }
}

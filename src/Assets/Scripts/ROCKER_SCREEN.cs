/*
 * Runs a direction-sequence duel screen. BEGIN_SOLO builds a random sequence, counts down 180
 * steps, then shows the arrows and a 600-step timer bar. In ACTIVE, the player's FACING is the
 * input, and NEW_INPUT ignores a held direction until it changes or returns to NULL. A full
 * correct run throws THROWN_AXE to TARGET and calls RIVAL.COMPLETE_SEQUENCE; a third miss or a
 * timeout calls RIVAL.STRIKEOUT. PREP_PHASE shows a new sequence without the countdown and leaves
 * STATUS as it is; BEGIN_PHASE resets the counters.
 */
using System.Collections.Generic;
using UnityEngine;

public class ROCKER_SCREEN : MonoBehaviour
{
  public List<Animator> SEQUENCE_DISP;
  public List<Animator> STRIKES;
  public Animator PLAYER_DIR;
  public Animator COUNTER;
  /// <summary>
  /// Index of the next expected direction in SEQUENCE, and of its arrow in SEQUENCE_DISP.
  /// </summary>
  private int CUR_SLOT;
  /// <summary>
  /// Number of misses so far. The sequence builders also use it as a scratch random value and reset
  /// it to 0 afterwards.
  /// </summary>
  private int CUR_STRIKE;
  /// <summary>
  /// Last direction accepted, used by NEW_INPUT to ignore a held input.
  /// </summary>
  private MotherBrain.DIRECTION PREV_DIR;
  private List<MotherBrain.DIRECTION> SEQUENCE = new List<MotherBrain.DIRECTION>();

  public GameObject THROWN_AXE;
  public BOARD_STATE STATUS;
  public SpriteRenderer BAR;
  public Animator SCREEN_ANIMATION;
  public ROCKER RIVAL;
  /// <summary>
  /// Fixed-step counter, shared by the countdown (180) and the solo time limit (600).
  /// </summary>
  private int TIMER;
  private int SCALE;
  public Transform TARGET;

  public enum BOARD_STATE
  {
    WAITING,
    IDLE,
    ACTIVE,
    COUNTDOWN,
    AXE_THROW
  }

  private void Awake()
  {
    DISPLAY("SKULL");
  }

  public void DISPLAY(string R)
  {
    // Hides arrows, strikes and the bar and clears PREV_DIR, so every screen change starts from an
    // empty board.
    CLOSE_SOLO_OBS();
    SCREEN_ANIMATION.SetTrigger(R);
  }

  private void CLOSE_SOLO_OBS()
  {
    foreach (Animator TRG in SEQUENCE_DISP)
      TRG.SetTrigger("HIDE");
    foreach (Animator S in STRIKES)
      S.SetTrigger("HIDE");
    BAR.gameObject.SetActive(false);
    PREV_DIR = MotherBrain.DIRECTION.NULL;
  }

  public void BEGIN_SOLO(int COUNT)
  {
    foreach (Animator TRG in SEQUENCE_DISP)
      TRG.SetTrigger("HIDE");
    foreach (Animator S in STRIKES)
      S.SetTrigger("HIDE");

    CUR_SLOT = 0;
    SEQUENCE.Clear();

    while(COUNT>0)
    {
      // Random.Range with int bounds excludes 4, giving 0..3, and each value maps to one direction
      // with equal chance.
      CUR_STRIKE = Random.Range(0, 4);
      if (CUR_STRIKE >= 3)
        SEQUENCE.Add(MotherBrain.DIRECTION.UP);
      else if (CUR_STRIKE >= 2)
        SEQUENCE.Add(MotherBrain.DIRECTION.RIGHT);
      else if (CUR_STRIKE >= 1)
        SEQUENCE.Add(MotherBrain.DIRECTION.LEFT);
      else
        SEQUENCE.Add(MotherBrain.DIRECTION.DOWN);
      CUR_SLOT++;
      COUNT--;
    }
    CUR_STRIKE = 0;
    CUR_SLOT = 0;
    TIMER = 180;
    DISPLAY("COUNTDOWN");
    STATUS = BOARD_STATE.COUNTDOWN;
}

private void COUNTDOWN_OVER()
  {
    CUR_SLOT = 0;
    TIMER = 600;
    foreach (Animator S in STRIKES)
      S.SetTrigger("STRIKE_CLEAR");
    // The loop only counts entries; CUR_SLOT indexes both SEQUENCE and SEQUENCE_DISP.
    foreach (MotherBrain.DIRECTION D in SEQUENCE)
    {
      SET_ANIM(SEQUENCE_DISP[CUR_SLOT], SEQUENCE[CUR_SLOT]);
      CUR_SLOT++;
    }
    CUR_SLOT = 0;
    BAR.gameObject.SetActive(true);
    STATUS = BOARD_STATE.ACTIVE;
  }

  private void UPDATE_TIME()
  {
    // Integer division: TIMER 600 gives a scale of 50 and local x 0; TIMER 300 gives 25 and x -25.
    SCALE = Mathf.RoundToInt(TIMER / 12);
    BAR.transform.localScale = new Vector3(SCALE, 1, 1);
    BAR.transform.localPosition = new Vector3(SCALE-50, -53, 1);
  }

  private void FixedUpdate()
  {
    switch(STATUS)
    {
      case BOARD_STATE.COUNTDOWN:
        TIMER--;
        if (TIMER <= 0)
          COUNTDOWN_OVER();
      break;
      case BOARD_STATE.IDLE:
        // IDLE only mirrors the player's new direction onto PLAYER_DIR, with "CLEAR" for any other
        // facing.
        if(NEW_INPUT())
        {
          switch(GameMaster.GM.PC.FACING)
          {
            case MotherBrain.DIRECTION.LEFT:
              PLAYER_DIR.SetTrigger("LEFT");
            break;
            case MotherBrain.DIRECTION.RIGHT:
              PLAYER_DIR.SetTrigger("RIGHT");
            break;
            case MotherBrain.DIRECTION.UP:
              PLAYER_DIR.SetTrigger("UP");
            break;
            case MotherBrain.DIRECTION.DOWN:
              PLAYER_DIR.SetTrigger("DOWN");
            break;
            default:
              PLAYER_DIR.SetTrigger("CLEAR");
            break;
          }
        }
      break;
      case BOARD_STATE.ACTIVE:
        if(NEW_INPUT())
        {
          // Recorded before checking, so holding the same direction counts only once, whether
          // right or wrong.
          PREV_DIR = GameMaster.GM.PC.FACING;
          if (GameMaster.GM.PC.FACING== SEQUENCE[CUR_SLOT])
          {
            switch(GameMaster.GM.PC.FACING)
            {
              case MotherBrain.DIRECTION.LEFT:
                GameMaster.GM.PC.PlaySFX(16);
              break;
              case MotherBrain.DIRECTION.RIGHT:
                GameMaster.GM.PC.PlaySFX(18);
              break;
              case MotherBrain.DIRECTION.UP:
                GameMaster.GM.PC.PlaySFX(19);
              break;
              case MotherBrain.DIRECTION.DOWN:
                GameMaster.GM.PC.PlaySFX(20);
              break;
            }
            SEQUENCE_DISP[CUR_SLOT].SetTrigger("CLEAR");
            CUR_SLOT++;
            if (CUR_SLOT >= SEQUENCE.Count)
            {
              // The axe spawns at (-8, 8) from the player, and Bonnie's throw gets the "MIC" look.
              THROWN_AXE.transform.position = GameMaster.GM.PC.transform.position + new Vector3(-8, 8, 0);
              if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
                THROWN_AXE.GetComponent<Animator>().SetTrigger("MIC");
              THROWN_AXE.SetActive(true);
              STATUS = BOARD_STATE.AXE_THROW;
              GameMaster.GM.PC.AnimTrigger("THROW");
            }
          }
          else
          {
            GameMaster.GM.PC.PlaySFX(17);
            PREV_DIR = GameMaster.GM.PC.FACING;
            // Strike indexes 0, 1 and 2 are shown; the third miss (index 2) ends the round and
            // CUR_STRIKE then becomes 3.
            STRIKES[CUR_STRIKE].SetTrigger("STRIKE");
            if(CUR_STRIKE>=2)
            {
              STATUS = BOARD_STATE.WAITING;
              RIVAL.STRIKEOUT();
            }
            CUR_STRIKE++;
          }
        }
        // The timer runs down on every ACTIVE step, including steps with input; at zero the round
        // is lost, otherwise the bar is redrawn.
        TIMER--;
        if(TIMER<=0)
        {
          STATUS = BOARD_STATE.WAITING;
          RIVAL.STRIKEOUT();
        }
        else
          UPDATE_TIME();
      break;
      case BOARD_STATE.AXE_THROW:
        // Moves GameMaster.GM.TimeMulti × 4 units per step. MoveTowards lands exactly on TARGET,
        // so the equality test ends the throw.
        THROWN_AXE.transform.position = Vector3.MoveTowards(THROWN_AXE.transform.position, TARGET.position, GameMaster.GM.TimeMulti * 4);
        if(THROWN_AXE.transform.position== TARGET.position)
        {
          STATUS = BOARD_STATE.WAITING;
          THROWN_AXE.SetActive(false);
          RIVAL.COMPLETE_SEQUENCE();
        }
      break;
    }
  }

  /// <summary>
  /// Returns false when FACING equals PREV_DIR, or is NULL. NULL also clears PREV_DIR, so releasing
  /// a direction and pressing it again counts as new. For example, LEFT, LEFT, NULL, LEFT gives
  /// true, false, false, true once PREV_DIR has been set to LEFT.
  /// </summary>
  private bool NEW_INPUT()
  {
    switch (GameMaster.GM.PC.FACING)
    {
      case MotherBrain.DIRECTION.LEFT:
        if (PREV_DIR == MotherBrain.DIRECTION.LEFT)
          return false;
      break;
      case MotherBrain.DIRECTION.RIGHT:
        if (PREV_DIR == MotherBrain.DIRECTION.RIGHT)
          return false;
      break;
      case MotherBrain.DIRECTION.UP:
        if (PREV_DIR == MotherBrain.DIRECTION.UP)
          return false;
      break;
      case MotherBrain.DIRECTION.DOWN:
        if (PREV_DIR == MotherBrain.DIRECTION.DOWN)
          return false;
      break;
      case MotherBrain.DIRECTION.NULL:
        PREV_DIR = MotherBrain.DIRECTION.NULL;
        return false;
    }
    return true;
  }

  /// <summary>
  /// Resets the miss count and strike display before a round, without touching the sequence.
  /// </summary>
  public void BEGIN_PHASE()
  {
    CUR_SLOT = 0;
    CUR_STRIKE = 0;
    foreach (Animator S in STRIKES)
      S.SetTrigger("RESET");
  }

  /// <summary>
  /// Like BEGIN_SOLO, but shows each arrow as it is generated, leaves the strikes visible and skips
  /// the countdown.
  /// </summary>
  public void PREP_PHASE(int COUNT)
  {
    foreach (Animator TRG in SEQUENCE_DISP)
      TRG.SetTrigger("HIDE");

    CUR_SLOT = 0;
    SEQUENCE.Clear();

    while (COUNT > 0)
    {
      CUR_STRIKE = Random.Range(0, 4);
      if (CUR_STRIKE >= 3)
        SEQUENCE.Add(MotherBrain.DIRECTION.UP);
      else if (CUR_STRIKE >= 2)
        SEQUENCE.Add(MotherBrain.DIRECTION.RIGHT);
      else if (CUR_STRIKE >= 1)
        SEQUENCE.Add(MotherBrain.DIRECTION.LEFT);
      else
        SEQUENCE.Add(MotherBrain.DIRECTION.DOWN);
      SET_ANIM(SEQUENCE_DISP[CUR_SLOT], SEQUENCE[CUR_SLOT]);
      CUR_SLOT++;
      COUNT--;
    }
    CUR_STRIKE = 0;
    CUR_SLOT = 0;
  }

  /// <summary>
  /// Maps a direction to its arrow trigger; NULL shows "SLEEP".
  /// </summary>
  private void SET_ANIM(Animator A, MotherBrain.DIRECTION D)
  {
    switch (D)
    {
      case MotherBrain.DIRECTION.NULL:
        A.SetTrigger("SLEEP");
      break;
      case MotherBrain.DIRECTION.RIGHT:
        A.SetTrigger("RIGHT");
      break;
      case MotherBrain.DIRECTION.LEFT:
        A.SetTrigger("LEFT");
      break;
      case MotherBrain.DIRECTION.UP:
        A.SetTrigger("UP");
      break;
      case MotherBrain.DIRECTION.DOWN:
        A.SetTrigger("DOWN");
      break;
    }
  }
}

/*
 * Plays the end-of-level results: it locks the player, shows the saved ARCADE time and coins as
 * three-digit sprite counters, then, if LEVEL_ID is below 20, drops and bounces itself to TARGET.
 * DROP then releases the earned banners and counts them. After 36 steps, REACT awards points and
 * picks a player animation. After another 60 steps, the player is revived, DOOR opens and the game
 * returns to INGAME. COINS is reused for the time, then the coins, then the banner count.
 */
using System.Collections.Generic;
using UnityEngine;

public class RESULTS_CONTROLLER : MonoBehaviour {

  public List<Animator> BANNERS;
  public List<SpriteRenderer> COIN_COUNTER;
  public List<SpriteRenderer> TIME_COUNTER;
  /// <summary>
  /// Resting point for DROPPING, and the landing height for JUMPING.
  /// </summary>
  private Vector3 TARGET = new Vector3(-104, 55, 0);

  private int COINS;
  private string COIN_DISPLAY;
  private int SLOT;
  private SaveSystem.ARCADE_DATA ACD;
  private STATE STATUS;
  private float YSPEED;
  public Animator DOOR;
  private int FRAMES;
  private enum STATE
  {
    IDLE,
    DROPPING,
    COIN_COUNT,
    SPEED_DROP,
    COINS_DROP,
    LONG_DROP,
    NO_HIT_DROP,
    TARGET_DROP,
    JUMPING,
    BANNERS,
    PLAYER_ANIM
  }

	// Use this for initialization
	void Awake ()
  {
    GameMaster.GM.PC.CutsceneLock(true);
    ACD = GameMaster.GM.Save.ARCADE;

    // Clamping to 0..999 plus zero padding always gives three characters, one per counter slot: 7
    // becomes "007" and 42 becomes "042".
    COINS = Mathf.Clamp(ACD.TIME, 0, 999);
    if (COINS < 10)
      COIN_DISPLAY = "00" + COINS.ToString();
    else if (COINS < 100)
      COIN_DISPLAY = "0" + COINS.ToString();
    else
      COIN_DISPLAY = COINS.ToString();

    SLOT = 0;
    foreach (char NUM in COIN_DISPLAY.ToCharArray())
    {
      TIME_COUNTER[SLOT].sprite = GameMaster.GM.UI.PullSprite(NUM.ToString());
      SLOT++;
    }

    // The coin counter is first filled with zeros, then overwritten with the saved coin count
    // below.
    COIN_DISPLAY = "000";
    SLOT = 0;
    foreach (char NUM in COIN_DISPLAY.ToCharArray())
    {
      COIN_COUNTER[SLOT].sprite = GameMaster.GM.UI.PullSprite(NUM.ToString());
      SLOT++;
    }

    COINS = Mathf.Clamp(ACD.COINS, 0, 999);
    if (COINS < 10)
      COIN_DISPLAY = "00" + COINS.ToString();
    else if (COINS < 100)
      COIN_DISPLAY = "0" + COINS.ToString();
    else
      COIN_DISPLAY = COINS.ToString();

    SLOT = 0;
    foreach (char NUM in COIN_DISPLAY.ToCharArray())
    {
      COIN_COUNTER[SLOT].sprite = GameMaster.GM.UI.PullSprite(NUM.ToString());
      SLOT++;
    }

    // For LEVEL_ID 20 and above, STATUS stays IDLE and no results sequence runs.
    if(GameMaster.GM.Save.ARCADE.LEVEL_ID< 20)
    {
      GameMaster.GM.PC.FACING = MotherBrain.DIRECTION.LEFT;
      GameMaster.GM.PC.CutsceneLock(true);
      GameMaster.GM.PC.AnimBool("LOOKUP",false);
      STATUS = STATE.DROPPING;
    }
  }
	
	void FixedUpdate ()
  {
    switch(STATUS)
    {
      case STATE.DROPPING:
        transform.position = Vector3.MoveTowards(transform.position, TARGET, 2);
        // MoveTowards lands exactly on TARGET once it is within 2 units, so the equality test is
        // reached.
        if(transform.position== TARGET)
        {
          YSPEED = 3;
          STATUS = STATE.JUMPING;
        }
      break;
      case STATE.JUMPING:
        // Gravity of 0.16 per step, with speed clamped to -4.5..6 and rounded to whole units.
        // Starting at 3, YSPEED drops below zero on step 19. After that it falls until y is at or
        // below TARGET.y, and is then snapped to TARGET.y.
        YSPEED = Mathf.Clamp(YSPEED - 0.16f, -4.5f, 6f);
        transform.position += Vector3.up * Mathf.RoundToInt(YSPEED);
        if(transform.position.y<=TARGET.y && YSPEED<=0)
        {
          transform.position = new Vector3(transform.position.x, TARGET.y, 0);
          STATUS = STATE.IDLE;
          DROP();
        }
      break;
      case STATE.COIN_COUNT:
        // Counts COINS down by one per step to zero, redrawing the three sprites each time.
        if (COINS >= 1)
        {
          COINS--;
          if (COINS < 10)
            COIN_DISPLAY = "00" + COINS.ToString();
          else if (COINS < 100)
            COIN_DISPLAY = "0" + COINS.ToString();
          else
            COIN_DISPLAY = COINS.ToString();

          SLOT = 0;
          foreach(char NUM in COIN_DISPLAY.ToCharArray())
          {
            COIN_COUNTER[SLOT].sprite = GameMaster.GM.UI.PullSprite(NUM.ToString());
            SLOT++;
          }
        }
      break;
      case STATE.BANNERS:
        FRAMES++;
        // 36-step pause after the banners drop, before the player reacts.
        if(FRAMES>=36)
        {
          STATUS = STATE.IDLE;
          REACT();
        }
      break;
      case STATE.PLAYER_ANIM:
        FRAMES--;
        if(FRAMES<=0)
        {
          GameMaster.GM.PC.AnimTrigger("REVIVE");
          DOOR.SetTrigger("OPEN");
          GameMaster.GM.PC.CutsceneLock(false);
          GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
          STATUS = STATE.IDLE;
          if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
            GameMaster.GM.PC.Ball.GO_BONNIE();
        }
      break;
    }
	}

  private void REACT()
  {
    // COINS is the banner count set by DROP: 3 banners give 15000 points and the CHEST animation.
    GameMaster.GM.Save.ADDPOINTS(COINS * 5000);

    GameMaster.GM.PC.AnimBool("LOOKUP", false);
    // 5 or more banners trigger DANCE; 3–4 trigger CHEST, hiding Bonnie's Ball; fewer play
    // nothing. Every branch waits the same 60 steps.
    if (COINS>=5)
    {
      GameMaster.GM.PC.AnimTrigger("DANCE");
      FRAMES = 60;
    }
    else if( COINS >= 3)
    {
      if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
        GameMaster.GM.PC.Ball.Hide(true);
      GameMaster.GM.PC.AnimTrigger("CHEST");
      FRAMES = 60;
    }
    else
      FRAMES = 60;
    STATUS = STATE.PLAYER_ANIM;
  }

  /// <summary>
  /// Walks BANNERS in step with ACD.BANNERS by SLOT. Earned banners get "DROP" and are counted;
  /// unearned ones have their collider disabled.
  /// </summary>
  private void DROP()
  {
    SLOT = 0;
    COINS = 0;
    foreach(Animator BNR in BANNERS)
    {
      if (ACD.BANNERS[SLOT])
      {
        BNR.SetTrigger("DROP");
        COINS++;
      }
      else
        BNR.GetComponent<Collider2D>().enabled = false;
      SLOT++;
    }
    FRAMES = 0;
    STATUS = STATE.BANNERS;
  }

  /// <summary>
  /// Clears the five banner flags and the time and coin totals in the save's ARCADE data.
  /// </summary>
  private void CLEAR_PREV_LEVEL()
  {
    GameMaster.GM.Save.ARCADE.BANNERS[0]= false;
    GameMaster.GM.Save.ARCADE.BANNERS[1] = false;
    GameMaster.GM.Save.ARCADE.BANNERS[2] = false;
    GameMaster.GM.Save.ARCADE.BANNERS[3] = false;
    GameMaster.GM.Save.ARCADE.BANNERS[4] = false;
    GameMaster.GM.Save.ARCADE.TIME = 0;
    GameMaster.GM.Save.ARCADE.COINS = 0;
  }
}

/*
 * Runs the story scenes around several boss fights and decides what each fight's end does to the
 * save data. Each public entry method takes START: true when an encounter begins and false when it
 * ends. A one-time scene is gated by a save flag that is changed before its coroutine starts, so
 * later visits skip the scene and just call AGRO on the boss. The coroutines share one pattern:
 * enter cutscene mode, show a CG, fill the shared Chatter list, hand it to the UI, then wait each
 * frame until UI.Typer reports COMPLETE. They finish by closing the CG, leaving cutscene mode, and
 * then aggroing the boss, completing the level or loading another zone. Chatter is one list reused
 * by every coroutine, so it is cleared before each new batch of lines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class GameMaster : MonoBehaviour {
  /// <summary>
  /// On START the music always switches to tune 14. The intro plays only when CUTSCENE[16] is still
  /// INACTIVE and the active character is BELLE. Any other case aggroes the boss at once.
  /// </summary>
  public void LEER_CUTSCENE(bool START, LEER C) {
    if (START) {
      GM.BGM.PlayTune(14);
      // The flag leaves INACTIVE only inside the BELLE branch. A first visit with another
      // character leaves it INACTIVE, so a later BELLE visit still gets the intro.
      if (Save.Data.CUTSCENE[16] == SaveSystem.Quest.INACTIVE) {
        if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE) {
          // The flag is set before the coroutine starts, so a second START call made while the
          // intro is running, or any later one, goes straight to C.AGRO.
          Save.Data.CUTSCENE[16] = SaveSystem.Quest.STAGE1;
          StartCoroutine(LEER_INTRO(C));
        }
        else C.AGRO();
      }
      else C.AGRO();
    }
    else {
      // At the end of the fight, BELLE hands completion to the LEER_END coroutine with the boss's
      // GameObject. Every other character completes the level right here.
      if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE) {
        LEVEL.BOSS_LONGSHOT_CHECK();
        StartCoroutine(LEER_END(C.gameObject));
      }
      else {
        // Every listed state from LOCKED through STAGE3 moves to STAGE4, for example STAGE1
        // becomes STAGE4. States not listed, such as STAGE4 or QUESTCOMPLETE, match no case and
        // are left as they are.
        switch (GM.Save.Data.Quests[42]) {
          case SaveSystem.Quest.LOCKED:
            GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE4;
            break;


          case SaveSystem.Quest.INACTIVE:
            GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE4;
            break;


          case SaveSystem.Quest.STAGE0:
            GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE4;
            break;


          case SaveSystem.Quest.STAGE1:
            GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE4;
            break;


          case SaveSystem.Quest.STAGE2:
            GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE4;
            break;


          case SaveSystem.Quest.STAGE3:
            GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE4;
            break;
        }
        // The same order as the BELLE branch: the longshot check runs first, then LevelComplete.
        LEVEL.BOSS_LONGSHOT_CHECK();
        LevelComplete(true);
      }
    }
  }

  /// <summary>
  /// The completion state of LEVELS[22] chooses the path. If it is already COMPLETE, the level
  /// completes with a longshot award when undamaged, and the save is not touched. On a first clear,
  /// BELLE gets LEADRA_FORM instead of LevelComplete, and the longshot flag is not set in this
  /// method. Other characters mark the level complete and finish as in the repeat case.
  /// </summary>
  public void RIP_CHIME() {
    if (GM.Save.Data.LEVELS[22].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE) {
      if (LEVEL.UNDAMAGED) LEVEL.LONGSHOT = true;
      LevelComplete(true);
    }
    else if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE) {
      // The level is marked COMPLETE before the coroutine starts, so any later call takes the
      // first branch.
      GM.Save.Data.LEVELS[22].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
      StartCoroutine(LEADRA_FORM());
    }
    else {
      GM.Save.Data.LEVELS[22].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
      if (LEVEL.UNDAMAGED) LEVEL.LONGSHOT = true;
      LevelComplete(true);
    }
  }

  /// <summary>
  /// Only the START path checks CUTSCENE[31], and it sets the flag straight to QUESTCOMPLETE. The
  /// end path always plays the ending version of BONNIE_LEER, whatever the flag holds.
  /// </summary>
  public void BONNIE_LEER_CUTSCENE(bool START, BONNIE_LEER C) {
    if (START) {
      GM.BGM.PlayTune(14);

      if (Save.Data.CUTSCENE[31] == SaveSystem.Quest.INACTIVE) {
        Save.Data.CUTSCENE[31] = SaveSystem.Quest.QUESTCOMPLETE;
        StartCoroutine(BONNIE_LEER(C, START));
      }
      else C.AGRO();
    }
    else StartCoroutine(BONNIE_LEER(C, START));
  }

  /// <summary>
  /// Only START is handled here, so a call with START false does nothing.
  /// </summary>
  public void BONNIE_WREN_CUTSCENE(bool START, BONNIE_WREN C) {
    if (START) {
      GM.BGM.PlayTune(81);

      if (Save.Data.CUTSCENE[32] == SaveSystem.Quest.INACTIVE) {
        Save.Data.CUTSCENE[32] = SaveSystem.Quest.QUESTCOMPLETE;
        StartCoroutine(BONNIE_WREN(C));
      }
      else C.AGRO();
    }
  }
  /// <summary>
  /// Coins are raised to a floor of 500 on every start, for example 120 becomes 500 while 800 stays
  /// 800. On repeat visits, tune 82 and FORCE_RIOT are applied directly, the same two steps the
  /// first-time coroutine reaches just before its own AGRO.
  /// </summary>
  public void BONNIE_COLORGRAVE_CUTSCENE(bool START, BONNIE_COLORGRAVE C) {
    if (START) {
      if (GM.Save.Data.COINS < 500) GM.Save.Data.COINS = 500;

      if (Save.Data.CUTSCENE[33] == SaveSystem.Quest.INACTIVE) {
        Save.Data.CUTSCENE[33] = SaveSystem.Quest.QUESTCOMPLETE;
        StartCoroutine(BONNIE_COLORGRAVE(C));
      }
      else {
        GM.BGM.PlayTune(82);
        PC.FORCE_RIOT();
        C.AGRO();
      }
    }
  }

  /// <summary>
  /// No tune is played before the first-time scene, because the JACK coroutine starts tune 79
  /// partway through its dialogue. Repeat visits play tune 79 here instead.
  /// </summary>
  public void JACK_CUTSCENE(bool START, JACK C) {
    if (START) {
      if (Save.Data.CUTSCENE[34] == SaveSystem.Quest.INACTIVE) {
        Save.Data.CUTSCENE[34] = SaveSystem.Quest.QUESTCOMPLETE;
        StartCoroutine(JACK(C, START));
      }
      else {
        GM.BGM.PlayTune(79);
        C.AGRO();
      }
    }
    else StartCoroutine(JACK(C, START));
  }

  /// <summary>
  /// START picks between the pre-fight scene (CG 130, ending in AGRO) and the post-fight scene (CG
  /// 131, ending in a zone load).
  /// </summary>
  IEnumerator BONNIE_LEER(BONNIE_LEER C, bool START) {
    CUTSCENE(true);
    Chatter.Clear();
    if (START) {
      CG.INITIATE(130, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
      UI.ScreenTransition(false);
      yield return new WaitForSeconds(0.5f);
      
      Chatter.Add(UI.CreateSpeech(2, 0, "WHERE'S BELLE,*CHICKEN WING?", "BONNIE", 6));
      Chatter.Add(UI.CreateSpeech(4, 2, "YOU?" + "*YOU CAME ALL THIS WAY FOR*HER?" + "*WHAT'S WRONG WITH YOU TWO?!" + "*THIS PRISON'S GOING TO BE*YOUR GRAVE.", "LEER", 6));
      // The coroutine stalls here until the player has read every queued line. Each later batch
      // follows the same InitiateChat-then-poll pattern.
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;
      
      // Order of the exit: ScreenTransition(true), a one-second wait, close the CG, then
      // ScreenTransition(false). After that, cutscene mode is left and the boss is aggroed.
      UI.ScreenTransition(true);
      yield return new WaitForSeconds(1);
      CG.CLOSE_CG();
      UI.ScreenTransition(false);
      CUTSCENE(false);
      C.AGRO();
    }
    else {
      // The post-fight branch ends with ZoneLoad to zone 55 at Vector2.zero in the INGAME state,
      // rather than handing control back to the boss.
      CG.INITIATE(131, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
      UI.ScreenTransition(false);
      yield return new WaitForSeconds(0.5f);
      
      
      Chatter.Add(UI.CreateSpeech(2, 0, "SO YOU GUNNA TELL ME WHERE*BELLE IS,*CHICKEN WING?", "BONNIE", 6));
      Chatter.Add(UI.CreateSpeech(4, 2, "WREN WILL FIND YOU." + "*YOU'LL NEVER ESCAPE." + "*YOUR COLOR WILL BE*TAKEN. . ." + "*JUST LIKE HERS WAS. . .", "LEER", 6));
      Chatter.Add(UI.CreateSpeech(2, 8, "COLOR?" + "*HEY!*WAKE UP YOU STUPID BIRD." + "*WHATEVER,*I'LL FIND YOU, BELLE.", "BONNIE", 6));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;

      UI.ScreenTransition(true);
      yield return new WaitForSeconds(1);
      CG.CLOSE_CG();
      CUTSCENE(false);
      GM.ZoneLoad(55, Vector2.zero, GameMaster.STATE.INGAME);
    }
  }

  /// <summary>
  /// This is a single CG (132) with four lines, after which the WREN boss is aggroed. Here Chatter
  /// is cleared after the first wait, rather than at the start as in BONNIE_LEER.
  /// </summary>
  IEnumerator BONNIE_WREN(BONNIE_WREN C) {
    CUTSCENE(true);
    CG.INITIATE(132, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
    UI.ScreenTransition(false);
    yield return new WaitForSeconds(0.5f);

    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(65, 0, "WELL LOOK WHAT I FOUND." + "*SO YOU'RE THE LITTLE BEAST" + "*RUNNING RAMPANT IN OUR HOME.", "WREN", 6));
    Chatter.Add(UI.CreateSpeech(2, 0, "HEY," + "*YOU MUST BE WHO EVERYONE" + "*KEEPS THREATENING ME WITH." + "*WREN RIGHT?", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(2, 0, "HUH." + "*MAYBE I SHOULD'A BEEN" + "*MORE WORRIED.", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(65, 1, "WHAT YOU DID TO LEER," + "*TO CRELON." + "*I DON'T CARE HOW VALUABLE*YOUR COLORS ARE." + "*I'M GOING TO REDUCE YOU*TO AN ASHEN BLACK," + "*AND CAST YOU TO THE*WINDS!", "WREN", 6));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;

    UI.ScreenTransition(true);
    yield return new WaitForSeconds(1);
    CG.CLOSE_CG();
    UI.ScreenTransition(false);
    CUTSCENE(false);
    C.AGRO();
  }

  /// <summary>
  /// A multi-stage scene. It starts with CG 96 and no screen transition, then moves the camera for
  /// CG 90 with a lead-in tune. A CG movement follows, then a transition back to gameplay for more
  /// dialogue. It ends with the transformation sequence before AGRO.
  /// </summary>
  IEnumerator BONNIE_COLORGRAVE(BONNIE_COLORGRAVE C) {
    CUTSCENE(true);
    CG.INITIATE(96, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    yield return new WaitForSeconds(1);

    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(2, 9, "YOU SHOULDN'T BE RUNNING*OFF ON YOUR OWN LITTLE*DUDE." + "*BELLE'S WORRIED ABOUT*YOU.", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(2, 7, "WHAT?", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(2, 6, "WHY ARE YOU ALL PANICKED?" + "*I'M HERE TO DRAG YOU HOME.", "BONNIE", 6));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;

    // The camera is placed at a fixed world point before CG 90 is shown. It keeps z at -1, the
    // same depth used for the camera elsewhere in this class.
    MainCamera.transform.position = new Vector3(3000, -1760, -1);
    CG.INITIATE(90, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
    // PLAY_LEAD_IN is passed two tunes, 69 and 70, and the music then stays on them until tune 82
    // starts before the transformation.
    GM.BGM.PLAY_LEAD_IN(69, 70);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(68, 0, "NOW WHAT DO WE HAVE HERE?", "???", 5));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;

    Chatter.Clear();
    // The movement starts on the CG that is already showing, and the next dialogue batch is queued
    // while it runs.
    CG.START_MOVEMENT(1, Vector3.zero, 1);
    Chatter.Add(UI.CreateSpeech(2, 1, "YOU MUST BE COLORGRAVE.", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(68, 0, "OH?" + "*SO YOU MAGES REMEMBER US?", "COLORGRAVE", 5));
    Chatter.Add(UI.CreateSpeech(2, 0, "LISTEN UP GRAYSCALE," + "*THE ONLY PERSON THAT GETS*TO MESS WITH BELLE AND*CHIME IS ME," + "*SO NEXT TIME YOU THINK*ABOUT TRYING. . .", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(2, 3, "YOU GOTTA GO THROUGH ME*FIRST.", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(68, 0, "IT SEEMS YOU," + "*MY DEAR," + "*ARE CONFUSED ABOUT YOUR*PLACE." + "*SHALL I TEACH YOU?", "COLORGRAVE", 5));
    Chatter.Add(UI.CreateSpeech(2, 0, "I'LL PASS ON THE LECTURE*THANKS." + "*SEE YA.", "BONNIE", 6));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;

    UI.ScreenTransition(true);
    yield return new WaitForSeconds(0.5f);
    CG.CLOSE_CG();
    UI.ScreenTransition(false);
    yield return new WaitForSeconds(0.5f);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(2, 7, ". . .", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(2, 4, ". . .", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(2, 8, "DID THAT NERD NOT CHARGE*THIS ONE?!", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(68, 0, "OH DEAR," + "*SOMETHING NOT QUITE GOING*TO PLAN?", "COLORGRAVE", 5));
    Chatter.Add(UI.CreateSpeech(2, 0, "NAH." + "*I JUST NEED TO GIVE IT TIME*TO WARM UP," + "*THEN I'M OUT OF HERE.", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(68, 0, "AND WHAT MAKES YOU THINK*YOU'LL LIVE LONG ENOUGH TO*SEE THAT?", "COLORGRAVE", 5));
    Chatter.Add(UI.CreateSpeech(2, 0, "CAUSE AFTER THIS," + "*I'M HOME FREE." + "*I CAN GO ALL OUT." + "*HEY CREW!" + "*LET'S RIOT!", "BONNIE", 6));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;

    GM.BGM.PlayTune(82);
    Chatter.Clear();
    // FORCE_BOOST and the XFORM animation trigger fire first. The coroutine then waits 1.1 seconds
    // before CG 133 appears, and another second before the CG movement and FORCE_RIOT.
    PC.FORCE_BOOST(0, 1);
    PC.ANIM.SetTrigger("XFORM");
    yield return new WaitForSeconds(1.1f);
    CG.INITIATE(133, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
    yield return new WaitForSeconds(1);
    CG.START_MOVEMENT(1, Vector3.zero, 0);
    PC.FORCE_RIOT();
    yield return new WaitForSeconds(1);

    Chatter.Add(UI.CreateSpeech(2, 10, "LETS ROCK,*GRAYSCALE!", "BONNIE", 6));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;

    // There is no screen transition here. The CG closes directly once the last line is read, and
    // the boss is aggroed.
    CG.CLOSE_CG();
    CUTSCENE(false);
    C.AGRO();
  }
  
  /// <summary>
  /// START picks between the pre-fight scene (three CGs and a tune change, ending in AGRO) and the
  /// post-fight scene. The post-fight scene loads scene 49 and leaves the player asleep there.
  /// </summary>
  IEnumerator JACK(JACK C, bool START) {
    CUTSCENE(true);
    Chatter.Clear();
    if (START) {
      CG.INITIATE(124, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
      UI.ScreenTransition(false);
      yield return new WaitForSeconds(1);
      
      Chatter.Add(UI.CreateSpeech(74, 0, "WELCOME,*WELCOME," + "*ONE AND ALL," + "*TO THE GREATEST SHOW*YOU'VE EVER SEEN!" + "*WITH OUR STAR NOW ARRIVED," + "*I HOPE YOU LOOK FORWARD" + "*TO ALL WE HAVE IN STORE!", "???", 6));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;
      
      Chatter.Clear();
      CG.INITIATE(125, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
      Chatter.Add(UI.CreateSpeech(1, 2, "WHAT ARE YOU TALKING ABOUT?" + "*I'M NOT PERFORMING FOR" + "*ANYONE!", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(72, 0, "FOR HER FIRST ACT," + "*A DRAMATIC LIFE OR DEATH*STRUGGLE AGAINST OUR DEAR" + "*AND DARLING ABOMINATION!", "???", 3));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;
      
      // The fight tune starts mid-scene, on the third CG, before the final batch of lines.
      GM.BGM.PlayTune(79);
      Chatter.Clear();
      CG.INITIATE(126, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
      Chatter.Add(UI.CreateSpeech(1, 5, "I TOLD YOU I'M NOT- WHAT*IS THAT?", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(74, 1, "DON'T YOU SEE," + "*DEAR?" + "*IT'S JUST LIKE THAT LITTLE*PARASITE THAT YOU KEEP*AROUND." + "*DID YOU NOT KNOW WHAT THEY*ARE?", "???", 6));
      Chatter.Add(UI.CreateSpeech(72, 0, "THEY ARE MONSTERS!" + "*VILE FILTH THAT MUST BE*PURGED!" + "*FAIL TO DO SO AND WE RISK ALL*MAGIC BEING LOST TO THEIR*RELENTLESS HUNGER." + "*BUT WORRY NOT," + "*WITH THE COMING DAWN THE SUN*WILL FINISH THEIR WORK.", "???", 3));
      Chatter.Add(UI.CreateSpeech(1, 10, "I DON'T CARE WHO YOU ARE." + "*I DON'T CARE WHAT YOU WANT." + "*BUT I'LL MAKE SURE YOU*DON'T SEE THIS DAWN YOU*ARE SO LOOKING FORWARD" + "*TO.", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(74, 0, "AND THERE IT IS FOLKS!" + "*THE FIRE ALIGHT WITHIN HER*ONCE MORE!" + "*THE SHOW MUST GO ON!", "???", 6));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;
      
      UI.ScreenTransition(true);
      yield return new WaitForSeconds(1);
      CG.CLOSE_CG();
      UI.ScreenTransition(false);
      CUTSCENE(false);
      C.AGRO();
    }
    else {
      // NON_NPC_QUESTS[4] is set to STAGE2 at the very start of the ending, before any dialogue or
      // scene load.
      GM.Save.Data.NON_NPC_QUESTS[4] = SaveSystem.Quest.STAGE2;
      CG.INITIATE(127, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
      UI.ScreenTransition(false);
      yield return new WaitForSeconds(1);

      Chatter.Add(UI.CreateSpeech(1, 2, "HOW'S THAT FOR A SHOW?" + "*HAPPY NOW?" + "*WHY DON'T YOU STEP OUT INTO" + "*THE SPOTLIGHT AND TAKE A" + "*TURN.", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(74, 1, "SEE?" + "*ISN'T SHE WONDERFUL?", "???", 6));
      Chatter.Add(UI.CreateSpeech(73, 0, "MAKING UP FOR HER LACK OF" + "*MAGIC BY PUSHING HER BODY," + "*AND WORKING WITH AN" + "*ABOMINATION." + "*IMPRESSIVE.", "???", 2));
      Chatter.Add(UI.CreateSpeech(72, 0, "SHE RELIES TOO MUCH ON THAT" + "*BEAST.", "???", 3));
      Chatter.Add(UI.CreateSpeech(1, 10, "YOU ALL LOOK PRETTY" + "*COMFORTABLE FOR BEING NEXT." + "*BUT YOU KEEP TALKING BAD" + "*ABOUT CHIME," + "*AND YOU WON'T HAVE TO WORRY" + "*ABOUT DAWN OR SUNSET," + "*'CAUSE YOU WON'T BE SEEING" + "*EITHER.", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(73, 0, "AND HER SPIRIT IS STRONG.", "???", 2));
      Chatter.Add(UI.CreateSpeech(72, 0, "I CAN'T TELL IF SHE'S SEEKING*DEATH OR JUST TERRIBLE*WITH ASSESSING RISK." + "*WHAT SORT OF MANIAC WOULD*WALK INTO THIS OBVIOUS*TRAP?" + "*PERHAPS SHE TAKES AFTER*YOU.", "???", 3));
      Chatter.Add(UI.CreateSpeech(1, 2, "DON'T IGNORE ME!", "BELLE", 8));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;
      
      // The music is paused across CGs 128 and 118 and resumes only with tune 80 on CG 129.
      GM.BGM.Pause();
      CG.INITIATE(128, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
      Chatter.Clear();
      Chatter.Add(UI.CreateSpeech(74, 1, "OH MY SWEET LITTLE DEAR." + "*WE AREN'T IGNORING YOU." + "*I'VE BEEN WATCHING CLOSE" + "*FOR SO LONG.", "???", 6));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;
      
      CG.INITIATE(118, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
      Chatter.Clear();
      Chatter.Add(UI.CreateSpeech(74, 1, "SHHH SHHH SHHH," + "*GO TO SLEEP MY LITTLE" + "*DEAR." + "*YOU'VE DONE SO WELL.", "???", 6));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;

      BGM.PlayTune(80);
      CG.INITIATE(129, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
      Chatter.Clear();
      Chatter.Add(UI.CreateSpeech(74, 0, "I'M SO PROUD OF YOU.", "???", 6));
      Chatter.Add(UI.CreateSpeech(74, 0, "MY DARLING LITTLE BELLE.", "???", 6));
      Chatter.Add(UI.CreateSpeech(74, 0, "I'LL ALWAYS BE HERE." + "*ALWAYS WATCHING.", "???", 6));
      Chatter.Add(UI.CreateSpeech(72, 0, "SHALL WE TAKE HER*ABOMINATION?", "???", 3));
      Chatter.Add(UI.CreateSpeech(74, 0, "NO NO," + "*WE CAN'T DO THAT." + "*SHE'LL NEVER UNDERSTAND." + "*SHE HAS TO REALIZE WHAT*AN AWFUL CREATURE IT*IS HERSELF.", "???", 6));
      Chatter.Add(UI.CreateSpeech(74, 0, "ONCE THE DAWN COMES," + "*THE RESULT IS THE SAME." + "*ISN'T THAT RIGHT MY*PRECIOUS LITTLE DEAR?" + "*HOW I'VE MISSED YOU." + "*DON'T YOU KNOW I'VE*BEEN WATCHING OVER YOU?", "???", 6));
      Chatter.Add(UI.CreateSpeech(72, 0, "HOW IN THE WORLD DO YOU*THINK SHE'LL EVER COME TO*OUR SIDE?", "???", 3));
      Chatter.Add(UI.CreateSpeech(74, 0, "ONE DAY SHE'LL NEED HELP." + "*HER STRONG WILL ENSURES*ONE DAY OUR ENEMY WILL*BE THE SAME." + "*MY BEAUTIFUL LITTLE BELLE," + "*HOW DID MAGGIE MAKE YOU SO*PERFECT?", "???", 6));
      Chatter.Add(UI.CreateSpeech(73, 0, "IT'S TIME TO PACK UP." + "*WE'VE BEEN HERE TOO*LONG.", "???", 2));
      Chatter.Add(UI.CreateSpeech(74, 0, "I'LL GO TUCK HER INTO BED." + "*MAYBE SHE'LL THINK THIS*WAS ALL JUST A BAD*DREAM.", "???", 6));
      Chatter.Add(UI.CreateSpeech(74, 0, "OH MY SWEET DEAR HOW YOU'VE*GROWN. . ." + "*I CAN'T WAIT UNTIL OUR*REUNION." + "*LET'S LOOK FORWARD TO*THE DAWN." + "*I LOVE YOU.", "???", 6));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;
      
      UI.ScreenTransition(true);
      yield return new WaitForSeconds(1);
      // CurrentScene is set before the async load. The frame-by-frame wait on isDone means the
      // placement code below runs only after scene 49 has loaded.
      CurrentScene = 49;
      ALoad = SceneManager.LoadSceneAsync(49);
      while (!ALoad.isDone) yield return null;
      
      HeldPosition = new Vector2(-256, 168);
      CG.CLOSE_CG();
      // The save is written after the new scene is loaded and the CG is closed, but before the
      // player is moved.
      Save.Save();
      // The player is placed twice. First it goes to (-24, -120) for the forced room check and
      // interaction touch. Then the player, its Ball and the camera all move to (-64, -32), with
      // the camera again at z -1.
      PC.transform.position = new Vector3(-24, -120, 0);
      PC.FORCED_ROOM_CHECK(false);
      PC.FORCED_INT_TOUCH();
      // Gravity is turned off only around the repositioning, the facing change and the SLEEP
      // trigger, and is reset to NULL in the same frame.
      GM.PC.GRAV_MOD = PlayerCharacter.SPECIAL.NO_GRAVITY;
      PC.Ball.transform.position = new Vector3(-64, -32, 0);
      PC.transform.position = new Vector3(-64, -32, 0);
      MainCamera.transform.position = new Vector3(-64, -32, -1);
      PC.ANIM_FACE(MotherBrain.DIRECTION.RIGHT);
      PC.AnimTrigger("SLEEP");
      PC.PSTATUS = PlayerCharacter.STATUS.HANG;
      GM.PC.GRAV_MOD = PlayerCharacter.SPECIAL.NULL;
      UI.ScreenTransition(false);
      // The screen reveals and three seconds pass before the activity returns to ADVENTURE and
      // cutscene mode ends.
      yield return new WaitForSeconds(3);

      UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;
      GM.CUTSCENE(false);
      while (!GM.PC.Grounded) yield return null;
      PC.AnimTrigger("REVIVE");
    }
  }

  /// <summary>
  /// START moves Quests[3] to STAGE6 and runs the event. At the end, BELLE gets LOREBRIGHT_ENDING,
  /// while other characters mark LEVELS[22] complete and finish the level, the same steps as the
  /// non-BELLE branch of RIP_CHIME.
  /// </summary>
  public void LOREBRIGHT_SCENE(bool START) {
    if (START) {
      GM.Save.Data.Quests[3] = SaveSystem.Quest.STAGE6;
      StartCoroutine(LOREBRIGHT_EVENT());
    }
    else {
      if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE) StartCoroutine(LOREBRIGHT_ENDING());
      else {
        GM.Save.Data.LEVELS[22].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
        if (LEVEL.UNDAMAGED) LEVEL.LONGSHOT = true;
        LevelComplete(true);
      }
    }
  }

  /// <summary>
  /// Both the player cutscene lock and cutscene mode are held for the whole event. Both are
  /// released before returning to the overworld.
  /// </summary>
  IEnumerator LOREBRIGHT_EVENT() {
    PC.CutsceneLock(true);
    CUTSCENE(true);
    UI.ScreenTransition(true);
    yield return new WaitForSeconds(1);

    // The teleport, facing change, room check and unlock of LEVELS[61] happen after the screen has
    // transitioned and the one-second wait, before the first CG is shown.
    GM.PC.transform.position = new Vector3(232, 256, 0);
    GM.PC.ANIM_FACE(MotherBrain.DIRECTION.RIGHT);
    PC.FORCED_ROOM_CHECK(false);
    GM.Save.Data.LEVELS[61].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.UNLOCKED;
    CG.INITIATE(81, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    UI.ScreenTransition(false);
    BGM.PlayTune(31);
    yield return new WaitForSeconds(1);

    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(1, 5, "IT'S SO DARK. . ." + "*WHERE ARE WE, CHIME?", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(27, 0, "ANOTHER INTRUDER?" + "*HOW DARE YOU COME HERE!" + "*WHY CAN'T YOU ALL JUST*LEAVE ME ALONE!", "???", 5));
    Chatter.Add(UI.CreateSpeech(1, 6, "I'M SORRY!" + "*I DIDN'T MEAN TO COME HERE," + "*VIVIAN MADE THIS GATE-", "BELLE", 8));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;
    
    Chatter.Clear();
    CG.INITIATE(83, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Add(UI.CreateSpeech(27, 0, "VIVIAN!?" + "*VIVIAN! THAT LITTLE PEST!" + "*SO YOU'RE HERE FOR HER," + "*ARE YOU?", "???", 5));
    Chatter.Add(UI.CreateSpeech(1, 6, "NO!" + "*I'M-", "BELLE", 8));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;
    
    CG.INITIATE(82, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
    // START_MOVEMENT gets 2 as its third argument here, while the Bonnie scenes pass 1 and 0.
    CG.START_MOVEMENT(1, Vector3.zero, 2);
    yield return new WaitForSeconds(1);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(27, 0, "BEGONE!", "???", 5));
    Chatter.Add(UI.CreateSpeech(1, 6, "WAIT!" + "*WHAT ARE YOU DOING TO ME!?", "BELLE", 8));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.Keyboard.COMPLETE) yield return null;
    
    UI.ScreenTransition(true);
    yield return new WaitForSeconds(1);
    CG.CLOSE_CG();
    UI.CLEAR_ROSE();
    CUTSCENE(false);
    PC.CutsceneLock(false);
    // The held position is forced before ReturnOverworld is called, which is the last step of the
    // event.
    GM.FORCE_MOD_HELD(new Vector3(-799, 102));
    GM.ReturnOverworld();
  }
}

/*
 * Shows a banner sprite only when the saved feat matching its SLOT is completed, and, when CHECK
 * is called, brings the AURA NPC over to speak either a hint or a fortune. Each SLOT is mapped by
 * hand to one ELITE_FEATS entry, from ROSEY at index 0 to SUBTITLED at index 4. CHECK starts a
 * cutscene and hands off to FORTUNE or HINT. Those place AURA, start it walking and set STATUS.
 * FixedUpdate then polls AURA every physics step. Once AURA is idle, it ends the cutscene and
 * plays the dialogue gathered in the shared Reading list.
 */
using System.Collections.Generic;
using UnityEngine;

public class BANNER : MonoBehaviour
{
    /// <summary>
    /// Each value is matched to its ELITE_FEATS index by explicit cases in OnEnable and CHECK, and
    /// to its lines in FixedUpdate. A value added without cases in all three switches does nothing.
    /// </summary>
    public enum SLOT { ROSEY, BONNIEVANIA, COMPLETIONIST, SEMI_CURSED, SUBTITLED }
    public SLOT BANNER_SLOT;
    Animator ANIM;
    public NPC AURA;
    /// <summary>
    /// IDLE means nothing is pending. HINT and FORTUNE set the WAIT states, and FixedUpdate clears
    /// them once AURA stops walking.
    /// </summary>
    enum STATE {IDLE, HINT_WAIT, FORTUNE_WAIT}
    STATE STATUS;
    /// <summary>
    /// Runs every time the object is enabled, so visibility follows the save data as it stands
    /// then. An incomplete feat leaves the sprite fully transparent (Color.clear) rather than
    /// disabling the object.
    /// </summary>
    void OnEnable()
    {
        ANIM = GetComponent<Animator>();
        switch (BANNER_SLOT)
        {
            case SLOT.ROSEY:
                if (GameMaster.GM.Save.OverallData.ELITE_FEATS[0] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    GetComponent<SpriteRenderer>().color = Color.white;
                else
                    GetComponent<SpriteRenderer>().color = Color.clear;
                break;
            case SLOT.BONNIEVANIA:
                if (GameMaster.GM.Save.OverallData.ELITE_FEATS[1] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    GetComponent<SpriteRenderer>().color = Color.white;
                else
                    GetComponent<SpriteRenderer>().color = Color.clear;
                break;
            case SLOT.COMPLETIONIST:
                if (GameMaster.GM.Save.OverallData.ELITE_FEATS[2] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    GetComponent<SpriteRenderer>().color = Color.white;
                else
                    GetComponent<SpriteRenderer>().color = Color.clear;
                break;
            case SLOT.SEMI_CURSED:
                if (GameMaster.GM.Save.OverallData.ELITE_FEATS[3] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    GetComponent<SpriteRenderer>().color = Color.white;
                else
                    GetComponent<SpriteRenderer>().color = Color.clear;
                break;
            case SLOT.SUBTITLED:
                if (GameMaster.GM.Save.OverallData.ELITE_FEATS[4] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    GetComponent<SpriteRenderer>().color = Color.white;
                else
                    GetComponent<SpriteRenderer>().color = Color.clear;
                break;
        }
    }
    /// <summary>
    /// Dialogue queue passed to InitiateChat. CHECK clears it so lines from an earlier read are not
    /// shown again.
    /// </summary>
    List<UI.Speech> Reading = new List<UI.Speech>();
    public void CHECK()
    {
        // The cutscene flag stays on from here until FixedUpdate sees AURA idle, covering the
        // whole walk.
        GameMaster.GM.CUTSCENE(true);
        Reading.Clear();
        switch (BANNER_SLOT)
        {
            case SLOT.ROSEY:
                if (GameMaster.GM.Save.OverallData.ELITE_FEATS[0] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    FORTUNE();
                else
                    HINT();
                break;
            case SLOT.BONNIEVANIA:
                if (GameMaster.GM.Save.OverallData.ELITE_FEATS[1] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    FORTUNE();
                else
                    HINT();
                break;
            case SLOT.COMPLETIONIST:
                if (GameMaster.GM.Save.OverallData.ELITE_FEATS[2] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    FORTUNE();
                else
                    HINT();
                break;
            case SLOT.SEMI_CURSED:
                if (GameMaster.GM.Save.OverallData.ELITE_FEATS[3] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    FORTUNE();
                else
                    HINT();
                break;
            case SLOT.SUBTITLED:
                if (GameMaster.GM.Save.OverallData.ELITE_FEATS[4] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    FORTUNE();
                else
                    HINT();
                break;
        }
    }
    /// <summary>
    /// Does nothing while STATUS is IDLE. STATUS is set back to IDLE before the dialogue is built,
    /// so each CHECK builds and starts the dialogue only once.
    /// </summary>
    private void FixedUpdate()
    {
        switch (STATUS)
        {
            case STATE.HINT_WAIT:
                if (AURA.ACTION == NPC.ACTION_STATE.IDLE)
                {
                    STATUS = STATE.IDLE;
                    GameMaster.GM.CUTSCENE(false);
                    // Every hint opens with this shared line, followed by one line chosen by the
                    // slot.
                    Reading.Add(UI.CreateSpeech(71, 0, "YOU MUST PROVE YOURSELF TO*EARN THE KNOWLEDGE THESE*THREADS HIDE.", "AURA", 5));
                    switch (BANNER_SLOT)
                    {
                        case SLOT.ROSEY:
                            Reading.Add(UI.CreateSpeech(71, 0, "TAKE CARE OF THORNS AND*GATHER ALL THE POWER*SCATTERED ACROSS THE ISLAND*TO KNOW THESE THREADS.", "AURA", 5));
                            break;
                        case SLOT.BONNIEVANIA:
                            Reading.Add(UI.CreateSpeech(71, 0, "BE LOST SO THAT YOU CAN BE*SAVED TO KNOW THESE*THREADS.", "AURA", 5));
                            break;
                        case SLOT.COMPLETIONIST:
                            Reading.Add(UI.CreateSpeech(71, 0, "LEAVE NO STONE OR CHALLENGE*UNTOUCHED TO KNOW THESE*THREADS.", "AURA", 5));
                            break;
                        case SLOT.SEMI_CURSED:
                            Reading.Add(UI.CreateSpeech(71, 0, "BEAR TWO CURSES AND CONQUER*ANOTHER TALE TO KNOW THESE*THREADS.", "AURA", 5));
                            break;
                        case SLOT.SUBTITLED:
                            Reading.Add(UI.CreateSpeech(71, 0, "HUMBLE THE BLADE TO KNOW*THESE THREADS.", "AURA", 5));
                            break;
                    }
                    GameMaster.GM.UI.InitiateChat(Reading, UI.QuestionType.NULL);
                }
                break;
            case STATE.FORTUNE_WAIT:
                if (AURA.ACTION == NPC.ACTION_STATE.IDLE)
                {
                    STATUS = STATE.IDLE;
                    GameMaster.GM.CUTSCENE(false);
                    // In the fortune branch, AURA plays its TOUCH trigger, the banner plays SHINE
                    // and a sound is loaded before the dialogue starts.
                    AURA.ANIM_TRIGGER("TOUCH");
                    ANIM.SetTrigger("SHINE");
                    GameMaster.GM.LoadSFX(102);
                    Reading.Add(UI.CreateSpeech(71, 0, "WELL AREN'T YOU SOMETHING.*YOU'VE EARNED THE FORTUNE*BEHIND THIS BANNER.", "AURA", 5));
                    switch (BANNER_SLOT)
                    {
                        case SLOT.ROSEY:
                            Reading.Add(UI.CreateSpeech(71, 0, "THE DEFEATED WILL RETURN*WITH BLOOD DRENCHED INTENT,*TO TURN PLACES OF JOY TO*TRAGEDY.*BUT WITH HIS DEEDS A FAMILY*WILL REUNITE.", "AURA", 5));
                            break;
                        case SLOT.BONNIEVANIA:
                            Reading.Add(UI.CreateSpeech(71, 0, "SHE WHO SEEKS VENGEANCE WILL*RELEASE SEVEN RUINS UPON*THE WORLD.*THE DAWN WILL COME.", "AURA", 5));
                            break;
                        case SLOT.COMPLETIONIST:
                            Reading.Add(UI.CreateSpeech(71, 0, "WORDS IN THE MOUNTAIN*ENSURE ITS OWN DEMISE AND*HER RETURN.*SO SHALL BEGIN THE END OF*THE DREAM.", "AURA", 5));
                            break;
                        case SLOT.SEMI_CURSED:
                            Reading.Add(UI.CreateSpeech(71, 0, "A CHILD'S CRY WILL PIT MOTHER*AGAINST DEMON.*THE DREAMS WILL SURVIVE*BUT ALL TITLES CAST TO THE*WINDS.", "AURA", 5));
                            break;
                        case SLOT.SUBTITLED:
                            Reading.Add(UI.CreateSpeech(71, 0, "BY WORK OF DREADED HAND ALL*LIGHT WILL BE STOLEN.*THE THIEF WILL BE CROWNED.", "AURA", 5));
                            break;
                    }
                    GameMaster.GM.UI.InitiateChat(Reading, UI.QuestionType.NULL);
                }
                break;
        }
    }
    void FORTUNE()
    {
        // If AURA is 156 units or more from the camera, it is snapped horizontally to exactly 156
        // units from the camera on the side it was already on. Vertical distance counts toward the
        // test because it is a 2D distance. Its y is kept and z is set to 0. Example: camera at x
        // 0 and AURA at x 400 on the same y gives a distance of 400, so AURA jumps to x 156 and
        // walks in from there.
        if (Vector2.Distance(AURA.transform.position, GameMaster.GM.MainCamera.transform.position) >= 156f)
        {
            if (AURA.transform.position.x > GameMaster.GM.MainCamera.transform.position.x)
                AURA.transform.position = new Vector3(GameMaster.GM.MainCamera.transform.position.x + 156f, AURA.transform.position.y, 0);
            else
                AURA.transform.position = new Vector3(GameMaster.GM.MainCamera.transform.position.x - 156f, AURA.transform.position.y, 0);
        }
        // AURA's target is 24 units from the banner, on whichever side of the banner AURA
        // currently stands.
        if (AURA.transform.position.x > transform.position.x)
            AURA.WALK_TO(new Vector3(transform.position.x + 24, AURA.transform.position.y, 0), 1);
        else
            AURA.WALK_TO(new Vector3(transform.position.x - 24, AURA.transform.position.y, 0), 1);
        // FixedUpdate waits on this state until AURA reports IDLE.
        STATUS = STATE.FORTUNE_WAIT;
    }
    void HINT()
    {
        // Same snap toward the camera as in FORTUNE.
        if (Vector2.Distance(AURA.transform.position, GameMaster.GM.MainCamera.transform.position) >= 156f)
        {
            if (AURA.transform.position.x > GameMaster.GM.MainCamera.transform.position.x)
                AURA.transform.position = new Vector3(GameMaster.GM.MainCamera.transform.position.x + 156f, AURA.transform.position.y, 0);
            else
                AURA.transform.position = new Vector3(GameMaster.GM.MainCamera.transform.position.x - 156f, AURA.transform.position.y, 0);
        }
        // Unlike FORTUNE, the target is 104 units from the camera, not from the banner, while the
        // side is still picked by comparing AURA with the banner. Example: camera at x 0, banner
        // at x 50 and AURA at x 156 make AURA walk to x 104.
        if (AURA.transform.position.x > transform.position.x)
            AURA.WALK_TO(new Vector3(GameMaster.GM.MainCamera.transform.position.x + 104, AURA.transform.position.y, 0), 1);
        else
            AURA.WALK_TO(new Vector3(GameMaster.GM.MainCamera.transform.position.x - 104, AURA.transform.position.y, 0), 1);
        STATUS = STATE.HINT_WAIT;
    }
}

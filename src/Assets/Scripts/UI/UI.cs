/*
 * Drives the game's sprite-based interface from one component: menu screens with stick navigation,
 * the in-level HUD counters, the screen fader, yes/no questions and a typewriter dialogue box. No
 * text is drawn as a font string. Each value is split into characters, and each character is
 * mapped to a sprite from a font array and written into a fixed array of SpriteRenderers. Update
 * polls the stick for menu moves. FixedUpdate steps the coin counter, the HUD slide, the dialogue
 * typer and the save-screen slide. STATUS, ActiveScreen, Typer and SelectedButton are shared
 * state. Many children are found by hierarchy index, so the prefab's child order matters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using static SaveSystem;
using static PlayerCharacter;

/// <summary>
/// Awake registers this component as GameMaster.GM.UI, so GameMaster.GM must exist before this
/// object wakes. The methods below reach each other through that reference as well as directly.
/// </summary>
public class UI : MonoBehaviour
{
    /// <summary>
    /// Input mode read by Update and the button handlers. It decides whether the stick moves the
    /// selection, whether A activates a button or advances dialogue, and whether face buttons go to
    /// the held interactable.
    /// </summary>
    public UI.UISTATE STATUS;
    /// <summary>
    /// Coarse activity flag. This class sets it to MAINMENU in Awake and in StartMainMenu.
    /// </summary>
    public UI.GAME_ACTIVITY ACTIVITY;


    /// <summary>
    /// Names the screen that is currently built. OpenMenu tears down whatever this names before it
    /// builds the next screen, so this value must match the panel that is really showing.
    /// </summary>
    public MenuScreen ActiveScreen = MenuScreen.NULL;

    /// <summary>
    /// Enter activates this button and MenuNav raycasts from it. Screen changes replace it rather
    /// than clearing it, so a stale button can remain selected when a screen has no build case.
    /// </summary>
    public UIButton SelectedButton; //Keyboard Selection

    /// <summary>
    /// Animator found on child 2 in Awake. It is driven by ScreenTransition, SplashTransition,
    /// DOOR_TRANSITION and FLARE_ON, and it is forced inactive when the pause screen opens.
    /// </summary>
    Animator FaderAnim;
    UIButton SavedButton; //When closing/reopening menus

    /// <summary>
    /// Result of the most recent MenuNav raycast.
    /// </summary>
    RaycastHit2D Ray;
    /// <summary>
    /// Set when a navigation step starts and cleared 0.2 real seconds later by NavDelay. A held
    /// stick therefore moves the selection at most about five times a second, not once per frame.
    /// </summary>
    bool MotionDelay;
    /// <summary>
    /// Mask for the "UI" physics layer. MenuNav can only land on colliders on this layer.
    /// </summary>
    LayerMask UIHit;

    /// <summary>
    /// Digit sprites for the HUD counters. Pull_HUD_Sprite indexes them 0 to 9.
    /// </summary>
    public Sprite[] HUD_TEXT;

    /// <summary>
    /// Font, Font_DELTA and AncientFont share one index layout: digits 0-9, capitals 10-35, a
    /// fallback glyph at 36, punctuation 37-42 and lower case 43-68. Each array therefore needs at
    /// least 69 entries.
    /// </summary>
    public Sprite[] Font, Font_DELTA, AncientFont, AncientFont_DELTA;
    /// <summary>
    /// Pocket item icons. Update_POCKET picks one by fixed index.
    /// </summary>
    public Sprite[] ITEMS;

    /// <summary>
    /// Voice clips indexed by Speech.V_ID. The current speaker's clip is loaded into SFX and
    /// restarted as characters are typed.
    /// </summary>
    public List<AudioClip> VOICES = new List<AudioClip>();

    public List<Sprite> HudSprites;

    GameObject ChatWindow;

    /// <summary>
    /// NamePlate holds the speaker-name cells. CHAT_Text is the dialogue page of KEY_LENGTH ×
    /// KEY_LINES cells. Text is the general cell pool used by DISPLAY_TEXT and the question prompt.
    /// </summary>
    public SpriteRenderer[] NamePlate, CHAT_Text, Text;
    /// <summary>
    /// The line currently being typed. Update_SCORE also uses it as scratch space for the padded
    /// score string.
    /// </summary>
    string Chat;

    /// <summary>
    /// Continue prompt inside the chat window. TEXT_WAIT and TEXT_SECTION_COMPLETE show it, and
    /// every advance or skip hides it.
    /// </summary>
    GameObject InputNoti;

    /// <summary>
    /// ChatSlot indexes the current Speech in FullChat. TSlot is the write cursor into CHAT_Text
    /// and NamePlate. Slot is shared scratch for StartTyping and Update_SCORE. DTSlot and DSlot are
    /// DISPLAY_TEXT's renderer index and column.
    /// </summary>
    int SpeakerID, ExpID, ChatSlot, SSLot, TSlot, Slot, DTSlot, DSlot;
    int TypeCounter;
    int TypeDelay;      //How Many Milliseconds to wait until displaying next character in dialogue

    /// <summary>
    /// InitiateChat copies the caller's speeches into this list, so changes to the caller's list
    /// after the chat starts do not change the conversation.
    /// </summary>
    List<Speech> FullChat = new List<Speech>();
    /// <summary>
    /// 1-based line counter used by DISPLAY_TEXT.
    /// </summary>
    int DCUR_LINE = 1;

    /// <summary>
    /// One dialogue entry: the speaker and expression ids passed to PORTS.LOAD_FACE, the text for
    /// the nameplate, the line itself with '*' as a line break, whether the line draws in the
    /// ancient font, and an index into VOICES.
    /// </summary>
    [System.Serializable]
    public class Speech
    {
        public int SpeakerID;
        public int ExpressionID;
        public string SpeakerName;
        public string Line;
        public bool ANCIENTS;
        public int V_ID;
    }
    float Delay = 0.05f;
    Vector3 ChatOrigin = new Vector3(-75, -39, 0);

    /// <summary>
    /// StartTyping fills this with the current line split into one-character strings, and Key_ID
    /// walks through it.
    /// </summary>
    List<string> KeysToPress = new List<string>();
    
    /// <summary>
    /// AudioSource on this object. It is reused for the dialogue voice, with time reset to 0 before
    /// each play so rapid characters restart the clip.
    /// </summary>
    AudioSource SFX;

    public int Score;
    /// <summary>
    /// One animator per health pip. Update_HP sets their LIVE bool, and the character-switch
    /// methods fire triggers on them.
    /// </summary>
    public Animator[] HP;
    /// <summary>
    /// Rose indicators. UpdateRose and CLEAR_ROSE index 0 to 2 directly, so at least three are
    /// needed.
    /// </summary>
    public Animator[] ROSE;
    /// <summary>
    /// Coin digit cells, filled left to right from a string padded to at least three characters. A
    /// value of 1000 or more needs a fourth cell.
    /// </summary>
    public SpriteRenderer[] CoinCount;
    public SpriteRenderer[] LifeCount;
    public GameObject ResultsScreen;

    /// <summary>
    /// Timer digit cells. SHOW_TIMER and DISPLAY_ARCADE toggle their shared parent object, not the
    /// cells themselves.
    /// </summary>
    public SpriteRenderer[] TIMER;
    /// <summary>
    /// Score cells, written from a string padded to nine digits by Update_SCORE.
    /// </summary>
    public SpriteRenderer[] ScoreDisp;

    public SpriteRenderer[] HUD_RENS;

    public Animator RankDisp;
    /// <summary>
    /// Scratch string reused by the lives, coins, timer and pause counters. Each caller overwrites
    /// it before use.
    /// </summary>
    string TextHold;

    /// <summary>
    /// The yes/no box, found as child 4 in Awake. ASK selects its first child.
    /// </summary>
    public GameObject YesNo;
    /// <summary>
    /// The pending question kind. ChatOver uses it to decide whether the dialogue ends by asking.
    /// Reply dispatches on it and then resets it to NULL.
    /// </summary>
    public QuestionType Question;

    public List<Sprite> UNLOCKED_FEATS;
    public List<Sprite> LOCKED_FEATS;
    /// <summary>
    /// The button to return to after a "no" answer or after closing the feat window. HOLD_BUTTON
    /// sets it, and every OpenMenu call clears it before its teardown pass.
    /// </summary>
    public UIButton HELD_BUTTON;


    /// <summary>
    /// Game-over screen object, shown and hidden by GAME_OVER.
    /// </summary>
    public GAMEOVER_SCREEN GO_SCREEN;
    /// <summary>
    /// HUD animators. Update_POCKET uses index 1 for the pocket slot's USE and APPEAR triggers.
    /// </summary>
    public List<Animator> HUD_ANIMATORS;


    /// <summary>
    /// Typing speed chosen by ApplyTextSpeed. FixedUpdate uses it to pace calls to Type, and Type
    /// uses it for mouth and voice timing.
    /// </summary>
    TextSpeed TXT;
#region Typer

    //Keyboard
    public Keyboard Typer = Keyboard.INACTIVE;
    /// <summary>
    /// Slide state of the HUD. FixedUpdate moves HUD_T only while this is ACTIVTING or HIDING, and
    /// switches it to ACTIVE or HIDDEN on arrival.
    /// </summary>
    public HUD_STATE HUD_VIS;
    /// <summary>
    /// Index of the next character in KeysToPress. It is reset to 0 by StartTyping.
    /// </summary>
    int Key_ID;
    /// <summary>
    /// Number of fixed steps left before FixedUpdate calls Type again.
    /// </summary>
    int KeyB_Frames;
    bool EndWithQuestion;

    /// <summary>
    /// Page geometry and cursor for the typer. KEY_LINES rows of KEY_LENGTH cells are set to 4 × 32
    /// by InitiateChat, giving 128 cells. CUR_LINE is the 1-based row. MOUTH_DEL counts calls
    /// between portrait mouth toggles.
    /// </summary>
    int KEY_LINES, CUR_LINE, KEY_LENGTH; int MOUTH_DEL;
    Vector3 KEY_ORIGIN;
#endregion


    /// <summary>
    /// Digit cells for the pause screen's collectable counts. They are filled in one pass as groups
    /// of 2, 2, 3 and 2 digits.
    /// </summary>
    public SpriteRenderer[] PAUSE_COUNTERS;

    /// <summary>
    /// Portrait controller inside the chat window. It loads faces, toggles the mouth while typing
    /// and stops talking when typing pauses or ends.
    /// </summary>
    public PORTRAIT_CONTROL PORTS;
    public CARD_GAME CARDS;
    Transform HUD_T;

    public SpriteRenderer TITLE_ART;

    /// <summary>
    /// While this is ANCIENTS, PullSprite and Pull_BLACK_Sprite draw from AncientFont. It is set
    /// per speech and reset to COMMON when a conversation ends or is skipped.
    /// </summary>
    LANGUAGE CURRENT_LANGUAGE;

#region Currency

    /// <summary>
    /// The coin value currently drawn. The FixedUpdate counter walks it toward the saved total, and
    /// Update_COINS snaps it there.
    /// </summary>
    int CURRENCY;
    string CURRENCY_STRING;
    /// <summary>
    /// AudioSource on child 10, played on each coin counter tick.
    /// </summary>
    AudioSource COIN_SFX;
#endregion

    /// <summary>
    /// Caches children by index: 1 is the HUD root, 2 the fader, 3 the chat window (portraits at
    /// its child 0, prompt at 3/4), 4 the yes/no box, 6/4 the tooltip and 10 the coin sound. HUD_T
    /// must be assigned before DISPLAY_ARCADE runs at the end. The Text array must already be
    /// filled in the inspector because CLEAR_TEXT runs here.
    /// </summary>
    private void Awake()
    {
        FaderAnim = transform.GetChild(2).GetComponent<Animator>();
        // Registered before the later calls, some of which reach this object again through
        // GameMaster.GM.UI.
        GameMaster.GM.UI = this;
        UIHit = LayerMask.GetMask("UI");
        SFX = GetComponent<AudioSource>();
        COIN_SFX = transform.GetChild(10).GetComponent<AudioSource>();
        ChatWindow = transform.GetChild(3).gameObject;
        // The chat window is hidden at start. PORTS and InputNoti are still found inside it,
        // because Transform.GetChild also returns inactive children.
        ChatWindow.SetActive(false);
        HUD_T = transform.GetChild(1);

        PORTS = ChatWindow.transform.GetChild(0).GetComponent<PORTRAIT_CONTROL>();
        InputNoti = ChatWindow.transform.GetChild(3).GetChild(4).gameObject;
        YesNo = transform.GetChild(4).gameObject;

        CLEAR_TEXT();
        GameMaster.GM.UI.ACTIVITY = GAME_ACTIVITY.MAINMENU;
        TTW = transform.GetChild(6).GetChild(4).GetComponent<TOOLTIP_WINDOW>();
        // The tooltip starts hidden; OpenMenu hides it again each time the pause screen opens.
        TTW.gameObject.SetActive(false);

        // Hides the score, arcade and timer groups until a mode turns them on.
        DISPLAY_ARCADE(false);
    }

    /// <summary>
    /// Four states share one navigation rule. When MotionDelay is clear, the first non-zero axis,
    /// checked in the order +X, −X, +Y, −Y, becomes a one-unit direction for MenuNav. A diagonal
    /// input therefore always moves horizontally. All other states ignore the stick.
    /// </summary>
    void Update()
    {
        switch (STATUS)
        {
            case UISTATE.MAINMENU:
                if (MotionDelay == false)
                {
                    if (InputManager.IM.X > 0 || InputManager.IM.X < 0 || InputManager.IM.Y > 0 || InputManager.IM.Y < 0)
                    {
                        if(InputManager.IM.X > 0)
                        {
                            // MotionDelay is set before MenuNav so no second step starts until
                            // NavDelay, or MenuNav's no-selection path, clears it.
                            MotionDelay = true;
                            MenuNav(new Vector2(1, 0));
                        }
                        else if (InputManager.IM.X < 0)
                        {
                            MotionDelay = true;
                            MenuNav(new Vector2(-1, 0));
                        }
                        else if (InputManager.IM.Y > 0)
                        {
                            MotionDelay = true;
                            MenuNav(new Vector2(0, 1));
                        }
                        else if (InputManager.IM.Y < 0)
                        {
                            MotionDelay = true;
                            MenuNav(new Vector2(0, -1));
                        }
                    }
                }
            break;

            case UISTATE.PAUSEMENU:
                if (MotionDelay == false)
                {
                    if (InputManager.IM.X > 0 || InputManager.IM.X < 0 || InputManager.IM.Y > 0 || InputManager.IM.Y < 0)
                    {
                        if (InputManager.IM.X > 0)
                        {
                            MotionDelay = true;
                            MenuNav(new Vector2(1, 0));
                        }
                        else if (InputManager.IM.X < 0)
                        {
                            MotionDelay = true;
                            MenuNav(new Vector2(-1, 0));
                        }
                        else if (InputManager.IM.Y > 0)
                        {
                            MotionDelay = true;
                            MenuNav(new Vector2(0, 1));
                        }
                        else if (InputManager.IM.Y < 0)
                        {
                            MotionDelay = true;
                            MenuNav(new Vector2(0, -1));
                        }
                    }
                }
            break;

            case UISTATE.CARD_GAME:
                if (MotionDelay == false)
                {
                    if (InputManager.IM.X > 0 || InputManager.IM.X < 0 || InputManager.IM.Y > 0 || InputManager.IM.Y < 0)
                    {
                        if (InputManager.IM.X > 0)
                        {
                            MotionDelay = true;
                            MenuNav(new Vector2(1, 0));
                        }
                        else if (InputManager.IM.X < 0)
                        {
                            MotionDelay = true;
                            MenuNav(new Vector2(-1, 0));
                        }
                        else if (InputManager.IM.Y > 0)
                        {
                            MotionDelay = true;
                            MenuNav(new Vector2(0, 1));
                        }
                        else if (InputManager.IM.Y < 0)
                        {
                            MotionDelay = true;
                            MenuNav(new Vector2(0, -1));
                        }
                    }
                }
            break;

            // The yes/no state uses the same rule, so the stick moves between the yes/no box's
            // buttons.
            case UISTATE.YESNO:
                if (MotionDelay == false)
                    {
                        if (InputManager.IM.X > 0 || InputManager.IM.X < 0 || InputManager.IM.Y > 0 || InputManager.IM.Y < 0)
                        {
                            if (InputManager.IM.X > 0)
                            {
                                MotionDelay = true;
                                MenuNav(new Vector2(1, 0));
                            }
                            else if (InputManager.IM.X < 0)
                            {
                                MotionDelay = true;
                                MenuNav(new Vector2(-1, 0));
                            }
                            else if (InputManager.IM.Y > 0)
                            {
                                MotionDelay = true;
                                MenuNav(new Vector2(0, 1));
                            }
                            else if (InputManager.IM.Y < 0)
                            {
                                MotionDelay = true;
                                MenuNav(new Vector2(0, -1));
                            }
                        }
                    }
            break;

            // The dialogue, locked and inactive states ignore stick input.
            default:
            break;
        }
    }

    /// <summary>
    /// Switches only between ACTIVE and PAUSED. A typer that is WAITING, COMPLETE or INACTIVE is
    /// left alone, so unpausing cannot restart a line that had already stopped.
    /// </summary>
    public void PAUSE_TYPING(bool YES)
    {
        if (YES)
        {
            if (Typer == Keyboard.ACTIVE)
                Typer = Keyboard.PAUSED;
        }
        else
        {
            if (Typer == Keyboard.PAUSED)
                Typer = Keyboard.ACTIVE;
        }
    }

    /// <summary>
    /// Swaps the HUD_RENS[7] sprite and sends the BONNIE trigger to every HP animator. BELLE is
    /// reset first so a still-pending BELLE trigger cannot switch the pips back.
    /// </summary>
    public void GO_BONNIE()
    {
        HUD_RENS[7].sprite = HudSprites[113];
        foreach(Animator A in HP)
        {
            A.ResetTrigger("BELLE");
            A.SetTrigger("BONNIE");
        }
    }

    /// <summary>
    /// Mirrors GO_BONNIE for BELLE, and also reapplies the saved player colour through
    /// C_CNTRL.SET_HUD.
    /// </summary>
    public void GO_BELLE()
    {
        HUD_RENS[7].sprite = HudSprites[114];
        GameMaster.GM.C_CNTRL.SET_HUD(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);

        foreach(Animator A in HP)
        {
            A.ResetTrigger("BONNIE");
            A.SetTrigger("BELLE");
        }
    }

    /// <summary>
    /// Sends the EMA trigger to every HP animator and swaps the HUD_RENS[7] sprite.
    /// </summary>
    public void GO_EMA()
    {
        HUD_RENS[7].sprite = HudSprites[115];
        foreach(Animator A in HP)
        {
            A.SetTrigger("EMA");
        }
    }

    /// <summary>
    /// Runs four independent jobs on each physics step, in this order: the coin counter, the HUD
    /// slide, the dialogue typer and the save-screen slide.
    /// </summary>
    private void FixedUpdate() 
    {
        // COIN_FRAMES drops by one each step, and a tick happens when it goes below zero, after
        // which it is reloaded with 3. Ticks therefore fall on every fourth step (3, 2, 1, 0, −1).
        // When the counter starts at 0, the first step ticks at once.
        if (COIN_COUNTER == Keyboard.ACTIVE)
        {
            COIN_FRAMES--;
            if (COIN_FRAMES < 0)
            {
                COIN_FRAMES = 3;
                // Each tick moves a tenth of the remaining gap (integer division), clamped to
                // 1..100. Example: drawn 0, saved 250 gives steps of 25, then 22 (225/10), then
                // 20, and so on. A gap under 10 moves 1 at a time, and a gap of 5000 moves 100.
                // The same rule works when the total drops.
                CURRENCY = Mathf.RoundToInt(Mathf.MoveTowards(CURRENCY, GameMaster.GM.Save.Data.COINS, Mathf.Clamp(Mathf.Abs(GameMaster.GM.Save.Data.COINS - CURRENCY) / 10, 1, 100)));
                CSLOT = 0;
                CURRENCY_STRING = CURRENCY.ToString();
                // Pads to at least three digits, so 7 becomes "007" and 42 becomes "042". Larger
                // values use one cell per digit.
                if (CURRENCY < 10)
                {
                    CURRENCY_STRING = ("00" + CURRENCY_STRING);
                }
                else if (CURRENCY < 100)
                {
                    CURRENCY_STRING = ("0" + CURRENCY_STRING);
                }

                foreach (char Letter in CURRENCY_STRING.ToCharArray())
                {
                    CoinCount[CSLOT].sprite = Pull_HUD_Sprite(Letter.ToString());
                    CSLOT++;
                }

                // The coin sound restarts from 0 on every tick, so quick ticks give a rattle
                // rather than overlapping clips.
                COIN_SFX.time = 0;
                COIN_SFX.Play();

                // The counter stops once the drawn value equals the saved total. The sound has
                // already played for this final tick.
                if (CURRENCY == GameMaster.GM.Save.Data.COINS)
                    COIN_COUNTER = Keyboard.INACTIVE;
            }
        }


        // HUD_T moves 1 unit per step toward y 48 (shown) or y 64 (hidden), so a full slide takes
        // 16 steps. The state changes only on exact arrival, which MoveTowards guarantees.
        switch (HUD_VIS)
        {
            case HUD_STATE.ACTIVTING:
                HUD_T.localPosition = Vector3.MoveTowards(HUD_T.localPosition, new Vector3(0, 48, 0), 1);
                if (HUD_T.localPosition == new Vector3(0, 48, 0))
                {
                    HUD_VIS = HUD_STATE.ACTIVE;
                }
            break;
            case HUD_STATE.HIDING:
                HUD_T.localPosition = Vector3.MoveTowards(HUD_T.localPosition, new Vector3(0, 64, 0), 1);
                if (HUD_T.localPosition == new Vector3(0, 64, 0))
                {
                    HUD_VIS = HUD_STATE.HIDDEN;
                }
            break;
        }

        //TEXT
        if (Typer == Keyboard.ACTIVE)
        {
            // At stepped speeds, Type runs and then KeyB_Frames is reloaded and counted down once
            // per step. With FiveFrame a character appears every sixth step, and with OneFrame
            // every second step. INSTANT has no reload case, so the counter stays at zero and Type
            // runs every step. NoFrame calls Type every step through the else branch.
            if (TXT != TextSpeed.NoFrame)
            {
                if (KeyB_Frames <= 0)
                {
                    Type();
                    switch (TXT)
                    {
                        case TextSpeed.FiveFrame:   KeyB_Frames = 5; break;
                        case TextSpeed.FourFrame:   KeyB_Frames = 4; break;
                        case TextSpeed.ThreeFrame:  KeyB_Frames = 3; break;
                        case TextSpeed.TwoFrame:    KeyB_Frames = 2; break;
                        case TextSpeed.OneFrame:    KeyB_Frames = 1; break;
                    }
                }
                else
                    KeyB_Frames--;
            }
            else
            Type();
        }

        // Three children of the menu container move 6 × fixedDeltaTime of their remaining distance
        // each step, which is 12% at a 0.02 s step, and are pixel-locked. Child 0 leaves toward x
        // −256, the saves panel (child 1) arrives at 0, and child 5 settles at −76.
        if (STATUS == UISTATE.SAVES_TRANSITION)
        {
            transform.GetChild(0).GetChild(1).GetChild(0).localPosition = MotherBrain.MB.PixelLock(Vector3.LerpUnclamped(transform.GetChild(0).GetChild(1).GetChild(0).localPosition, -(Vector3.right * 256), 6 * Time.fixedDeltaTime));
            transform.GetChild(0).GetChild(1).GetChild(1).localPosition = MotherBrain.MB.PixelLock(Vector3.LerpUnclamped(transform.GetChild(0).GetChild(1).GetChild(1).localPosition, Vector3.zero, 6 * Time.fixedDeltaTime));
            transform.GetChild(0).GetChild(1).GetChild(5).localPosition = MotherBrain.MB.PixelLock(Vector3.LerpUnclamped(transform.GetChild(0).GetChild(1).GetChild(5).localPosition, -(Vector3.right * 76), 6 * Time.fixedDeltaTime));
            // A lerp only approaches its target. Once the saves panel is within 5 units, every
            // element is also pushed 1 unit left per step, so the x ≤ 0 exit below is always
            // reached.
            if (transform.GetChild(0).GetChild(1).GetChild(1).localPosition.x <= 5)
            {
                transform.GetChild(0).GetChild(1).GetChild(0).localPosition -= Vector3.right;
                transform.GetChild(0).GetChild(1).GetChild(1).localPosition -= Vector3.right;
                transform.GetChild(0).GetChild(1).GetChild(5).localPosition -= Vector3.right;
            }

            // On arrival, control returns to the UI game state, the outgoing splash is hidden, the
            // first save button is selected and normal menu navigation resumes.
            if ((transform.GetChild(0).GetChild(1).GetChild(1).localPosition == Vector3.zero && transform.GetChild(0).GetChild(1).GetChild(5).localPosition == -(Vector3.right * 76) )|| transform.GetChild(0).GetChild(1).GetChild(1).localPosition.x <= 0)
            {
                GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.UI);
                transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(true);
                SelectedButton = transform.GetChild(0).GetChild(1).GetChild(1).GetChild(0).GetComponent<UIButton>();
                SelectedButton.SelectButton();
                STATUS = UISTATE.MAINMENU;
                ActiveScreen = MenuScreen.SAVES;
            }
        }
    }

    /// <summary>
    /// Sets the start positions (saves panel at x 256, child 5 at x 180), shows the saves panel and
    /// locks the game state. The SAVES_TRANSITION branch of FixedUpdate then performs the slide.
    /// </summary>
    public void MAIN_TRANSITION()
    {
        transform.GetChild(0).GetChild(1).GetChild(1).localPosition = Vector3.right * 256;
        transform.GetChild(0).GetChild(1).GetChild(5).localPosition = Vector3.right * 180;
        transform.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(true);
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
        STATUS = UISTATE.SAVES_TRANSITION;
    }

    /// <summary>
    /// Leads to one of three outcomes. PAX_DEMO builds start an arcade run as BELLE on a temporary
    /// save. Once ELITE_FEATS[1] is completed, the mode-select panel opens. Otherwise the current
    /// GMODE starts at once, as either a new adventure or an arcade run.
    /// </summary>
    public void OPEN_MODE_SELECT()
    {
        print("STEP TWO");
        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.PAX_DEMO)
        {
            GameMaster.GM.Save.TEMP_SAVE();
            GameMaster.GM.GMODE = GameMaster.GAME_MODE.ARCADE;
            GameMaster.GM.START_ARCADE(PlayerCharacter.CHARACTER.BELLE);
            return;
        }

        GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);

        // The mode-select panel replaces the saves panel. Its children 0 and 1 are shown one at a
        // time to match the current GMODE, child 2 is always shown, and child 4 gets the first
        // selection.
        if (GameMaster.GM.Save.OverallData.ELITE_FEATS[1] == ACHIEVEMENT.COMPLETED) 
        {
            transform.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(false);
            transform.GetChild(0).GetChild(1).GetChild(6).gameObject.SetActive(true);
            if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ADVENTURE)
            {
                transform.GetChild(0).GetChild(1).GetChild(6).GetChild(0).gameObject.SetActive(true);
                transform.GetChild(0).GetChild(1).GetChild(6).GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                transform.GetChild(0).GetChild(1).GetChild(6).GetChild(1).gameObject.SetActive(true);
                transform.GetChild(0).GetChild(1).GetChild(6).GetChild(0).gameObject.SetActive(false);
            }
            transform.GetChild(0).GetChild(1).GetChild(6).GetChild(2).gameObject.SetActive(true);
            SelectedButton = transform.GetChild(0).GetChild(1).GetChild(6).GetChild(4).GetComponent<UIButton>();
            SelectedButton.SelectButton();
            STATUS = UISTATE.MAINMENU;
            ActiveScreen = MenuScreen.MODE_SELECT;
            return;
        }
        else
        {
            print("STEP three");
            // Without the mode-select feat, the mode already set in GMODE is launched directly.
            if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE) 
            {
                print("STEP four a");
                GameMaster.GM.START_ARCADE(PlayerCharacter.CHARACTER.BELLE);
            }
            else
            {    
                print("STEP four b");
                GameMaster.GM.NEW_ADVENTURE(true);
            }
        }
    }

    /// <summary>
    /// Remembers where to return after a "no" answer. When Reply can take a "no" path for an exit
    /// or delete question, this must be called before ASK, because those branches call SelectButton
    /// on HELD_BUTTON.
    /// </summary>
    public void HOLD_BUTTON(UIButton B)
    {
        HELD_BUTTON = B;
    }

    /// <summary>
    /// Sets and highlights a selection directly; unlike MenuNav, it does not deselect the previous
    /// button.
    /// </summary>
    public void SELECT_BUTTON(UIButton B)
    {
        SelectedButton = B;
        SelectedButton.SelectButton();
    }

    /// <summary>
    /// Casts a 2D ray up to 600 units from the selected button along Dir, against the UI layer
    /// only. The UIButton on the first collider hit becomes the selection and sound 0 plays.
    /// CollHide is called with true on the current button before the cast and false after it. With
    /// no selection, MotionDelay is cleared at once, because no NavDelay is started.
    /// </summary>
    void MenuNav(Vector2 Dir)
    {
        if (SelectedButton != null)
        {
            // NavDelay starts even when the ray hits nothing, so failed moves are rate-limited as
            // well.
            StartCoroutine(NavDelay());
            SelectedButton.CollHide(true);
            Ray = Physics2D.Raycast(SelectedButton.transform.position, Dir, 600, UIHit);
            if (Ray.collider != null)
            {
                GameMaster.GM.LoadSFX(0);
                SelectedButton.DeselectButton();
                SelectedButton.CollHide(false);
                // The hit object must carry a UIButton, because SelectButton is called on it in
                // the next line.
                SelectedButton = Ray.collider.gameObject.GetComponent<UIButton>();
                SelectedButton.SelectButton();
            }
            else
            {
                SelectedButton.CollHide(false);
            }
        }
        else
        {
            MotionDelay = false;
        }
    }

    /// <summary>
    /// WaitForSecondsRealtime uses unscaled time, so the delay still ends while Time.timeScale is
    /// 0.
    /// </summary>
    IEnumerator NavDelay()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        MotionDelay = false;
    }

    /// <summary>
    /// With START, hides the menu root, shows the HUD and refreshes the pocket, lives and coins.
    /// HUD_T is placed at y 48 and HUD_VIS set to ACTIVTING, so the next FixedUpdate finds it
    /// already at its target and marks it ACTIVE. With false, the menu root comes back with the
    /// saves panel hidden.
    /// </summary>
    public void InitiateHUD(bool START)
    {
        if (START)
        {
            HUD_T.localPosition = new Vector3(0, 48, 0);

            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
            Update_POCKET(GameMaster.GM.Save.Data.EQUIPPED_POCKET);
            Update_LIVES();
            Update_COINS(GameMaster.GM.Save.Data.COINS);
            HUD_VIS = HUD_STATE.ACTIVTING;
            // Only BONNIE needs a trigger at HUD start.
            if (GameMaster.GM.PC.ACTIVE_CHARACTER == CHARACTER.BONNIE)
            {
                foreach(Animator A in HP)
                {
                    A.ResetTrigger("BELLE");
                    A.SetTrigger("BONNIE");
                }
            }
        }
        else
        {
            // Returning to the menu hides the saves panel, so the next MAIN_TRANSITION can show it
            // from its start position.
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows or hides the game-over screen to match the flag.
    /// </summary>
    public void GAME_OVER(bool TRUE)
    {
        if (TRUE)
        {
            GO_SCREEN.gameObject.SetActive(true);
        }
        else
        {
            GO_SCREEN.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Turns all three rose indicators off.
    /// </summary>
    public void CLEAR_ROSE()
    {
        ROSE[0].SetBool("LIVE",false);
        ROSE[1].SetBool("LIVE",false);
        ROSE[2].SetBool("LIVE",false);
    }
    /// <summary>
    /// Copies the three rose flags of the current level from save data onto ROSE[0..2]. A
    /// COLLECTABLE value other than UNCOLLECTED or COLLECTED leaves that indicator as it was. In
    /// PASSIVE regions all three are turned off.
    /// </summary>
    public void UpdateRose()
    {
        if (GameMaster.GM.LEVEL.REGION != LEVELCONTROL.LEVEL_DATA.PASSIVE)
        {
            COLLECTABLE A = GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LevelID].FIRSTROSE;
            switch (A)
            {
                case COLLECTABLE.UNCOLLECTED:
                    ROSE[0].SetBool("LIVE",false);
                break;
                case COLLECTABLE.COLLECTED:
                    ROSE[0].SetBool("LIVE",true);
                break;
            }
            A = GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LevelID].SECONDROSE;
            switch (A)
            {
                case COLLECTABLE.UNCOLLECTED:
                    ROSE[1].SetBool("LIVE",false);
                break;
                case COLLECTABLE.COLLECTED:
                    ROSE[1].SetBool("LIVE",true);
                break;
            }
            A = GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LevelID].THIRDROSE;
            switch (A)
            {
                case COLLECTABLE.UNCOLLECTED:
                    ROSE[2].SetBool("LIVE",false);
                break;
                case COLLECTABLE.COLLECTED:
                    ROSE[2].SetBool("LIVE",true);
                break;
            }
        }
        else
        {
            ROSE[0].SetBool("LIVE",false);
            ROSE[1].SetBool("LIVE",false);
            ROSE[2].SetBool("LIVE",false);
        }
    }

    /// <summary>
    /// START sends EMA to every HP pip; otherwise each pip gets RESET.
    /// </summary>
    public void DODGEBALL_HP(bool START)
    {
        if (START) 
        {
            foreach (Animator A in HP)
            {
                A.SetTrigger("EMA");
            }
        }
        else     
        {
            foreach (Animator A in HP)
            {
                A.SetTrigger("RESET");
            }
        }
    }

    /// <summary>
    /// Turns on the first PC.HP pips and turns off the rest. Example with three pips and HP 2: LIVE
    /// is true, true, false. Zero or negative HP turns every pip off.
    /// </summary>
    public void Update_HP()
    {
        int HPNO = GameMaster.GM.PC.HP;
        if (GameMaster.GM.PC.ACTIVE_CHARACTER == CHARACTER.BONNIE)
        {
            foreach (Animator A in HP)
            {
                if (HPNO > 0)
                {
                    A.SetBool("LIVE",true);
                    HPNO -= 1;
                }
                else
                {
                    A.SetBool("LIVE",false);
                }
            }
        }
        else
        {
            foreach (Animator A in HP)
            {
                if (HPNO > 0)
                {
                    A.SetBool("LIVE",true);
                    HPNO -= 1;
                }
                else
                {
                    A.SetBool("LIVE",false);
                }
            }
        }
    }

    /// <summary>
    /// HUD child 2 stays hidden on PAX_DEMO whatever ACTIVATE is. HUD child 1 and the timer group
    /// follow ACTIVATE, and showing them also redraws the score.
    /// </summary>
    public void DISPLAY_ARCADE(bool ACTIVATE)
    {
        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.PAX_DEMO)
        {
            HUD_T.GetChild(2).gameObject.SetActive(false);
        }
        else
        {
            HUD_T.GetChild(2).gameObject.SetActive(ACTIVATE);
        }
        HUD_T.GetChild(1).gameObject.SetActive(ACTIVATE);
		TIMER[0].transform.parent.gameObject.SetActive(ACTIVATE);

        if (ACTIVATE)
        {
            Update_SCORE();
        }
    }

    /// <summary>
    /// Pads the arcade score with leading zeros to nine digits and draws each digit with
    /// Pull_BLACK_Sprite. Example: 1234 becomes "000001234". Scores of 100000000 and above are
    /// drawn as they are.
    /// </summary>
    public void Update_SCORE()
    {
        int Ticker = 0;

        Slot = GameMaster.GM.Save.ARCADE.SCORE;
        if (Slot < 10)
            { Chat = "00000000" + Slot.ToString(); }
        else if (Slot < 100)
            { Chat = "0000000" + Slot.ToString(); }
        else if (Slot < 1000)
            { Chat = "000000" + Slot.ToString(); }
        else if (Slot < 10000)
            { Chat = "00000" + Slot.ToString(); }
        else if (Slot < 100000)
            { Chat = "0000" + Slot.ToString(); }
        else if (Slot < 1000000)
            { Chat = "000" + Slot.ToString(); }
        else if (Slot < 10000000)
            { Chat = "00" + Slot.ToString(); }
        else if (Slot < 100000000)
            { Chat = "0" + Slot.ToString(); }
        else
            { Chat = Slot.ToString(); }

        Ticker = 0;
        foreach (char Letter in Chat.ToCharArray())
        {
            ScoreDisp[Ticker].sprite = Pull_BLACK_Sprite(Letter.ToString());
            Ticker++;
        }
    }

    /// <summary>
    /// Starts the FixedUpdate coin counter, which walks the drawn value toward the saved coin total
    /// one tick at a time.
    /// </summary>
    public void DRAIN_CURRENCY(int START_COINS)
    {
        COIN_COUNTER = Keyboard.ACTIVE;
    }

    /// <summary>
    /// Starts the same FixedUpdate coin counter as DRAIN_CURRENCY; the direction of the count comes
    /// from the saved total.
    /// </summary>
    public void WIN_CURRENCY(int START_COINS)
    {
        COIN_COUNTER = Keyboard.ACTIVE;
    }

    IEnumerator CurrencyAnimate()
    {
        COUNTING = true;
        while (CURRENCY != GameMaster.GM.Save.Data.COINS)
        {
            CURRENCY = Mathf.RoundToInt(Mathf.MoveTowards(CURRENCY, GameMaster.GM.Save.Data.COINS, Mathf.Clamp(Mathf.Abs(GameMaster.GM.Save.Data.COINS - CURRENCY) / 10, 1, 100)));

            int Ticker = 0;
            CURRENCY_STRING = CURRENCY.ToString();
            if (CURRENCY < 10)
            {
                CURRENCY_STRING = ("00" + CURRENCY_STRING);
            }
            else if (CURRENCY < 100)
            {
                CURRENCY_STRING = ("0" + CURRENCY_STRING);
            }

            foreach (char Letter in CURRENCY_STRING.ToCharArray())
            {
                CoinCount[Ticker].sprite = Pull_HUD_Sprite(Letter.ToString());
                Ticker++;
            }

            if (GameMaster.GM.PC.ACTIVE_CHARACTER != CHARACTER.RIOT)
            {
                COIN_SFX.time = 0;
                COIN_SFX.Play();
            }
            yield return new WaitForSeconds(0.05f);
        }
        COUNTING = false;
    }

    

    /// <summary>
    /// Blanks every cell, then writes the arcade lives. Values below 10 get a leading space, so 3
    /// is drawn as " 3", and the space falls through Pull_BLACK_Sprite to its fallback glyph. While
    /// CURRENT_LANGUAGE is ANCIENTS, these digits come from AncientFont.
    /// </summary>
    public void Update_LIVES()
    {
        foreach (SpriteRenderer S in LifeCount)
        {
            S.sprite = Font[36];
        }

        int Ticker = 0;
        TextHold = GameMaster.GM.Save.ARCADE.LIVES.ToString();
        if (GameMaster.GM.Save.ARCADE.LIVES < 10)
        {
            TextHold = (" " + TextHold);
        }
        foreach (char Letter in TextHold.ToCharArray())
        {
            LifeCount[Ticker].sprite = Pull_BLACK_Sprite(Letter.ToString());
            Ticker++;
        }
    }

    /// <summary>
    /// Redraws the coin cells straight from the saved total, padded to three digits.
    /// </summary>
    public void Update_COINS(int AMT)
    {
        foreach (SpriteRenderer S in CoinCount)
        {
            S.sprite = Font[36];
        }

        int Ticker = 0;
        TextHold = GameMaster.GM.Save.Data.COINS.ToString();
        if (GameMaster.GM.Save.Data.COINS < 10)
        {
            TextHold = ("00" + TextHold);
        }
        else if (GameMaster.GM.Save.Data.COINS < 100)
        {
            TextHold = ("0" + TextHold);
        }
        foreach (char Letter in TextHold.ToCharArray())
        {
            CoinCount[Ticker].sprite = Pull_HUD_Sprite(Letter.ToString());
            Ticker++;
        }

        // Syncs the animated value to the save, so the FixedUpdate counter has nothing to count
        // until the save changes again.
        CURRENCY = GameMaster.GM.Save.Data.COINS;
    }

    /// <summary>
    /// Picks the pocket icon from ITEMS. Artifact items use one index while PC.ARTIFACT_STATE is
    /// EMPOWERED and another index otherwise. Items with no case keep the previous sprite, and NULL
    /// clears it.
    /// </summary>
    public void Update_POCKET(PlayerCharacter.POCKET_ITEM PI)
    {
        switch (PI)
        {
            case POCKET_ITEM.SCYTHE_DROP:
                HUD_RENS[6].sprite = ITEMS[44];
            break;
            case POCKET_ITEM.SKULLED:
                HUD_RENS[6].sprite = ITEMS[34];
            break;
            case POCKET_ITEM.ARCANE_KEY:
                HUD_RENS[6].sprite = ITEMS[33];
            break;
            case POCKET_ITEM.BANDAGE:
                HUD_RENS[6].sprite = ITEMS[31];
            break;
            case POCKET_ITEM.BONNIE_SCYTHE:
                if (GameMaster.GM.PC.ARTIFACT_STATE == SPECIAL.EMPOWERED)
                    HUD_RENS[6].sprite = ITEMS[30];
                else
                    HUD_RENS[6].sprite = ITEMS[56];
            break;
            case POCKET_ITEM.DRAINED_GRAVE_MASK:
                HUD_RENS[6].sprite = ITEMS[40];
            break;
            case POCKET_ITEM.FIREBALL:
                HUD_RENS[6].sprite = ITEMS[1];
            break;
            case POCKET_ITEM.FREE_SAMPLE:
                HUD_RENS[6].sprite = ITEMS[5];
            break;
            case POCKET_ITEM.FLOAT:
                HUD_RENS[6].sprite = ITEMS[5];
            break;
            case POCKET_ITEM.FORGE_ARMOR:
                if (GameMaster.GM.PC.ARTIFACT_STATE == SPECIAL.EMPOWERED)
                    HUD_RENS[6].sprite = ITEMS[25];
                else
                    HUD_RENS[6].sprite = ITEMS[50];
            break;
            case POCKET_ITEM.GAZE_RING:
                if (GameMaster.GM.PC.ARTIFACT_STATE == SPECIAL.EMPOWERED)
                    HUD_RENS[6].sprite = ITEMS[29];
                else
                    HUD_RENS[6].sprite = ITEMS[55];
            break;
            case POCKET_ITEM.GRAVE_MASK:
                if (GameMaster.GM.PC.ARTIFACT_STATE == SPECIAL.EMPOWERED)
                    HUD_RENS[6].sprite = ITEMS[28];
                else
                    HUD_RENS[6].sprite = ITEMS[40];
            break;
            case POCKET_ITEM.HEARTH_BOOT:
                if (GameMaster.GM.PC.ARTIFACT_STATE == SPECIAL.EMPOWERED)
                    HUD_RENS[6].sprite = ITEMS[24];
                else
                    HUD_RENS[6].sprite = ITEMS[48];
            break;
            case POCKET_ITEM.SPARK_BANGLE:
                if (GameMaster.GM.PC.ARTIFACT_STATE == SPECIAL.EMPOWERED)
                    HUD_RENS[6].sprite = ITEMS[45];
                else
                    HUD_RENS[6].sprite = ITEMS[46];
            break;
            case POCKET_ITEM.LORE_BOOK:
                if (GameMaster.GM.PC.ARTIFACT_STATE == SPECIAL.EMPOWERED)
                    HUD_RENS[6].sprite = ITEMS[27];
                else
                    HUD_RENS[6].sprite = ITEMS[47];
            break;
            case POCKET_ITEM.MOURN_SUIT:
                if (GameMaster.GM.PC.ARTIFACT_STATE == SPECIAL.EMPOWERED)
                    HUD_RENS[6].sprite = ITEMS[23];
                else
                    HUD_RENS[6].sprite = ITEMS[51];
            break;
            case POCKET_ITEM.OATH_WRAP:
                if (GameMaster.GM.PC.ARTIFACT_STATE == SPECIAL.EMPOWERED)
                    HUD_RENS[6].sprite = ITEMS[26];
                else
                    HUD_RENS[6].sprite = ITEMS[52];
            break;
            case POCKET_ITEM.STOPWATCH:
                if (GameMaster.GM.PC.ARTIFACT_STATE == SPECIAL.EMPOWERED)
                    HUD_RENS[6].sprite = ITEMS[14];
                else
                    HUD_RENS[6].sprite = ITEMS[54];
            break;

            case POCKET_ITEM.GOLDEN_BANDAGE:
                HUD_RENS[6].sprite = ITEMS[32];
            break;
            case POCKET_ITEM.INVULN:
                HUD_RENS[6].sprite = ITEMS[7];
            break;
            case POCKET_ITEM.SHINOBI:
                HUD_RENS[6].sprite = ITEMS[15];
            break;
            case POCKET_ITEM.SIGHT:
                HUD_RENS[6].sprite = ITEMS[14];
            break;
            case POCKET_ITEM.SUPER_BALL:
                HUD_RENS[6].sprite = ITEMS[13];
            break;
            case POCKET_ITEM.WINGS:
                HUD_RENS[6].sprite = ITEMS[3];
            break;
            case POCKET_ITEM.NULL:
                HUD_RENS[6].sprite = null;
            break;
        }
        // A second switch picks the slot animation: NULL fires USE, DRAINED_GRAVE_MASK fires
        // nothing, and every other item fires APPEAR.
        switch (PI)
        {
            case POCKET_ITEM.NULL:
                HUD_ANIMATORS[1].SetTrigger("USE");
            break;
            case POCKET_ITEM.DRAINED_GRAVE_MASK:
            break;
            default:
                HUD_ANIMATORS[1].SetTrigger("APPEAR");
            break;
        }

        // Reapplies the scythe icon from the item the player actually holds, which overrides
        // whatever PI chose above. This check first guards against a missing PC.
        if (GameMaster.GM.PC != null && GameMaster.GM.PC.POCKET == POCKET_ITEM.BONNIE_SCYTHE)
        {
            if (GameMaster.GM.PC.ARTIFACT_STATE == SPECIAL.EMPOWERED)
                HUD_RENS[6].sprite = ITEMS[30];
            else
                HUD_RENS[6].sprite = ITEMS[56];
        }
    }

    /// <summary>
    /// Toggles the timer group's parent object, as DISPLAY_ARCADE does.
    /// </summary>
    public void SHOW_TIMER(bool ON)
    {
        TIMER[0].transform.parent.gameObject.SetActive(ON);
    }
    /// <summary>
    /// Blanks the timer cells, then writes TIME padded to three digits, so 5 becomes "005" and 42
    /// becomes "042".
    /// </summary>
    public void UPDATE_TIME(int TIME)
    {
        foreach (SpriteRenderer S in TIMER)
        {
            S.sprite = Font[36];
        }

        int Ticker = 0;
        TextHold = TIME.ToString();
        if (TIME < 10)
        {
            TextHold = ("00" + TextHold);
        }
        else if (TIME < 100)
        {
            TextHold = ("0" + TextHold);
        }
        foreach (char Letter in TextHold.ToCharArray())
        {
            TIMER[Ticker].sprite = Pull_BLACK_Sprite(Letter.ToString());
            Ticker++;
        }
    }

    /// <summary>
    /// Drives the fader's ACTIVE bool and leaves the door sprite as it is.
    /// </summary>
    public void ScreenTransition(bool ON)
    {
        FaderAnim.SetBool("ACTIVE", ON);
    }

    /// <summary>
    /// Same fader bool as ScreenTransition, but the fader's first child is also made transparent
    /// while active and reset to white when turned off.
    /// </summary>
    public void SplashTransition(bool ON)
    {
        FaderAnim.SetBool("ACTIVE", ON);
        if (ON)
        {
            FaderAnim.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.clear; //Hides the door sprite
        }
        else
        {
            FaderAnim.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
        }
    }
    /// <summary>
    /// Passes the flag with an intensity of 1 to the FadeController on the fader object.
    /// </summary>
    public void FLARE_ON(bool ON)
    {
        FaderAnim.GetComponent<FadeController>().Flare(ON, 1);
    }

    /// <summary>
    /// Turning on clears any pending NEXT before setting DOOR, so only DOOR is queued when the
    /// transition starts. Turning off fires NEXT.
    /// </summary>
    public void DOOR_TRANSITION(bool ON)
    {
        if (ON)
        {
            FaderAnim.ResetTrigger("NEXT");
            FaderAnim.SetTrigger("DOOR");
        }
        else
        {
            FaderAnim.SetTrigger("NEXT");
        }
    }

    /// <summary>
    /// Swaps menu child 0 for the menu container, shows the splash at the origin and parks child 5
    /// at x 180, the start spot MAIN_TRANSITION also uses. SelectedButton is set without calling
    /// SelectButton. The title art comes from CG.MENU_SPRITES, indexed by the saved BGSetting.
    /// </summary>
    public void StartMainMenu()
    {
        transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
        transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(true);
        transform.GetChild(0).GetChild(1).GetChild(0).localPosition = Vector3.zero;
        transform.GetChild(0).GetChild(1).GetChild(5).localPosition = Vector3.right * 180;
        SelectedButton = transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<UIButton>();
        ActiveScreen = MenuScreen.SPLASH;

        GameMaster.GM.UI.TITLE_ART.sprite = GameMaster.GM.CG.MENU_SPRITES[GameMaster.GM.Save.PlayerOptions.BGSetting];

        STATUS = UISTATE.MAINMENU;
        GameMaster.GM.UI.ACTIVITY = GAME_ACTIVITY.MAINMENU;



    }

    /// <summary>
    /// Goes back one level: from the tooltip to the feats, and from the feats to the saves. Any
    /// other screen ignores the back press.
    /// </summary>
    public void Back()
    {
        switch (ActiveScreen)
        {
            case MenuScreen.TOOLTIP:
                GameMaster.GM.UI.CLEAR_TEXT();
                GameMaster.GM.UI.OpenMenu(MenuScreen.FEATS);
            break;
            case MenuScreen.FEATS:

                GameMaster.GM.UI.CLEAR_TEXT();
                GameMaster.GM.UI.OpenMenu(MenuScreen.SAVES);
            break;
            default:

            break;
        }
    }

    

    /// <summary>
    /// ID is 1-based, so ID 1 refers to saves child 0. SAVE_BUTTON.DELETED is called on that slot
    /// before it is reselected and menu navigation resumes.
    /// </summary>
    public void POST_DELETE(int ID)
    {
        transform.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(true);
        SelectedButton = transform.GetChild(0).GetChild(1).GetChild(1).GetChild(ID - 1).GetComponent<UIButton>();
        SelectedButton.GetComponent<SAVE_BUTTON>().DELETED();
        STATUS = UISTATE.MAINMENU;
        ActiveScreen = MenuScreen.SAVES;
        if (SelectedButton != null)
        {
            SelectedButton.SelectButton();
        }

    }

    /// <summary>
    /// Hides the whole pause root (child 6) without changing STATUS or ActiveScreen.
    /// </summary>
    public void FORCE_CLOSE_PAUSE()
    {
        transform.GetChild(6).gameObject.SetActive(false);
    }

    /// <summary>
    /// Flips between the two option pages of whichever menu is open: pause children 2 and 5, or
    /// options children 1 and 2. It selects child 1 of the page shown. On any other screen it only
    /// reselects the current button.
    /// </summary>
    public void OPTIONS_TOGGLE()
    {
        switch (ActiveScreen)
        {
            case MenuScreen.PAUSEBASE:
                CLEAR_TEXT();
                transform.GetChild(6).GetChild(2).gameObject.SetActive(false);
                transform.GetChild(6).GetChild(5).gameObject.SetActive(true);
                SelectedButton = transform.GetChild(6).GetChild(5).GetChild(1).GetComponent<UIButton>();
                ActiveScreen = MenuScreen.PAUSE_OPT2;
            break;
            case MenuScreen.PAUSE_OPT2:
                transform.GetChild(6).GetChild(2).gameObject.SetActive(true);
                transform.GetChild(6).GetChild(5).gameObject.SetActive(false);
                SelectedButton = transform.GetChild(6).GetChild(2).GetChild(1).GetComponent<UIButton>();
                ActiveScreen = MenuScreen.PAUSEBASE;
            break;
            case MenuScreen.OPTIONS_MAIN:
                CLEAR_TEXT();
                transform.GetChild(0).GetChild(1).GetChild(2).GetChild(2).gameObject.SetActive(true);
                transform.GetChild(0).GetChild(1).GetChild(2).GetChild(1).gameObject.SetActive(false);
                SelectedButton = transform.GetChild(0).GetChild(1).GetChild(2).GetChild(2).GetChild(1).GetComponent<UIButton>();
                ActiveScreen = MenuScreen.MAIN_OPT2;
            break;
            case MenuScreen.MAIN_OPT2:
                transform.GetChild(0).GetChild(1).GetChild(2).GetChild(2).gameObject.SetActive(false);
                transform.GetChild(0).GetChild(1).GetChild(2).GetChild(1).gameObject.SetActive(true);
                SelectedButton = transform.GetChild(0).GetChild(1).GetChild(2).GetChild(1).GetChild(1).GetComponent<UIButton>();
                ActiveScreen = MenuScreen.OPTIONS_MAIN;
            break;
        }
        if (SelectedButton != null)
        {
            SelectedButton.SelectButton();
        }
    }

    /// <summary>
    /// Tooltip window under the pause root. Awake finds it, and OpenMenu hides it whenever the
    /// pause screen opens.
    /// </summary>
    public TOOLTIP_WINDOW TTW;
    /// <summary>
    /// Works in two passes. The first tears down the screen named by ActiveScreen. The second
    /// builds M, setting STATUS, ActiveScreen and SelectedButton. A button that is not active in
    /// the hierarchy is not highlighted. Targets with no build case, such as TOOLTIP, leave the old
    /// button in SelectedButton.
    /// </summary>
    public void OpenMenu(MenuScreen M)
    {
        // Cleared first so that only the FEAT_WINDOW teardown below can set it. That lets FEATS
        // reselect the feat button that opened the window.
        HELD_BUTTON = null;
        switch (ActiveScreen)
        {
            case MenuScreen.MODE_SELECT:
                transform.GetChild(0).GetChild(1).GetChild(6).gameObject.SetActive(false);
            break;
            case MenuScreen.SPLASH:
                transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(false);
            break;
            case MenuScreen.SAVES:
                transform.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(false);
            break;
            case MenuScreen.FEATS:
                transform.GetChild(0).GetChild(1).GetChild(3).gameObject.SetActive(false);
            break;
            case MenuScreen.PAUSEBASE:
                transform.GetChild(6).gameObject.SetActive(false);
                CLEAR_TEXT();
            break;
            // Restores the first pause page before hiding the pause root, so it does not reopen on
            // the second page.
            case MenuScreen.PAUSE_OPT2:
                transform.GetChild(6).GetChild(2).gameObject.SetActive(true);
                transform.GetChild(6).GetChild(5).gameObject.SetActive(false);
                transform.GetChild(6).gameObject.SetActive(false);
                CLEAR_TEXT();
            break;
            case MenuScreen.OPTIONS_MAIN:
                transform.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(false);
                CLEAR_TEXT();
            break;
            case MenuScreen.MAIN_OPT2:
                transform.GetChild(0).GetChild(1).GetChild(2).GetChild(2).gameObject.SetActive(false);
                transform.GetChild(0).GetChild(1).GetChild(2).GetChild(1).gameObject.SetActive(true);
                transform.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(false);
                CLEAR_TEXT();
            break;
            case MenuScreen.FEAT_WINDOW:
                CLEAR_TEXT();
                // Stores the feat button the window was opened from (its FB), so the FEATS build
                // reselects it.
                HELD_BUTTON = transform.GetChild(0).GetChild(1).GetChild(4).GetComponent<FEAT_WINDOW>().FB.GetComponent<UIButton>();
                transform.GetChild(0).GetChild(1).GetChild(4).gameObject.SetActive(false);
            break;
        }

        switch (M)
        {
            case MenuScreen.SPLASH:
                transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(true);
                SelectedButton = transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<UIButton>();
                STATUS = UISTATE.MAINMENU;
                ActiveScreen = MenuScreen.SPLASH;
            break;
            case MenuScreen.SAVES:
                transform.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(true);
                SelectedButton = transform.GetChild(0).GetChild(1).GetChild(1).GetChild(0).GetComponent<UIButton>();
                STATUS = UISTATE.MAINMENU;
                ActiveScreen = MenuScreen.SAVES;
            break;
            case MenuScreen.FEATS:
                transform.GetChild(0).GetChild(1).GetChild(3).gameObject.SetActive(true);
                STATUS = UISTATE.MAINMENU;
                ActiveScreen = MenuScreen.FEATS;
                if (HELD_BUTTON != null)
                {
                    SelectedButton = HELD_BUTTON;
                }
                else
                {
                    SelectedButton = transform.GetChild(0).GetChild(1).GetChild(3).GetChild(0).GetComponent<UIButton>();
                }
                
            break;
            // Forces the fader off and fires HIDE, hides the tooltip, shows the first pause page,
            // and then draws the collectable counts.
            case MenuScreen.PAUSEBASE:
                FaderAnim.SetBool("ACTIVE", false);
                FaderAnim.SetTrigger("HIDE");
                transform.GetChild(6).GetChild(2).gameObject.SetActive(true);
                transform.GetChild(6).GetChild(5).gameObject.SetActive(false);
                STATUS = UISTATE.PAUSEMENU;
                TTW.gameObject.SetActive(false);
                transform.GetChild(6).gameObject.SetActive(true);
                // OPEN_PAUSE_OPTIONS selects the page's child 1; the next line replaces that
                // selection with child 0.
                OPEN_PAUSE_OPTIONS(true);
                SelectedButton = transform.GetChild(6).GetChild(2).GetChild(0).GetComponent<UIButton>();
                ActiveScreen = MenuScreen.PAUSEBASE;

                foreach (SpriteRenderer S in PAUSE_COUNTERS)
                {
                    S.sprite = Font[36];
                }

                // Ticker carries over between groups: swords fill cells 0-1, books 2-3, roses 4-6
                // and souls from 7. Example: 4 swords, 12 books and 7 roses draw "04", "12" and
                // "007".
                int Ticker = 0; 
                int CurTick = 0;
                foreach (COLLECTABLE C in GameMaster.GM.Save.Data.SWORDS)
                {
                    if (C == COLLECTABLE.COLLECTED)
                    {
                        CurTick++;
                    }
                }
                TextHold = CurTick.ToString();
                if (CurTick < 10)
                {
                    TextHold = ("0" + TextHold);
                }
                foreach (char Letter in TextHold.ToCharArray())
                {
                    PAUSE_COUNTERS[Ticker].sprite = Pull_HUD_Sprite(Letter.ToString());
                    Ticker++;
                }
                CurTick = 0;
                foreach (COLLECTABLE C in GameMaster.GM.Save.Data.BOOKS)
                {
                    if (C == COLLECTABLE.COLLECTED)
                    {
                        CurTick++;
                    }
                }
                TextHold = CurTick.ToString();
                if (CurTick < 10)
                {
                    TextHold = ("0" + TextHold);
                }
                foreach (char Letter in TextHold.ToCharArray())
                {
                    PAUSE_COUNTERS[Ticker].sprite = Pull_HUD_Sprite(Letter.ToString());
                    Ticker++;
                }

                CurTick = 0;
                // The rose total comes from Save.ROSE_COUNT and is padded to three digits like the
                // coin counter.
                CurTick = GameMaster.GM.Save.ROSE_COUNT();
                TextHold = CurTick.ToString();
                if (CurTick < 10)
                {
                    TextHold = ("00" + TextHold);
                }
                else if (CurTick < 100)
                {
                    TextHold = ("0" + TextHold);
                }
                foreach (char Letter in TextHold.ToCharArray())
                {
                    PAUSE_COUNTERS[Ticker].sprite = Pull_HUD_Sprite(Letter.ToString());
                    Ticker++;
                }


                // The souls group is shown for BONNIE saves. For other characters it is shown only
                // once Quests[26] is neither INACTIVE nor LOCKED. Its parent object is reached
                // through the cell at the current Ticker.
                if (GameMaster.GM.Save.Data.CHOSEN_CHARACTER == CHARACTER.BONNIE)
                {
                    PAUSE_COUNTERS[Ticker].transform.parent.gameObject.SetActive(true);
                    CurTick = 0;
                    foreach (COLLECTABLE C in GameMaster.GM.Save.Data.SOULS)
                    {
                        if (C == COLLECTABLE.COLLECTED)
                        {
                            CurTick++;
                        }
                    }
                    TextHold = CurTick.ToString();
                    if (CurTick < 10)
                    {
                        TextHold = ("0" + TextHold);
                    }
                    foreach (char Letter in TextHold.ToCharArray())
                    {
                        PAUSE_COUNTERS[Ticker].sprite = Pull_HUD_Sprite(Letter.ToString());
                        Ticker++;
                    }
                }
                else
                {
                    switch (GameMaster.GM.Save.Data.Quests[26])
                    {
                        case Quest.INACTIVE:
                            PAUSE_COUNTERS[Ticker].transform.parent.gameObject.SetActive(false);
                        break;
                        case Quest.LOCKED:
                            PAUSE_COUNTERS[Ticker].transform.parent.gameObject.SetActive(false);
                        break;
                        default:
                            PAUSE_COUNTERS[Ticker].transform.parent.gameObject.SetActive(true);
                            CurTick = 0;
                            foreach (COLLECTABLE C in GameMaster.GM.Save.Data.SOULS)
                            {
                                if (C == COLLECTABLE.COLLECTED)
                                {
                                    CurTick++;
                                }
                            }
                            TextHold = CurTick.ToString();
                            if (CurTick < 10)
                            {
                                TextHold = ("0" + TextHold);
                            }
                            foreach (char Letter in TextHold.ToCharArray())
                            {
                                PAUSE_COUNTERS[Ticker].sprite = Pull_HUD_Sprite(Letter.ToString());
                                Ticker++;
                            }
                        break;
                    }
                }
            break;
            case MenuScreen.OPTIONS_MAIN:
                transform.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(true);
                SelectedButton = transform.GetChild(0).GetChild(1).GetChild(2).GetChild(0).GetComponent<UIButton>();
                ActiveScreen = MenuScreen.OPTIONS_MAIN;
            break;
            case MenuScreen.FEAT_WINDOW:
                ActiveScreen = MenuScreen.FEAT_WINDOW;
                transform.GetChild(0).GetChild(1).GetChild(4).gameObject.SetActive(true);
                SelectedButton = transform.GetChild(0).GetChild(1).GetChild(4).GetChild(0).GetComponent<UIButton>();
            break;
        }
        // Only buttons active in the hierarchy are highlighted, so a selection inside a hidden
        // panel is kept without being selected.
        if (SelectedButton != null)
        {
            if (SelectedButton.gameObject.activeInHierarchy == true)
            {
                SelectedButton.SelectButton();
            }
        }
    }

    /// <summary>
    /// Resets to the first pause page and selects its child 1, then sets that page's visibility to
    /// TRUTH. With false, ActiveScreen is still PAUSEBASE but neither page is shown.
    /// </summary>
    public void OPEN_PAUSE_OPTIONS(bool TRUTH)
    {
        transform.GetChild(6).GetChild(2).gameObject.SetActive(true);
        transform.GetChild(6).GetChild(5).gameObject.SetActive(false);
        SelectedButton = transform.GetChild(6).GetChild(2).GetChild(1).GetComponent<UIButton>();
        ActiveScreen = MenuScreen.PAUSEBASE;
        transform.GetChild(6).GetChild(2).gameObject.SetActive(TRUTH);
    }

    /// <summary>
    /// Activates the selected button only if it exists and is active in the hierarchy.
    /// </summary>
    void Enter()
    {
        if (SelectedButton != null)
        {
            if (SelectedButton.gameObject.activeInHierarchy == true)
            {
                SelectedButton.EnterButton();
            }
        }
    }

    /// <summary>
    /// Acts only on press (Up false). In menu, card and yes/no states it activates the selected
    /// button. In any of the three dialogue states it calls ChatNext. The medal-box and letter
    /// states forward the press to the held interactable.
    /// </summary>
    public void AButton(bool Up)
    {
        if (Up == false)
        {
            switch (STATUS)
            {
                case UISTATE.MAINMENU:
                    Enter();
                break;
                case UISTATE.CARD_GAME:
                    Enter();
                break;
                case UISTATE.PAUSEMENU:
                    Enter();
                break;

                case UISTATE.YESNO:
                    Enter();
                break;

                case UISTATE.DIALOGUE:
                    ChatNext();
                break;

                case UISTATE.DIALOGUECOMPLETE:
                    ChatNext();
                break;

                case UISTATE.DIALOGUEREADY:
                    ChatNext();
                break;

                case UISTATE.MEDAL_BOX:
                    GameMaster.GM.HeldInt.GetComponent<MEDAL_BOX>().GET_INPUT();
                break;

                case UISTATE.READING_LETTER:
                    GameMaster.GM.HeldInt.GetComponent<MAILBOX>().GET_INPUT();
                break;
            }
        }
    }

    /// <summary>
    /// Unlike AButton, Up is not checked here, so every call acts. Menus go Back, and the medal-box
    /// and letter states forward the input.
    /// </summary>
    public void BButton(bool Up)
    {
        switch (STATUS)
        {
            case UISTATE.MAINMENU:
                Back();
            break;
            case UISTATE.PAUSEMENU:
                Back();
            break;

            case UISTATE.MEDAL_BOX:
                GameMaster.GM.HeldInt.GetComponent<MEDAL_BOX>().GET_INPUT();
            break;

            case UISTATE.READING_LETTER:
                GameMaster.GM.HeldInt.GetComponent<MAILBOX>().GET_INPUT();
            break;
        }
    }

    /// <summary>
    /// Only the medal-box and letter states react; the menu states are empty cases.
    /// </summary>
    public void XButton(bool Up)
    {
        switch (STATUS)
        {
            case UISTATE.MAINMENU:
                
            break;
            case UISTATE.PAUSEMENU:
                
            break;

            case UISTATE.MEDAL_BOX:
                GameMaster.GM.HeldInt.GetComponent<MEDAL_BOX>().GET_INPUT();
            break;

            case UISTATE.READING_LETTER:
                GameMaster.GM.HeldInt.GetComponent<MAILBOX>().GET_INPUT();
            break;
        }
    }

    /// <summary>
    /// Mirrors XButton: only the medal-box and letter states forward the press.
    /// </summary>
    public void YButton(bool Up)
    {
        switch (STATUS)
        {
            case UISTATE.MAINMENU:
                
            break;
            case UISTATE.PAUSEMENU:
                
            break;

            case UISTATE.MEDAL_BOX:
                GameMaster.GM.HeldInt.GetComponent<MEDAL_BOX>().GET_INPUT();
            break;

            case UISTATE.READING_LETTER:
                GameMaster.GM.HeldInt.GetComponent<MAILBOX>().GET_INPUT();
            break;
        }
    }

    /// <summary>
    /// The dialogue states skip the whole conversation. LOCKED ignores the press. From the main
    /// menu it activates the selected button.
    /// </summary>
    public void StartButton()
    {
        switch (STATUS)
        {
            case UISTATE.MAINMENU:
                Enter();
            break;

            case UISTATE.READING_LETTER:
                GameMaster.GM.HeldInt.GetComponent<MAILBOX>().GET_INPUT();
            break;
            case UISTATE.MEDAL_BOX:
                GameMaster.GM.HeldInt.GetComponent<MEDAL_BOX>().GET_INPUT();
            break;
            case UISTATE.DIALOGUE:
                CHAT_SKIP();
            break;
            case UISTATE.DIALOGUECOMPLETE:
                CHAT_SKIP();
            break;
            case UISTATE.DIALOGUEREADY:
                CHAT_SKIP();
            break;
            case UISTATE.LOCKED:
            break;
            default:
                // Any other state unpauses, but only while a pause page is the active screen.
                switch (ActiveScreen)
                {
                    case MenuScreen.PAUSEBASE:
                        GameMaster.GM.Pause(false);
                    break;
                    case MenuScreen.PAUSE_OPT2:
                        GameMaster.GM.Pause(false);
                    break;
                }
            break;
        }
        
    }

    public int SPEAKER_QUERY()
    {
        return SpeakerID;
    }

    public int EMOTE_QUERY()
    {
        return ExpID;
    }

    /// <summary>
    /// True only while ACTIVE. WAITING, COMPLETE and PAUSED all count as not typing.
    /// </summary>
    public bool QUERY_KEYBOARD()
    {
        if (Typer == Keyboard.ACTIVE)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Starts a conversation. It hides the HUD, stores Q for ChatOver, copies CHAT into FullChat
    /// and blanks the chat and nameplate cells. It then shows the window, loads the first speaker's
    /// face, voice and name, fixes the page at 32 × 4 cells and starts typing.
    /// </summary>
    public void InitiateChat(List<Speech> CHAT, QuestionType Q = QuestionType.NULL)
    {
        HUD_VIS = HUD_STATE.HIDING;
        Question = Q;
        STATUS = UISTATE.DIALOGUE;

        // The game state switches to DIALOGUE unless it is CUTSCENE or UI, which are left
        // unchanged.
        switch (GameMaster.GM.GAMESTATE)
        {
            default:
                GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.DIALOGUE);
            break;
            case GameMaster.STATE.CUTSCENE:

            break;
            case GameMaster.STATE.UI: //Teleport Menu Specific Dialogue
                
            break;
        }

        InputNoti.SetActive(false);
        FullChat = null; FullChat = new List<Speech>();
        // An empty list becomes a single fallback line, so FullChat[0] below always exists.
        if (CHAT.Count != 0)
        {
            foreach (Speech S in CHAT)
            {
                FullChat.Add(S);
            }
        }
        else
        {
            FullChat.Add(CreateSpeech(0, 0, "I FAILED TO LOAD*MY CHAT DATA*CORRECTLY?", "", 0));
        }

        foreach (SpriteRenderer S in CHAT_Text)
        {
            S.sprite = Font[36];
        }
        foreach (SpriteRenderer S in NamePlate)
        {
            S.sprite = Font[36];
        }
        ChatWindow.SetActive(true);
        SpeakerID = FullChat[0].SpeakerID;
        PORTS.LOAD_FACE(SpeakerID, FullChat[0].ExpressionID);
        // V_ID must be a valid index into VOICES.
        SFX.clip = VOICES[FullChat[0].V_ID];
        TSlot = 0;
        foreach (char Letter in FullChat[0].SpeakerName.ToCharArray())
        {
            NamePlate[TSlot].sprite = PullSprite(Letter.ToString());
            TSlot++;
        }
        ChatSlot = 0; TSlot = 0;
        Chat = FullChat[ChatSlot].Line;


        // The page is 32 cells wide and 4 lines tall; Type and ChatNext rely on these values.
        KEY_ORIGIN = ChatOrigin;
        KEY_LENGTH = 32;
        KEY_LINES = 4;

        if (FullChat[ChatSlot].ANCIENTS == true)
            CURRENT_LANGUAGE = LANGUAGE.ANCIENTS;
        else
            CURRENT_LANGUAGE = LANGUAGE.COMMON;
        StartTyping();
    }

    /// <summary>
    /// Ends the conversation at once. For PURCHASE, DELETE and INTERACT the window stays open and
    /// ChatOver goes straight to ASK. Otherwise the HUD slides back, the game resumes outside
    /// cutscenes, and the window closes before ChatOver repeats the close.
    /// </summary>
    void CHAT_SKIP()
    {
        Typer = Keyboard.INACTIVE;
        CLEAR_TEXT();
        CURRENT_LANGUAGE = LANGUAGE.COMMON;
        switch (Question)
        {
            case QuestionType.PURCHASE:
            break;
            case QuestionType.DELETE:
            break;
            case QuestionType.INTERACT:
            break;
            default:
                if (GameMaster.GM.GAMESTATE != GameMaster.STATE.CUTSCENE)
                {
                    HUD_VIS = HUD_STATE.ACTIVTING;
                    GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
                    GameMaster.GM.PC.CutsceneLock(false);
                }
                STATUS = UISTATE.INACTIVE;
                ChatWindow.SetActive(false);
            break;
        }
        InputNoti.SetActive(false);
        ChatOver();
    }

    /// <summary>
    /// A press while ACTIVE is ignored. WAITING clears the full page and continues the same line.
    /// COMPLETE moves to the next Speech, or ends the conversation after the last one.
    /// </summary>
    void ChatNext()
    {
        switch (Typer)
        {
            case Keyboard.WAITING:
                ShiftUp(KEY_LINES, KEY_LENGTH);
                Typer = Keyboard.ACTIVE;
                InputNoti.SetActive(false);
            break;
            case Keyboard.COMPLETE:
                
                ChatSlot++;
                InputNoti.SetActive(false);
                if (ChatSlot >= FullChat.Count)
                {
                    ChatOver();
                }
                else
                {
                    Typer = Keyboard.ACTIVE;

                    Chat = FullChat[ChatSlot].Line;
                    foreach (SpriteRenderer S in CHAT_Text)
                    {
                        S.sprite = Font[36];
                    }
                    foreach (SpriteRenderer S in NamePlate)
                    {
                        S.sprite = Font[36];
                    }
                    SpeakerID = FullChat[ChatSlot].SpeakerID;
                    PORTS.LOAD_FACE(SpeakerID, FullChat[ChatSlot].ExpressionID);
                    SFX.clip = VOICES[FullChat[ChatSlot].V_ID];
                    TSlot = 0;
                    // Reset before the nameplate is drawn, so names always use the common font.
                    // The line's own language is chosen just after.
                    CURRENT_LANGUAGE = LANGUAGE.COMMON;
                    foreach (char Letter in FullChat[ChatSlot].SpeakerName.ToCharArray())
                    {
                        NamePlate[TSlot].sprite = PullSprite(Letter.ToString());
                        TSlot++;
                    }

                    Chat = FullChat[ChatSlot].Line;

                    if (FullChat[ChatSlot].ANCIENTS == true)
                        CURRENT_LANGUAGE = LANGUAGE.ANCIENTS;
                    else
                        CURRENT_LANGUAGE = LANGUAGE.COMMON;
                    StartTyping();
                }
            break;
        }
    }

    void OLD_SHIFT_UP(int Lines, int Length)
    {
        int OuterCount = 0;
        int X = 0;
        for (; OuterCount < Lines - 1; OuterCount++)
        {
            X = 0;
            for (; X < Length; X++)
            {
                CHAT_Text[X + (Length * OuterCount)].sprite = Font[36];
            }
            X = 0;
            for (; X < Length; X++)
            {
                CHAT_Text[X + (Length * OuterCount)].sprite = CHAT_Text[X + (Length * (OuterCount + 1))].sprite;
                
            }
        }
        X = 0;
        for (; X < Length; X++)
        {
            CHAT_Text[X + (Length * OuterCount)].sprite = Font[36];
        }
        CUR_LINE--;
        TSlot = Length * (Lines - 1);
    }

    public void ShiftUp(int Lines, int Length)
    {
        foreach (SpriteRenderer S in CHAT_Text)
        {
            S.sprite = Font[36];
            
        }
        TSlot = 0;
        CUR_LINE = 1;
    }

    /// <summary>
    /// Called when the last Speech finishes or on a skip. Pending question kinds open the yes/no
    /// box with the chat window still up. Otherwise the typer stops, the HUD returns, the game
    /// resumes outside cutscenes, and the window closes.
    /// </summary>
    public void ChatOver()
    {
        CURRENT_LANGUAGE = LANGUAGE.COMMON;

        switch (Question)
        {
            case QuestionType.PURCHASE:
                ASK(Question);
            break;
            case QuestionType.DELETE:
                ASK(Question);
            break;
            case QuestionType.INTERACT:
                ASK(Question);
            break;
            default:
                Typer = Keyboard.INACTIVE;
                if (GameMaster.GM.GAMESTATE != GameMaster.STATE.CUTSCENE)
                {
                    HUD_VIS = HUD_STATE.ACTIVTING;
                    GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
                    GameMaster.GM.PC.CutsceneLock(false);
                }
                CLEAR_TEXT();
                STATUS = UISTATE.INACTIVE;

                ChatWindow.SetActive(false);
            break;
        }
    }

    public void FORCE_ACTIVATE_HUD()
    {
        HUD_VIS = HUD_STATE.ACTIVTING;
    }

    /// <summary>
    /// Shows the yes/no box, selects its first child and switches to the YESNO state. If
    /// QUE_QUESTION_TEXT is set, HELD_QUESTION is drawn once into Text (3 lines, 17 columns, offset
    /// −66, 11 from this object) and the flag is cleared. Callers must set both fields before each
    /// question that needs text.
    /// </summary>
    public void ASK(QuestionType Q)
    {
        switch(GameMaster.GM.GAMESTATE)
        {
            default:
                GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.DIALOGUE);
            break;
            case GameMaster.STATE.CUTSCENE:

            break;
            case GameMaster.STATE.UI: //Purchasing
                
            break;
        }
        Question = Q;
        YesNo.SetActive(true);
        SelectedButton = YesNo.transform.GetChild(0).GetComponent<UIButton>();
        SelectedButton.SelectButton();
        if (QUE_QUESTION_TEXT)
        {
            GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 3, 17, HELD_QUESTION, GameMaster.GM.UI.transform.position + new Vector3(-66, 11, 0));
            QUE_QUESTION_TEXT = false;
        }
        ActiveScreen = MenuScreen.YESNO;
        STATUS = UISTATE.YESNO;
    }

    public void HIDE_HUD(bool HIDE)
    {
        if (HIDE)
        {
            HUD_VIS = HUD_STATE.HIDING;
        }
        else
        {
            HUD_VIS = HUD_STATE.ACTIVTING;
        }
    }

    /// <summary>
    /// In ordinary play, brings the HUD back, restores INGAME and unlocks the player. During the
    /// opener cutscene only the text and the box are hidden. STATUS, ActiveScreen and the chat
    /// window are kept because Reply may resume the opener dialogue.
    /// </summary>
    public void QUESTION_CLOSE()
    {
        switch (GameMaster.GM.GAMESTATE)
        {
            default:
                HUD_VIS = HUD_STATE.ACTIVTING;
                GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
                GameMaster.GM.PC.CutsceneLock(false);
            break;
            case GameMaster.STATE.CUTSCENE:

            break;
            case GameMaster.STATE.UI:

            break;
            case GameMaster.STATE.OPENER_CUTSCENE:
                
            break;
        }
        if (GameMaster.GM.GAMESTATE == GameMaster.STATE.OPENER_CUTSCENE)
        {
            CLEAR_TEXT();
            YesNo.SetActive(false);
        }
        else
        {
            YesNo.SetActive(false);
            ActiveScreen = MenuScreen.NULL;
            CLEAR_TEXT();
            STATUS = UISTATE.INACTIVE;
            ChatWindow.SetActive(false);
        }
    }

    public void FORCE_CLOSE_QUESTION()
    {
        YesNo.SetActive(false);
        CLEAR_TEXT();
    }

    /// <summary>
    /// Closes the question, acts on Question, then resets it to NULL. QUESTION_CLOSE does not touch
    /// Question, so the dispatch still sees the right kind. For the opener question a "no" answer
    /// skips the close, which keeps the cutscene's state for the resume below.
    /// </summary>
    public void Reply(bool YES)
    {
        if (Question == QuestionType.OPENER_CUTSCENE)
        {
            if (YES) { QUESTION_CLOSE(); }
        }
        else
        {
            Typer = Keyboard.INACTIVE;
            QUESTION_CLOSE();
        }

        switch (Question)
        {
            case QuestionType.OPENER_CUTSCENE:
                if (YES)
                    GameMaster.GM.SKIP_OPENER();
                else
                {
                    // Declining the skip hides the box, resumes the opener, unpauses the typer and
                    // returns both STATUS and the game state to the dialogue that was running.
                    YesNo.SetActive(false);
                    ActiveScreen = MenuScreen.NULL;
                    CLEAR_TEXT();
                    GameMaster.GM.RESUME_OPENER();
                    PAUSE_TYPING(false);
                    STATUS = UISTATE.DIALOGUE;
                    GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.OPENER_CUTSCENE);
                }
            break;
            case QuestionType.EXIT_GAME:
                GameMaster.GM.GAMEMASTER_EXIT(YES);
            break;
            case QuestionType.EXIT_LEVEL:
                switch (GameMaster.GM.GMODE)
                {
                    case GameMaster.GAME_MODE.ARCADE:
                        if (YES)
                        {
                            // Restores normal time, with TimeMulti and Time.timeScale set back to
                            // 1, and closes the pause root before leaving for the menu.
                            GameMaster.GM.PC.Ball.EndClear();
                            GameMaster.GM.TimeMulti = 1;
                            Time.timeScale = 1;
                            FORCE_CLOSE_PAUSE();
                            GameMaster.GM.QuitToMenu();
                        }
                        else
                        {
                            // Returns to the pause screen on HELD_BUTTON, which must have been
                            // stored with HOLD_BUTTON beforehand.
                            SelectedButton = HELD_BUTTON;
                            ActiveScreen = MenuScreen.PAUSEBASE;
                            STATUS = UISTATE.PAUSEMENU;
                            SelectedButton.SelectButton();
                        }
                    break;

                    default:
                    switch (GameMaster.GM.DEPLOY_PLATFORM)
                    {    
                        default:
                            if (YES)
                            {
                                    GameMaster.GM.PC.Ball.EndClear();
                                    GameMaster.GM.TimeMulti = 1;
                                    Time.timeScale = 1;
                                    FORCE_CLOSE_PAUSE();
                                    GameMaster.GM.PC.CutsceneLock(true);
                                    // The player is cutscene-locked before returning to the
                                    // overworld.
                                    GameMaster.GM.ReturnOverworld();
                                }
                                else
                                {
                                    SelectedButton = HELD_BUTTON;
                                    ActiveScreen = MenuScreen.PAUSEBASE;
                                    STATUS = UISTATE.PAUSEMENU;
                                    SelectedButton.SelectButton();
                                }
                        break;
                    }
                    break;
                }
            break;
            case QuestionType.EXIT_MAP:
                if (YES)
                {
                    GameMaster.GM.TimeMulti = 1;
                    Time.timeScale = 1;
                    FORCE_CLOSE_PAUSE();
                    GameMaster.GM.QuitToMenu();
                }
                else
                {
                    SelectedButton = HELD_BUTTON;
                    ActiveScreen = MenuScreen.PAUSEBASE;
                    STATUS = UISTATE.PAUSEMENU;
                    SelectedButton.SelectButton();
                }
            break;
            case QuestionType.PURCHASE:
                GameMaster.GM.HeldInt.GetComponent<ShopItem>().Reply(YES);
            break;
            case QuestionType.DELETE:
                if (YES)
                {
                    // PUBLIC_NUM is the 1-based save slot. It is used both to delete the save and
                    // to reselect that slot's button in POST_DELETE.
                    GameMaster.GM.Save.DeleteSave(GameMaster.GM.PUBLIC_NUM);
                    POST_DELETE(GameMaster.GM.PUBLIC_NUM);
                }
                else
                {
                    SelectedButton = HELD_BUTTON;
                    ActiveScreen = MenuScreen.SAVES;
                    STATUS = UISTATE.MAINMENU;
                    SelectedButton.SelectButton();
                }
            break;
            case QuestionType.INTERACT:
                GameMaster.GM.HeldInt.GetComponent<Interactable>().Reply(YES);
            break;
        }
        
        Question = QuestionType.NULL;
    }

    /// <summary>
    /// Nulls the general Text cells only. Chat and nameplate cells are blanked elsewhere with
    /// Font[36].
    /// </summary>
    public void CLEAR_TEXT()
    {
        foreach (SpriteRenderer S in Text)
        {
            S.sprite = null;
        }
    }
    
    /// <summary>
    /// Lays out INFO by moving the given renderers: each glyph goes to Origin plus 6 units per
    /// column and down 8 units per line. Glyphs come from PullSprite, so the current language
    /// applies.
    /// </summary>
    public void DISPLAY_TEXT(SpriteRenderer[] Text, int Lines, int Length, string INFO, Vector3 Origin)
    {
        DCUR_LINE = 1;
        DTSlot = 0;
        DSlot = 0;

        foreach (SpriteRenderer S in Text)
        {
            S.sprite = null;
        }

        foreach (SpriteRenderer S in Text)
        {
            S.color = Color.white;
        }

        foreach (char Letter in INFO)
        {
            // A line wraps once the column passes Length, so Length 17 fits 18 glyphs (columns
            // 0-17) before moving down.
            if (DSlot > Length)
            {
                DSlot = 0;
                DCUR_LINE++;
            }

            Text[DTSlot].transform.position = Origin + ( Vector3.right * (DSlot * 6)) - (Vector3.up * ((DCUR_LINE - 1) * (8)));
            // '*' forces a new line, except at column 0, and still uses up one renderer. Passing
            // Lines on a '*' stops the output.
            if (Letter.ToString() == "*")
            {
                DTSlot++;
                if (DSlot != 0)
                {
                    DSlot = 0;
                    DCUR_LINE++;
                    if (DCUR_LINE > Lines)
                    {
                        return;
                    }
                }
            }
            else
            {
                DSlot++;
                if (Letter.ToString() == " ")
                {
                    if (DSlot == 0)
                    {
                        DSlot--;
                    }
                    else
                    {
                        Text[DTSlot].sprite = PullSprite(Letter.ToString());
                        DTSlot++;
                    }
                    
                }
                else
                {
                    Text[DTSlot].sprite = PullSprite(Letter.ToString());
                    DTSlot++;
                }
            }
        }
    }

    #region Typer

    #region Sorting
    private void StartTyping()
    {
        KeysToPress.Clear();
        foreach (char Letter in Chat.ToCharArray())
        {
            KeysToPress.Add(Letter.ToString());
        }

        foreach (SpriteRenderer S in Text)
        {
            S.sprite = null;
        }

        Slot = 0;
        TSlot = 0;
        CUR_LINE = 1;
        TSlot = 0;
        Key_ID = 0;
        STATUS = UISTATE.DIALOGUE;
        ActiveScreen = MenuScreen.NULL;
        Typer = Keyboard.ACTIVE;
    }

    private void Type()
    {
        // Any call while in YESNO puts STATUS back to DIALOGUE, so A presses reach ChatNext again.
        if (STATUS == UISTATE.YESNO)
            STATUS = UISTATE.DIALOGUE;

        if (TXT == TextSpeed.INSTANT)
        {
            while (Key_ID < KeysToPress.Count() && Typer == Keyboard.ACTIVE)
            {
                if (CUR_LINE * KEY_LENGTH < TSlot)
                    CUR_LINE++;
                // A '*' at a boundary or at cell 0 is skipped without moving the cursor, so a
                // break right after a full line does not leave an empty line.
                if (KeysToPress[Key_ID] == "*")
                {
                    if (TSlot != KEY_LENGTH * CUR_LINE && TSlot != 0)
                    {
                        CUR_LINE++;
                        if (CUR_LINE > KEY_LINES) //Hits 4
                        {
                            Key_ID++;

                            if (Key_ID >= KeysToPress.Count())
                            {
                                TEXT_SECTION_COMPLETE();
                            }
                            else
                            {
                                TEXT_WAIT();
                            }
                        }
                        else
                        {
                            TSlot = KEY_LENGTH * (CUR_LINE - 1);
                            Key_ID++;

                            if (Key_ID >= KeysToPress.Count())
                            {
                                TEXT_SECTION_COMPLETE();
                            }
                        }
                    }
                    else
                    {
                        Key_ID++;

                        if (Key_ID >= KeysToPress.Count())
                        {
                            TEXT_SECTION_COMPLETE();
                        }
                    }
                }
                else if (KeysToPress[Key_ID] == " ")
                {
                    // A space landing exactly at a line boundary is consumed without a cell, so
                    // the next line does not start indented.
                    if (TSlot != KEY_LENGTH * CUR_LINE)
                    {
                        CHAT_Text[TSlot].sprite = GameMaster.GM.UI.PullSprite(KeysToPress[Key_ID]);
                        TSlot++;
                        if (TSlot >= KEY_LENGTH * KEY_LINES)
                        {
                            Key_ID++;
                            if (Key_ID >= KeysToPress.Count())
                            {
                                TEXT_SECTION_COMPLETE();
                            }
                            else
                            {
                                TEXT_WAIT();
                            }
                        }
                        else
                        {
                            Key_ID++;

                            if (Key_ID >= KeysToPress.Count())
                            {
                                TEXT_SECTION_COMPLETE();
                            }
                        }
                    }
                    else
                    {
                        Key_ID++;

                        if (Key_ID >= KeysToPress.Count())
                        {
                            TEXT_SECTION_COMPLETE();
                        }
                    }
                }
                else
                {
                    CHAT_Text[TSlot].sprite = GameMaster.GM.UI.PullSprite(KeysToPress[Key_ID]);
                    TSlot++;
                    if (TSlot >= KEY_LENGTH * KEY_LINES)
                    {
                        Key_ID++;

                        if (Key_ID >= KeysToPress.Count())
                        {
                            TEXT_SECTION_COMPLETE();
                        }
                        else
                        {
                            TEXT_WAIT();
                        }
                    }
                    else
                    {
                        Key_ID++;

                        if (Key_ID >= KeysToPress.Count())
                        {
                            TEXT_SECTION_COMPLETE();
                        }
                    }
                }
            }
        }
        else // WHILE NOT INSTANT
        {
            // FiveFrame and FourFrame toggle the mouth on every call, ThreeFrame every 2nd,
            // TwoFrame every 3rd, OneFrame every 4th and NoFrame every 5th. MOUTH_DEL is shared
            // between speeds and starts at 0, so the first counted call toggles.
            switch (TXT)
            {
                case TextSpeed.FiveFrame:
                    PORTS.MOUTH_TOGGLE();
                break;
                case TextSpeed.FourFrame:
                    PORTS.MOUTH_TOGGLE();
                break;
                case TextSpeed.ThreeFrame:
                    MOUTH_DEL--;
                    if (MOUTH_DEL <= 0)
                    {
                        MOUTH_DEL = 2;
                        PORTS.MOUTH_TOGGLE();
                    }
                break;
                case TextSpeed.TwoFrame:
                    MOUTH_DEL--;
                     if (MOUTH_DEL <= 0)
                    {
                        MOUTH_DEL = 3;
                        PORTS.MOUTH_TOGGLE();
                    }
                break;
                case TextSpeed.OneFrame:
                    MOUTH_DEL--;
                     if (MOUTH_DEL <= 0)
                    {
                        MOUTH_DEL = 4;
                        PORTS.MOUTH_TOGGLE();
                    }
                break;

                // At NoFrame the voice plays here, once every fifth call, instead of on each
                // letter.
                case TextSpeed.NoFrame:
                    MOUTH_DEL--;
                     if (MOUTH_DEL <= 0)
                    {
                        SFX.time = 0;
                        SFX.Play();
                        MOUTH_DEL = 5;
                        PORTS.MOUTH_TOGGLE();
                    }
                break;
            }
            // '*' and spaces play no voice. '*' only moves the cursor, and a space is drawn as the
            // fallback glyph.
            if (Key_ID < KeysToPress.Count())
            {
                if (KeysToPress[Key_ID] == "*")
                {
                    if (TSlot != KEY_LENGTH * CUR_LINE && TSlot != 0)
                    {
                        CUR_LINE++;
                        if (CUR_LINE > KEY_LINES) //Hits 4
                        {
                            TEXT_WAIT();
                        }
                        else
                        {
                            TSlot = KEY_LENGTH * (CUR_LINE - 1);
                        }
                    }
                }
                else if (KeysToPress[Key_ID] == " ")
                {
                    if (TSlot != KEY_LENGTH * CUR_LINE)
                    {
                        CHAT_Text[TSlot].sprite = GameMaster.GM.UI.PullSprite(KeysToPress[Key_ID]);
                        TSlot++;
                        if (TSlot >= KEY_LENGTH * KEY_LINES)
                        {
                            TEXT_WAIT();
                        }
                    }
                }
                else
                {
                    // At stepped speeds the voice restarts on every visible character.
                    if (TXT != TextSpeed.NoFrame)
                    {
                        SFX.time = 0;
                        SFX.Play();
                    }
                    CHAT_Text[TSlot].sprite = GameMaster.GM.UI.PullSprite(KeysToPress[Key_ID]);
                    TSlot++;
                    if (TSlot >= KEY_LENGTH * KEY_LINES)
                    {
                        TEXT_WAIT();
                    }
                }
                if (CUR_LINE * KEY_LENGTH < TSlot)
                    CUR_LINE++;
                // Key_ID advances even when TEXT_WAIT fired, so the character that filled the page
                // is not typed again after the player continues.
                Key_ID++;
            }
            else
            {
                // Completion is detected on the call after the last character, so it arrives one
                // typing tick after the final glyph.
                TEXT_SECTION_COMPLETE();
            }
        }
    }

    /// <summary>
    /// Pauses mid-line at a full page: the mouth stops, the prompt shows, and ChatNext must clear
    /// the page.
    /// </summary>
    private void TEXT_WAIT()
    {
        PORTS.END_TALK();
        Typer = Keyboard.WAITING;
        InputNoti.SetActive(true);
    }

    /// <summary>
    /// The line is finished. DIALOGUECOMPLETE routes the next A press to ChatNext's COMPLETE
    /// branch.
    /// </summary>
    private void TEXT_SECTION_COMPLETE()
    {
        PORTS.END_TALK();
        Typer = Keyboard.COMPLETE;
        InputNoti.SetActive(true);
        STATUS = UISTATE.DIALOGUECOMPLETE;
    }
    #endregion

    /// <summary>
    /// Builds a common-language Speech; Name and VOICE_ID default to empty and clip 0.
    /// </summary>
    public static Speech CreateSpeech(int ID, int EXP, string LINE, string Name = "", int VOICE_ID = 0)
    {
        return new Speech
        {
            SpeakerID = ID,
            ExpressionID = EXP,
            Line = LINE,
            SpeakerName = Name,
            ANCIENTS = false,
            V_ID = VOICE_ID
        };
    }

    /// <summary>
    /// Marks the line as ancient unless the player holds LORE_BOOK at the moment the Speech is
    /// built, so later pocket changes do not affect it. It requires GameMaster.GM.PC to exist.
    /// </summary>
    public static Speech Create_ANCIENT_Speech(int ID, int EXP, string LINE, string Name = "", int VOICE_ID = 0)
    {
        Speech S = new Speech();
        S.SpeakerID = ID;
        S.ExpressionID = EXP;
        S.Line = LINE;
        S.SpeakerName = Name;
        S.V_ID = VOICE_ID;

        if (GameMaster.GM.PC.POCKET == POCKET_ITEM.LORE_BOOK)
        {
            S.ANCIENTS = false;
        }
        else
        {
            S.ANCIENTS = true;
        }
        return S;
    }

    /// <summary>
    /// Maps the saved TXT option: 5 and above gives INSTANT, 4 NoFrame, 3 OneFrame, 2 TwoFrame, 1
    /// ThreeFrame, and anything lower FourFrame.
    /// </summary>
    public void ApplyTextSpeed()
    {
        if (GameMaster.GM.Save.PlayerOptions.TXT >= 5)
        {
            TXT = TextSpeed.INSTANT;
        }
        else if (GameMaster.GM.Save.PlayerOptions.TXT == 4)
        {
            TXT = TextSpeed.NoFrame;
        }
        else if (GameMaster.GM.Save.PlayerOptions.TXT == 3)
        {
            TXT = TextSpeed.OneFrame;
        }
        else if (GameMaster.GM.Save.PlayerOptions.TXT == 2)
        {
            TXT = TextSpeed.TwoFrame;
        }
        else if (GameMaster.GM.Save.PlayerOptions.TXT == 1)
        {
            TXT = TextSpeed.ThreeFrame;
        }
        else
        {
            TXT = TextSpeed.FourFrame;
        }
    }

    /// <summary>
    /// Case-sensitive lookup. Any character not listed, including the space, returns Font[36],
    /// which is also the sprite used to blank cells. The ancient language routes to
    /// Pull_ANCIENT_Sprite.
    /// </summary>
    public Sprite PullSprite(string Letter)
    {
        if (CURRENT_LANGUAGE == LANGUAGE.ANCIENTS)
        {
            return Pull_ANCIENT_Sprite(Letter);
        }
        if (Letter == "0") {return Font[0];} else
        if (Letter == "1") {return Font[1];} else
        if (Letter == "2") {return Font[2];} else
        if (Letter == "3") {return Font[3];} else
        if (Letter == "4") {return Font[4];} else
        if (Letter == "5") {return Font[5];} else
        if (Letter == "6") {return Font[6];} else
        if (Letter == "7") {return Font[7];} else
        if (Letter == "8") {return Font[8];} else
        if (Letter == "9") {return Font[9];} else

        if (Letter == "A") {return Font[10];} else
        if (Letter == "B") {return Font[11];} else
        if (Letter == "C") {return Font[12];} else
        if (Letter == "D") {return Font[13];} else
        if (Letter == "E") {return Font[14];} else
        if (Letter == "F") {return Font[15];} else
        if (Letter == "G") {return Font[16];} else
        if (Letter == "H") {return Font[17];} else
        if (Letter == "I") {return Font[18];} else
        if (Letter == "J") {return Font[19];} else
        if (Letter == "K") {return Font[20];} else
        if (Letter == "L") {return Font[21];} else
        if (Letter == "M") {return Font[22];} else
        if (Letter == "N") {return Font[23];} else
        if (Letter == "O") {return Font[24];} else
        if (Letter == "P") {return Font[25];} else
        if (Letter == "Q") {return Font[26];} else
        if (Letter == "R") {return Font[27];} else
        if (Letter == "S") {return Font[28];} else
        if (Letter == "T") {return Font[29];} else
        if (Letter == "U") {return Font[30];} else
        if (Letter == "V") {return Font[31];} else
        if (Letter == "W") {return Font[32];} else
        if (Letter == "X") {return Font[33];} else
        if (Letter == "Y") {return Font[34];} else
        if (Letter == "Z") {return Font[35];} else

        if (Letter == ".") {return Font[37];} else
        if (Letter == "?") {return Font[38];} else
        if (Letter == "!") {return Font[39];} else
        if (Letter == ",") {return Font[40];} else
        if (Letter == "'") {return Font[41];} else
        if (Letter == "-") {return Font[42];} else

        if (Letter == "a") {return Font[43];} else
        if (Letter == "b") {return Font[44];} else
        if (Letter == "c") {return Font[45];} else
        if (Letter == "d") {return Font[46];} else
        if (Letter == "e") {return Font[47];} else
        if (Letter == "f") {return Font[48];} else
        if (Letter == "g") {return Font[49];} else
        if (Letter == "h") {return Font[50];} else
        if (Letter == "i") {return Font[51];} else
        if (Letter == "j") {return Font[52];} else
        if (Letter == "k") {return Font[53];} else
        if (Letter == "l") {return Font[54];} else
        if (Letter == "m") {return Font[55];} else
        if (Letter == "n") {return Font[56];} else
        if (Letter == "o") {return Font[57];} else
        if (Letter == "p") {return Font[58];} else
        if (Letter == "q") {return Font[59];} else
        if (Letter == "r") {return Font[60];} else
        if (Letter == "s") {return Font[61];} else
        if (Letter == "t") {return Font[62];} else
        if (Letter == "u") {return Font[63];} else
        if (Letter == "v") {return Font[64];} else
        if (Letter == "w") {return Font[65];} else
        if (Letter == "x") {return Font[66];} else
        if (Letter == "y") {return Font[67];} else
        if (Letter == "z") {return Font[68];}

        return Font[36];
    }

    /// <summary>
    /// Same layout and fallback as PullSprite but from Font_DELTA. It is used for the score, lives
    /// and timer.
    /// </summary>
    public Sprite Pull_BLACK_Sprite(string Letter)
    {
        if (CURRENT_LANGUAGE == LANGUAGE.ANCIENTS)
        {
            return Pull_ANCIENT_Sprite(Letter);
        }
        if (Letter == "0") {return Font_DELTA[0];} else
        if (Letter == "1") {return Font_DELTA[1];} else
        if (Letter == "2") {return Font_DELTA[2];} else
        if (Letter == "3") {return Font_DELTA[3];} else
        if (Letter == "4") {return Font_DELTA[4];} else
        if (Letter == "5") {return Font_DELTA[5];} else
        if (Letter == "6") {return Font_DELTA[6];} else
        if (Letter == "7") {return Font_DELTA[7];} else
        if (Letter == "8") {return Font_DELTA[8];} else
        if (Letter == "9") {return Font_DELTA[9];} else

        if (Letter == "A") {return Font_DELTA[10];} else
        if (Letter == "B") {return Font_DELTA[11];} else
        if (Letter == "C") {return Font_DELTA[12];} else
        if (Letter == "D") {return Font_DELTA[13];} else
        if (Letter == "E") {return Font_DELTA[14];} else
        if (Letter == "F") {return Font_DELTA[15];} else
        if (Letter == "G") {return Font_DELTA[16];} else
        if (Letter == "H") {return Font_DELTA[17];} else
        if (Letter == "I") {return Font_DELTA[18];} else
        if (Letter == "J") {return Font_DELTA[19];} else
        if (Letter == "K") {return Font_DELTA[20];} else
        if (Letter == "L") {return Font_DELTA[21];} else
        if (Letter == "M") {return Font_DELTA[22];} else
        if (Letter == "N") {return Font_DELTA[23];} else
        if (Letter == "O") {return Font_DELTA[24];} else
        if (Letter == "P") {return Font_DELTA[25];} else
        if (Letter == "Q") {return Font_DELTA[26];} else
        if (Letter == "R") {return Font_DELTA[27];} else
        if (Letter == "S") {return Font_DELTA[28];} else
        if (Letter == "T") {return Font_DELTA[29];} else
        if (Letter == "U") {return Font_DELTA[30];} else
        if (Letter == "V") {return Font_DELTA[31];} else
        if (Letter == "W") {return Font_DELTA[32];} else
        if (Letter == "X") {return Font_DELTA[33];} else
        if (Letter == "Y") {return Font_DELTA[34];} else
        if (Letter == "Z") {return Font_DELTA[35];} else

        if (Letter == ".") {return Font_DELTA[37];} else
        if (Letter == "?") {return Font_DELTA[38];} else
        if (Letter == "!") {return Font_DELTA[39];} else
        if (Letter == ",") {return Font_DELTA[40];} else
        if (Letter == "'") {return Font_DELTA[41];} else
        if (Letter == "-") {return Font_DELTA[42];} else

        if (Letter == "a") {return Font_DELTA[43];} else
        if (Letter == "b") {return Font_DELTA[44];} else
        if (Letter == "c") {return Font_DELTA[45];} else
        if (Letter == "d") {return Font_DELTA[46];} else
        if (Letter == "e") {return Font_DELTA[47];} else
        if (Letter == "f") {return Font_DELTA[48];} else
        if (Letter == "g") {return Font_DELTA[49];} else
        if (Letter == "h") {return Font_DELTA[50];} else
        if (Letter == "i") {return Font_DELTA[51];} else
        if (Letter == "j") {return Font_DELTA[52];} else
        if (Letter == "k") {return Font_DELTA[53];} else
        if (Letter == "l") {return Font_DELTA[54];} else
        if (Letter == "m") {return Font_DELTA[55];} else
        if (Letter == "n") {return Font_DELTA[56];} else
        if (Letter == "o") {return Font_DELTA[57];} else
        if (Letter == "p") {return Font_DELTA[58];} else
        if (Letter == "q") {return Font_DELTA[59];} else
        if (Letter == "r") {return Font_DELTA[60];} else
        if (Letter == "s") {return Font_DELTA[61];} else
        if (Letter == "t") {return Font_DELTA[62];} else
        if (Letter == "u") {return Font_DELTA[63];} else
        if (Letter == "v") {return Font_DELTA[64];} else
        if (Letter == "w") {return Font_DELTA[65];} else
        if (Letter == "x") {return Font_DELTA[66];} else
        if (Letter == "y") {return Font_DELTA[67];} else
        if (Letter == "z") {return Font_DELTA[68];}

        return Font_DELTA[36];
    }

    /// <summary>
    /// Same layout and fallback, from AncientFont. It does not check CURRENT_LANGUAGE itself.
    /// </summary>
    public Sprite Pull_ANCIENT_Sprite(string Letter)
    {
        if (Letter == "0") {return AncientFont[0];} else
        if (Letter == "1") {return AncientFont[1];} else
        if (Letter == "2") {return AncientFont[2];} else
        if (Letter == "3") {return AncientFont[3];} else
        if (Letter == "4") {return AncientFont[4];} else
        if (Letter == "5") {return AncientFont[5];} else
        if (Letter == "6") {return AncientFont[6];} else
        if (Letter == "7") {return AncientFont[7];} else
        if (Letter == "8") {return AncientFont[8];} else
        if (Letter == "9") {return AncientFont[9];} else

        if (Letter == "A") {return AncientFont[10];} else
        if (Letter == "B") {return AncientFont[11];} else
        if (Letter == "C") {return AncientFont[12];} else
        if (Letter == "D") {return AncientFont[13];} else
        if (Letter == "E") {return AncientFont[14];} else
        if (Letter == "F") {return AncientFont[15];} else
        if (Letter == "G") {return AncientFont[16];} else
        if (Letter == "H") {return AncientFont[17];} else
        if (Letter == "I") {return AncientFont[18];} else
        if (Letter == "J") {return AncientFont[19];} else
        if (Letter == "K") {return AncientFont[20];} else
        if (Letter == "L") {return AncientFont[21];} else
        if (Letter == "M") {return AncientFont[22];} else
        if (Letter == "N") {return AncientFont[23];} else
        if (Letter == "O") {return AncientFont[24];} else
        if (Letter == "P") {return AncientFont[25];} else
        if (Letter == "Q") {return AncientFont[26];} else
        if (Letter == "R") {return AncientFont[27];} else
        if (Letter == "S") {return AncientFont[28];} else
        if (Letter == "T") {return AncientFont[29];} else
        if (Letter == "U") {return AncientFont[30];} else
        if (Letter == "V") {return AncientFont[31];} else
        if (Letter == "W") {return AncientFont[32];} else
        if (Letter == "X") {return AncientFont[33];} else
        if (Letter == "Y") {return AncientFont[34];} else
        if (Letter == "Z") {return AncientFont[35];} else

        if (Letter == ".") {return AncientFont[37];} else
        if (Letter == "?") {return AncientFont[38];} else
        if (Letter == "!") {return AncientFont[39];} else
        if (Letter == ",") {return AncientFont[40];} else
        if (Letter == "'") {return AncientFont[41];} else
        if (Letter == "-") {return AncientFont[42];} else

        if (Letter == "a") {return AncientFont[43];} else
        if (Letter == "b") {return AncientFont[44];} else
        if (Letter == "c") {return AncientFont[45];} else
        if (Letter == "d") {return AncientFont[46];} else
        if (Letter == "e") {return AncientFont[47];} else
        if (Letter == "f") {return AncientFont[48];} else
        if (Letter == "g") {return AncientFont[49];} else
        if (Letter == "h") {return AncientFont[50];} else
        if (Letter == "i") {return AncientFont[51];} else
        if (Letter == "j") {return AncientFont[52];} else
        if (Letter == "k") {return AncientFont[53];} else
        if (Letter == "l") {return AncientFont[54];} else
        if (Letter == "m") {return AncientFont[55];} else
        if (Letter == "n") {return AncientFont[56];} else
        if (Letter == "o") {return AncientFont[57];} else
        if (Letter == "p") {return AncientFont[58];} else
        if (Letter == "q") {return AncientFont[59];} else
        if (Letter == "r") {return AncientFont[60];} else
        if (Letter == "s") {return AncientFont[61];} else
        if (Letter == "t") {return AncientFont[62];} else
        if (Letter == "u") {return AncientFont[63];} else
        if (Letter == "v") {return AncientFont[64];} else
        if (Letter == "w") {return AncientFont[65];} else
        if (Letter == "x") {return AncientFont[66];} else
        if (Letter == "y") {return AncientFont[67];} else
        if (Letter == "z") {return AncientFont[68];}

        return AncientFont[36];
    }

    /// <summary>
    /// Digits only. Any other character returns HUD_TEXT[0], the same sprite as "0".
    /// </summary>
    public Sprite Pull_HUD_Sprite(string Letter)
    {
        if (Letter == "0") {return HUD_TEXT[0];} else
        if (Letter == "1") {return HUD_TEXT[1];} else
        if (Letter == "2") {return HUD_TEXT[2];} else
        if (Letter == "3") {return HUD_TEXT[3];} else
        if (Letter == "4") {return HUD_TEXT[4];} else
        if (Letter == "5") {return HUD_TEXT[5];} else
        if (Letter == "6") {return HUD_TEXT[6];} else
        if (Letter == "7") {return HUD_TEXT[7];} else
        if (Letter == "8") {return HUD_TEXT[8];} else
        if (Letter == "9") {return HUD_TEXT[9];}

        return HUD_TEXT[0];
    }


    #endregion
    #region Enums
    /// <summary>
    /// States of the dialogue typer. COIN_COUNTER reuses ACTIVE and INACTIVE to switch the coin
    /// animation on and off.
    /// </summary>
    public enum Keyboard
    {
        INACTIVE,
        ACTIVE, 
        WAITING,
        COMPLETE,
        PAUSED
    }

    /// <summary>
    /// Listed from slowest to fastest. The frame counts match the KeyB_Frames reloads in
    /// FixedUpdate.
    /// </summary>
    private enum TextSpeed // WAIT TIME
    {
        FiveFrame,      //5 Frames
        FourFrame,      //4 Frames
        ThreeFrame,     //3 Frames
        TwoFrame,       //2 Frames
        OneFrame,       //1 Frame
        NoFrame,        //NO FRAMES
        INSTANT         //NO FLIPPING
    }

    public enum GAME_ACTIVITY
    {
        MAINMENU,
        OVERWORLD,
        ADVENTURE,
        ARCADE,
        CARDS
    }

    /// <summary>
    /// STATUS values. Update handles the stick in MAINMENU, PAUSEMENU, CARD_GAME and YESNO, and the
    /// button handlers route the rest.
    /// </summary>
    public enum UISTATE
    {
        MAINMENU,
        PAUSEMENU, 
        INACTIVE, 
        DIALOGUE, 
        TYPING,
        DIALOGUEREADY, 
        DIALOGUECOMPLETE,
        LOCKED,
        YESNO, 
        SAVES_TRANSITION, 
        CARD_GAME, 
        READING_LETTER, 
        MEDAL_BOX, 
        ARCADE_LOCK,
        HARD_LOCK
    }
    
    /// <summary>
    /// Screens that OpenMenu can tear down and build; NULL means no menu screen is active.
    /// </summary>
    public enum MenuScreen {NULL, YESNO, SPLASH, SAVES, FEATS, OPTIONS_MAIN, OPTIONS_PAUSE, PAUSEBASE, TOOLTIP, CLOSE, FEAT_WINDOW, MODE_SELECT, MAIN_OPT2, PAUSE_OPT2}

    private enum LANGUAGE
    {
        COMMON,
        ANCIENTS
    }

    /// <summary>
    /// ACTIVTING and HIDING are in-motion states that FixedUpdate turns into ACTIVE and HIDDEN.
    /// </summary>
    public enum HUD_STATE {ACTIVE, ACTIVTING, HIDING, HIDDEN}


    /// <summary>
    /// PURCHASE, DELETE and INTERACT are the kinds that make ChatOver ask instead of closing; NULL
    /// means no question is pending.
    /// </summary>
    public enum QuestionType {PURCHASE, DELETE, INTERACT, EXIT_GAME, EXIT_LEVEL, EXIT_MAP, NULL, OPENER_CUTSCENE}
    #endregion

    bool COUNTING;
    /// <summary>
    /// One-shot flag that ASK reads and then clears after drawing HELD_QUESTION.
    /// </summary>
    public bool QUE_QUESTION_TEXT;
    public string HELD_QUESTION;

    /// <summary>
    /// Countdown between coin counter ticks; it is reloaded with 3 after each tick.
    /// </summary>
    int COIN_FRAMES;
    Keyboard COIN_COUNTER;
    /// <summary>
    /// Cell cursor for the coin counter, reset to 0 on every tick.
    /// </summary>
    int CSLOT;
}

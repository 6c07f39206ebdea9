/*
 * Runs one non-player character: each fixed step it moves the object toward a walk target, resumes
 * a paused walk once the UI's Typer is back at Keyboard.INACTIVE, and fires random BLINK and
 * SPECIAL animator triggers. The NPCName in Name chooses which character component on the same
 * GameObject gets every dispatch, and Talk, Reply and QUEST_HELPER all route to that one component
 * through matching switches. Talk pauses any walk first. It then hands the conversation to the
 * component, calling Chat or BONNIE_CHAT depending on which player character is active. Last, it
 * asks the level to check events. QUEST_HELPER keeps a child marker object whose visibility comes
 * from the component's EventCheck, then from the saved player option, then from the active
 * character, in that order.
 */
using System.Collections.Generic;
using static UI;
using UnityEngine;

/// <summary>
/// Needs an Animator, a SpriteRenderer and the character component that matches Name, all on the
/// same GameObject. Awake caches the first two, and every dispatch below fetches the third with
/// GetComponent. If Name and the attached components don't match, GetComponent returns null and the
/// first call through it throws a NullReferenceException.
/// </summary>
public class NPC : MonoBehaviour
{
    private List<Speech> CHAT = new List<Speech>();
    /// <summary>
    /// Selector read by all three dispatch switches. Several values route to components with other
    /// names: NULL to LYLE, NECROBUN to BONNIE, MERCHANT to ELINORE and TEDRA to TEDRA_NPC. GUEST
    /// goes to GUEST_NPC's TALK_TO.
    /// </summary>
    public NPCName Name;

    /// <summary>
    /// Each value's integer comes from its position in this list, and Unity stores the serialized
    /// Name field as that integer. Inserting a value in the middle therefore shifts every later
    /// value and changes which character existing scene objects point at. Appending at the end
    /// keeps them intact.
    /// </summary>
    public enum NPCName
    {
        NECROBUN,
        MERCHANT,
        VIVIAN,
        WATER,
        ASTRAL,
        COAL,
        CLAIRE,
        EMA,
        CAROLINE,
        ARMADEL,
        LOREBRIGHT,
        CLYDE,
        LILITH,
        LIBRARIAN,
        BARAX,
        TRENTON,
        LYLE,
        OATHBIND,
        /// <summary>
        /// GUEST is the one name that calls TALK_TO for both player characters. It has no case in
        /// Reply, and QUEST_HELPER always hides its marker.
        /// </summary>
        GUEST,
        YANA,
        PARSLEY,
        SARIAH,
        WILLOW,
        GENEVIVE,
        HAWK,
        RILEY,
        MERC,
        NELSON,
        /// <summary>
        /// Not an empty marker. Every switch below treats NULL as LYLE and uses the LYLE component
        /// for talk, reply and the quest marker, so an NPC set to NULL needs LYLE attached.
        /// </summary>
        NULL,
        URSYLA,
        ZEAL,
        FIONE,
        PRIZEMASTER,
        BLINDGAZE,
        ACOLYTE,
        MAGGIE,
        GERARD,
        FANG,
        EMBER,
        KATY,
        FALCON,
        LANCEL,
        HARKEN,
        MISSY,
        MAKANO,
        GWENVERE,
        JITA,
        QUILL,
        TOAN,
        VERTH,
        JACKY,
        RUBY,
        YSMERELDA,
        GUPPIE,
        TEDRA,
        BELLE,
        BETH,
        ILLY,
        AURA,
        /// <summary>
        /// ALEXA has no case in Talk, Reply or QUEST_HELPER. On Talk an ALEXA NPC only pauses and
        /// triggers EVENT_CHECK. Its marker keeps whatever active state it had unless the option or
        /// character checks hide it.
        /// </summary>
        ALEXA
    }
    // NPC ids as speaker ids and quest indices (NPCName above is no index: its BELLE is 55)
    public enum NAME
    {
        BELLE = 1, // speaker id of every "BELLE" line (Belle.cs ID = 1)
        IVAN = 17 // Quests[17], the dating advice quest every NPC checks at STAGE1 (BARAX.cs ID = 17)
    }
    // TALK
    private SpriteRenderer SpriteRen;

    // ANIMATION
    private Animator ANIM;
    /// <summary>
    /// Fixed steps left before the next BLINK trigger. Because it starts at zero, the first
    /// FixedUpdate blinks at once and then draws a fresh random count.
    /// </summary>
    private int BLINK_COUNTER = 0;
    /// <summary>
    /// Fixed steps left before the next SPECIAL trigger. Like the blink counter, it fires on the
    /// very first FixedUpdate because it starts at zero.
    /// </summary>
    private int SPECIAL_COUNTER = 0;

    // WALKING
    private Vector3 WALK_TAR;
    /// <summary>
    /// Distance covered per fixed step before scaling by GameMaster.GM.TimeMulti. Only WALK_TO sets
    /// it, and it is kept through a pause so the resumed walk uses the same speed.
    /// </summary>
    private int SPEED;
    /// <summary>
    /// Current movement state, read by FixedUpdate and Talk. The methods here always pair a change
    /// of it with an update of the MOVING animator bool. Since the field is public, writing it
    /// directly skips that update.
    /// </summary>
    public ACTION_STATE ACTION;

    // QUEST HELPER
    private bool CHECKER = false;
    /// <summary>
    /// The instantiated quest marker, parented to this NPC. QUEST_HELPER builds it only when it is
    /// null and otherwise just toggles its active state, so one marker is reused for the NPC's
    /// lifetime unless it gets destroyed.
    /// </summary>
    private GameObject QH;

    /// <summary>
    /// IDLE and PATROLLING have no case in FixedUpdate, so neither moves the NPC here. Talk enters
    /// the two pause states. They hold the walk until the UI's Typer is INACTIVE, then return to
    /// the state they paused.
    /// </summary>
    public enum ACTION_STATE
    {
        IDLE,
        PATROLLING,
        WALKING_TO,
        PATROL_PAUSE,
        WALK_TO_PAUSE
    }

    public enum QuestionState {
        NULL,
        QUEST,
        LEVEL,
        MINIGAME,
        DODGEBALL,
        NORMAL,
        SPECIAL,
        MARRIAGE,
    }

    /// <summary>
    /// Caches components before the first FixedUpdate and builds the quest marker. QUEST_HELPER
    /// reads GameMaster.GM and calls the character component's EventCheck during Awake. That
    /// singleton must therefore be assigned before this NPC awakes, and the check runs before any
    /// Start on this object.
    /// </summary>
    void Awake()
    {

        // GetComponent returns null when there is no Animator. FixedUpdate uses ANIM on every step
        // for the counters, so such an object fails on its first fixed step.
        ANIM = GetComponent<Animator>();
        SpriteRen = GetComponent<SpriteRenderer>();
        // Passing true marks the first build. Within this class nothing calls QUEST_HELPER again,
        // so the marker state set here holds until outside code refreshes it.
        QUEST_HELPER(true);

    }

    /// <summary>
    /// Runs on Unity's fixed timestep, so walk distance and both animation counters are counted in
    /// fixed steps, not rendered frames.
    /// </summary>
    void FixedUpdate()
    {
        // Only the walk and the two pause states have work here. IDLE and PATROLLING fall through
        // untouched, while the counters below run in every state.
        switch (ACTION)
        {
            case ACTION_STATE.WALKING_TO:
                // MoveTowards moves at most SPEED * TimeMulti per step and lands exactly on the
                // target once it is closer than that. With SPEED 2, TimeMulti 1 and a target 5
                // units away, the NPC moves 2, then 2, then 1, arriving on the third step. A
                // TimeMulti of 0 holds the NPC in place while it stays WALKING_TO. Passing through
                // Vector2 drops z, so the stored position ends with z 0.
                transform.position = Vector2.MoveTowards(transform.position, WALK_TAR, (SPEED * GameMaster.GM.TimeMulti));
                // Unity's Vector3 == is an approximate comparison, and MoveTowards has already
                // placed the NPC exactly on the target. Arrival then ends the walk, returns to
                // IDLE and clears MOVING so the walk animation stops in step with the state.
                if (transform.position == WALK_TAR)
                {
                    ACTION = ACTION_STATE.IDLE;
                    ANIM.SetBool("MOVING", false);
                }
                break;
            case ACTION_STATE.PATROL_PAUSE:
                // Typer being back at Keyboard.INACTIVE is the signal that the conversation opened
                // by Talk has closed. Only then does the paused patrol resume and MOVING turn back
                // on. Until that happens, this check repeats on every fixed step.
                if (GameMaster.GM.UI.Typer == Keyboard.INACTIVE)
                {
                    ACTION = ACTION_STATE.PATROLLING;
                    ANIM.SetBool("MOVING", true);
                }
                break;
            case ACTION_STATE.WALK_TO_PAUSE:
                // Same release as the patrol pause, but it returns to WALKING_TO. The saved
                // WALK_TAR and SPEED are untouched, so the walk carries on from the point where
                // Talk stopped it.
                if (GameMaster.GM.UI.Typer == Keyboard.INACTIVE)
                {
                    ACTION = ACTION_STATE.WALKING_TO;
                    ANIM.SetBool("MOVING", true);
                }
                break;
        }
        // Random.Range with int bounds excludes the maximum, so blinks come every 200 to 299 fixed
        // steps. The counter runs whatever ACTION is, so the NPC blinks while walking, paused or
        // idle.
        if (BLINK_COUNTER <= 0)
        {
            BLINK_COUNTER = Random.Range(200, 300);
            ANIM.SetTrigger("BLINK");
        }
        else
        {
            BLINK_COUNTER--;
        }
        if (SPECIAL_COUNTER <= 0)
        {
            // SPECIAL fires every 600 to 999 fixed steps under the same exclusive-maximum rule.
            // The two counters are independent, so both triggers can fire on the same step.
            SPECIAL_COUNTER = Random.Range(600, 1000);
            ANIM.SetTrigger("SPECIAL");
        }
        else
        {
            SPECIAL_COUNTER--;
        }
    }
    /// <summary>
    /// Starts a conversation. It stops movement first so the NPC stands still while dialogue is
    /// open, and FixedUpdate later resumes the walk from the pause state. Active characters other
    /// than BELLE and BONNIE get no dialogue call, but they still pause the NPC and still run
    /// EVENT_CHECK.
    /// </summary>
    public void Talk()
    {
        // Checked before WALKING_TO. This branch leaves ACTION at PATROL_PAUSE, so the next test
        // cannot also fire. Calling Talk again while already paused changes nothing.
        if (ACTION == ACTION_STATE.PATROLLING)
        {
            ACTION = ACTION_STATE.PATROL_PAUSE;
            ANIM.SetBool("MOVING", false);
        }
        if (ACTION == ACTION_STATE.WALKING_TO)
        {
            ACTION = ACTION_STATE.WALK_TO_PAUSE;
            ANIM.SetBool("MOVING", false);
        }
        // With BELLE active, every case calls the component's Chat except GUEST, which uses
        // TALK_TO. A name with no case here reaches no component at all.
        if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
        {
            switch (Name)
            {
                case NPCName.AURA:
                    this.GetComponent<AURA>().Chat();
                    break;
                case NPCName.ILLY:
                    this.GetComponent<ILLY>().Chat();
                    break;
                case NPCName.BETH:
                    this.GetComponent<BETH>().Chat();
                    break;
                case NPCName.BELLE:
                    this.GetComponent<BELLE>().Chat();
                    break;
                case NPCName.TEDRA:
                    this.GetComponent<TEDRA_NPC>().Chat();
                    break;
                case NPCName.MAGGIE:
                    this.GetComponent<MAGGIE>().Chat();
                    break;
                // NECROBUN is served by a component named BONNIE, the same name as a player
                // character. When BONNIE talks to NECROBUN, the call below therefore ends up in
                // that component's BONNIE_CHAT.
                case NPCName.NECROBUN:
                    this.GetComponent<BONNIE>().Chat();
                    break;
                case NPCName.MERCHANT:
                    this.GetComponent<ELINORE>().Chat();
                    break;
                case NPCName.VIVIAN:
                    this.GetComponent<VIVIAN>().Chat();
                    break;
                case NPCName.WATER:
                    this.GetComponent<WATER>().Chat();
                    break;
                case NPCName.ASTRAL:
                    this.GetComponent<ASTRAL>().Chat();
                    break;
                case NPCName.COAL:
                    this.GetComponent<COAL>().Chat();
                    break;
                case NPCName.CLAIRE:
                    this.GetComponent<CLAIRE>().Chat();
                    break;
                case NPCName.EMA:
                    this.GetComponent<EMA>().Chat();
                    break;
                case NPCName.CAROLINE:
                    this.GetComponent<CAROLINE>().Chat();
                    break;
                case NPCName.ARMADEL:
                    this.GetComponent<ARMADEL>().Chat();
                    break;
                case NPCName.LOREBRIGHT:
                    this.GetComponent<LOREBRIGHT>().Chat();
                    break;
                case NPCName.CLYDE:
                    this.GetComponent<CLYDE>().Chat();
                    break;
                case NPCName.LILITH:
                    this.GetComponent<LILITH>().Chat();
                    break;
                case NPCName.LIBRARIAN:
                    this.GetComponent<LIBRARIAN>().Chat();
                    break;
                case NPCName.BARAX:
                    this.GetComponent<BARAX>().Chat();
                    break;
                case NPCName.TRENTON:
                    this.GetComponent<TRENTON>().Chat();
                    break;
                case NPCName.LYLE:
                    this.GetComponent<LYLE>().Chat();
                    break;
                case NPCName.OATHBIND:
                    this.GetComponent<OATHBIND>().Chat();
                    break;
                case NPCName.GUEST:
                    this.GetComponent<GUEST_NPC>().TALK_TO();
                    break;
                case NPCName.YANA:
                    this.GetComponent<YANA>().Chat();
                    break;
                case NPCName.PARSLEY:
                    this.GetComponent<PARSLEY>().Chat();
                    break;
                case NPCName.SARIAH:
                    this.GetComponent<SARIAH>().Chat();
                    break;
                case NPCName.WILLOW:
                    this.GetComponent<WILLOW>().Chat();
                    break;
                case NPCName.GENEVIVE:
                    this.GetComponent<GENEVIVE>().Chat();
                    break;
                case NPCName.HAWK:
                    this.GetComponent<HAWK>().Chat();
                    break;
                case NPCName.RILEY:
                    this.GetComponent<RILEY>().Chat();
                    break;
                case NPCName.MERC:
                    this.GetComponent<MERC>().Chat();
                    break;
                case NPCName.NELSON:
                    this.GetComponent<NELSON>().Chat();
                    break;
                // NULL reuses the LYLE component, so an NPC set to NULL runs LYLE's Chat.
                case NPCName.NULL:
                    this.GetComponent<LYLE>().Chat();
                    break;
                case NPCName.URSYLA:
                    this.GetComponent<URSYLA>().Chat();
                    break;
                case NPCName.ZEAL:
                    this.GetComponent<ZEAL>().Chat();
                    break;
                case NPCName.FIONE:
                    this.GetComponent<FIONE>().Chat();
                    break;
                case NPCName.PRIZEMASTER:
                    this.GetComponent<PRIZEMASTER>().Chat();
                    break;
                case NPCName.BLINDGAZE:
                    this.GetComponent<BLINDGAZE>().Chat();
                    break;
                case NPCName.ACOLYTE:
                    this.GetComponent<ACOLYTE>().Chat();
                    break;
                case NPCName.QUILL:
                    this.GetComponent<QUILL>().Chat();
                    break;
                case NPCName.TOAN:
                    this.GetComponent<TOAN>().Chat();
                    break;
                case NPCName.VERTH:
                    this.GetComponent<VERTH>().Chat();
                    break;
                case NPCName.JACKY:
                    this.GetComponent<JACKY>().Chat();
                    break;
                case NPCName.RUBY:
                    this.GetComponent<RUBY>().Chat();
                    break;
                case NPCName.JITA:
                    this.GetComponent<JITA>().Chat();
                    break;
                case NPCName.GWENVERE:
                    this.GetComponent<GWENVERE>().Chat();
                    break;
                case NPCName.MISSY:
                    this.GetComponent<MISSY>().Chat();
                    break;
                case NPCName.MAKANO:
                    this.GetComponent<MAKANO>().Chat();
                    break;
                case NPCName.HARKEN:
                    this.GetComponent<HARKEN>().Chat();
                    break;
                case NPCName.LANCEL:
                    this.GetComponent<LANCEL>().Chat();
                    break;
                case NPCName.FALCON:
                    this.GetComponent<FALCON>().Chat();
                    break;
                case NPCName.KATY:
                    this.GetComponent<KATY>().Chat();
                    break;
                case NPCName.EMBER:
                    this.GetComponent<EMBER>().Chat();
                    break;
                case NPCName.FANG:
                    this.GetComponent<FANG>().Chat();
                    break;
                case NPCName.GERARD:
                    this.GetComponent<GERARD>().Chat();
                    break;
                case NPCName.GUPPIE:
                    this.GetComponent<GUPPIE>().Chat();
                    break;
                case NPCName.YSMERELDA:
                    this.GetComponent<YSMERELDA>().Chat();
                    break;
            }
        }
        else if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
        {
            // With BONNIE active, the same names map to BONNIE_CHAT, and the case list matches the
            // BELLE switch name for name. Every component here except GUEST_NPC therefore needs
            // both Chat and BONNIE_CHAT.
            switch (Name)
            {
                case NPCName.AURA:
                    this.GetComponent<AURA>().BONNIE_CHAT();
                    break;
                case NPCName.ILLY:
                    this.GetComponent<ILLY>().BONNIE_CHAT();
                    break;
                case NPCName.BETH:
                    this.GetComponent<BETH>().BONNIE_CHAT();
                    break;
                case NPCName.BELLE:
                    this.GetComponent<BELLE>().BONNIE_CHAT();
                    break;
                case NPCName.TEDRA:
                    this.GetComponent<TEDRA_NPC>().BONNIE_CHAT();
                    break;
                case NPCName.MAGGIE:
                    this.GetComponent<MAGGIE>().BONNIE_CHAT();
                    break;
                case NPCName.NECROBUN:
                    this.GetComponent<BONNIE>().BONNIE_CHAT();
                    break;
                case NPCName.MERCHANT:
                    this.GetComponent<ELINORE>().BONNIE_CHAT();
                    break;
                case NPCName.VIVIAN:
                    this.GetComponent<VIVIAN>().BONNIE_CHAT();
                    break;
                case NPCName.WATER:
                    this.GetComponent<WATER>().BONNIE_CHAT();
                    break;
                case NPCName.ASTRAL:
                    this.GetComponent<ASTRAL>().BONNIE_CHAT();
                    break;
                case NPCName.COAL:
                    this.GetComponent<COAL>().BONNIE_CHAT();
                    break;
                case NPCName.CLAIRE:
                    this.GetComponent<CLAIRE>().BONNIE_CHAT();
                    break;
                case NPCName.EMA:
                    this.GetComponent<EMA>().BONNIE_CHAT();
                    break;
                case NPCName.CAROLINE:
                    this.GetComponent<CAROLINE>().BONNIE_CHAT();
                    break;
                case NPCName.ARMADEL:
                    this.GetComponent<ARMADEL>().BONNIE_CHAT();
                    break;
                case NPCName.LOREBRIGHT:
                    this.GetComponent<LOREBRIGHT>().BONNIE_CHAT();
                    break;
                case NPCName.CLYDE:
                    this.GetComponent<CLYDE>().BONNIE_CHAT();
                    break;
                case NPCName.LILITH:
                    this.GetComponent<LILITH>().BONNIE_CHAT();
                    break;
                case NPCName.LIBRARIAN:
                    this.GetComponent<LIBRARIAN>().BONNIE_CHAT();
                    break;
                case NPCName.BARAX:
                    this.GetComponent<BARAX>().BONNIE_CHAT();
                    break;
                case NPCName.TRENTON:
                    this.GetComponent<TRENTON>().BONNIE_CHAT();
                    break;
                case NPCName.LYLE:
                    this.GetComponent<LYLE>().BONNIE_CHAT();
                    break;
                case NPCName.OATHBIND:
                    this.GetComponent<OATHBIND>().BONNIE_CHAT();
                    break;
                case NPCName.GUEST:
                    this.GetComponent<GUEST_NPC>().TALK_TO();
                    break;
                case NPCName.YANA:
                    this.GetComponent<YANA>().BONNIE_CHAT();
                    break;
                case NPCName.PARSLEY:
                    this.GetComponent<PARSLEY>().BONNIE_CHAT();
                    break;
                case NPCName.SARIAH:
                    this.GetComponent<SARIAH>().BONNIE_CHAT();
                    break;
                case NPCName.WILLOW:
                    this.GetComponent<WILLOW>().BONNIE_CHAT();
                    break;
                case NPCName.GENEVIVE:
                    this.GetComponent<GENEVIVE>().BONNIE_CHAT();
                    break;
                case NPCName.HAWK:
                    this.GetComponent<HAWK>().BONNIE_CHAT();
                    break;
                case NPCName.RILEY:
                    this.GetComponent<RILEY>().BONNIE_CHAT();
                    break;
                case NPCName.MERC:
                    this.GetComponent<MERC>().BONNIE_CHAT();
                    break;
                case NPCName.NELSON:
                    this.GetComponent<NELSON>().BONNIE_CHAT();
                    break;
                case NPCName.NULL:
                    this.GetComponent<LYLE>().BONNIE_CHAT();
                    break;
                case NPCName.URSYLA:
                    this.GetComponent<URSYLA>().BONNIE_CHAT();
                    break;
                case NPCName.ZEAL:
                    this.GetComponent<ZEAL>().BONNIE_CHAT();
                    break;
                case NPCName.FIONE:
                    this.GetComponent<FIONE>().BONNIE_CHAT();
                    break;
                case NPCName.PRIZEMASTER:
                    this.GetComponent<PRIZEMASTER>().BONNIE_CHAT();
                    break;
                case NPCName.BLINDGAZE:
                    this.GetComponent<BLINDGAZE>().BONNIE_CHAT();
                    break;
                case NPCName.ACOLYTE:
                    this.GetComponent<ACOLYTE>().BONNIE_CHAT();
                    break;
                case NPCName.QUILL:
                    this.GetComponent<QUILL>().BONNIE_CHAT();
                    break;
                case NPCName.TOAN:
                    this.GetComponent<TOAN>().BONNIE_CHAT();
                    break;
                case NPCName.VERTH:
                    this.GetComponent<VERTH>().BONNIE_CHAT();
                    break;
                case NPCName.JACKY:
                    this.GetComponent<JACKY>().BONNIE_CHAT();
                    break;
                case NPCName.RUBY:
                    this.GetComponent<RUBY>().BONNIE_CHAT();
                    break;
                case NPCName.JITA:
                    this.GetComponent<JITA>().BONNIE_CHAT();
                    break;
                case NPCName.GWENVERE:
                    this.GetComponent<GWENVERE>().BONNIE_CHAT();
                    break;
                case NPCName.MISSY:
                    this.GetComponent<MISSY>().BONNIE_CHAT();
                    break;
                case NPCName.MAKANO:
                    this.GetComponent<MAKANO>().BONNIE_CHAT();
                    break;
                case NPCName.HARKEN:
                    this.GetComponent<HARKEN>().BONNIE_CHAT();
                    break;
                case NPCName.LANCEL:
                    this.GetComponent<LANCEL>().BONNIE_CHAT();
                    break;
                case NPCName.FALCON:
                    this.GetComponent<FALCON>().BONNIE_CHAT();
                    break;
                case NPCName.KATY:
                    this.GetComponent<KATY>().BONNIE_CHAT();
                    break;
                case NPCName.EMBER:
                    this.GetComponent<EMBER>().BONNIE_CHAT();
                    break;
                case NPCName.FANG:
                    this.GetComponent<FANG>().BONNIE_CHAT();
                    break;
                case NPCName.GERARD:
                    this.GetComponent<GERARD>().BONNIE_CHAT();
                    break;
                case NPCName.GUPPIE:
                    this.GetComponent<GUPPIE>().BONNIE_CHAT();
                    break;
                case NPCName.YSMERELDA:
                    this.GetComponent<YSMERELDA>().BONNIE_CHAT();
                    break;
            }
        }
        // Runs after every Talk, including when no dialogue was dispatched. Level events are
        // checked against whatever state the component's chat call just left behind.
        GameMaster.GM.LEVEL.EVENT_CHECK();

    }

    /// <summary>
    /// Forwards a yes/no answer to the same component Talk used, without checking which player
    /// character is active. GUEST, ACOLYTE and ALEXA have no case, so a reply to them is dropped.
    /// </summary>
    public void Reply(bool YES)
    {
        switch (Name)
        {
            case NPCName.AURA:
                this.GetComponent<AURA>().Reply(YES);
                break;
            case NPCName.ILLY:
                this.GetComponent<ILLY>().Reply(YES);
                break;
            case NPCName.BETH:
                this.GetComponent<BETH>().Reply(YES);
                break;
            case NPCName.BELLE:
                this.GetComponent<BELLE>().Reply(YES);
                break;
            case NPCName.TEDRA:
                this.GetComponent<TEDRA_NPC>().Reply(YES);
                break;
            case NPCName.BLINDGAZE:
                this.GetComponent<BLINDGAZE>().Reply(YES);
                break;
            case NPCName.MAGGIE:
                this.GetComponent<MAGGIE>().Reply(YES);
                break;
            case NPCName.NECROBUN:
                this.GetComponent<BONNIE>().Reply(YES);
                break;
            case NPCName.MERCHANT:
                this.GetComponent<ELINORE>().Reply(YES);
                break;
            case NPCName.VIVIAN:
                this.GetComponent<VIVIAN>().Reply(YES);
                break;
            case NPCName.WATER:
                this.GetComponent<WATER>().Reply(YES);
                break;
            case NPCName.ASTRAL:
                this.GetComponent<ASTRAL>().Reply(YES);
                break;
            case NPCName.COAL:
                this.GetComponent<COAL>().Reply(YES);
                break;
            case NPCName.CLAIRE:
                this.GetComponent<CLAIRE>().Reply(YES);
                break;
            case NPCName.EMA:
                this.GetComponent<EMA>().Reply(YES);
                break;
            case NPCName.CAROLINE:
                this.GetComponent<CAROLINE>().Reply(YES);
                break;
            case NPCName.ARMADEL:
                this.GetComponent<ARMADEL>().Reply(YES);
                break;
            case NPCName.LOREBRIGHT:
                this.GetComponent<LOREBRIGHT>().Reply(YES);
                break;
            case NPCName.CLYDE:
                this.GetComponent<CLYDE>().Reply(YES);
                break;
            case NPCName.LILITH:
                this.GetComponent<LILITH>().Reply(YES);
                break;
            case NPCName.LIBRARIAN:
                this.GetComponent<LIBRARIAN>().Reply(YES);
                break;
            case NPCName.BARAX:
                this.GetComponent<BARAX>().Reply(YES);
                break;
            case NPCName.TRENTON:
                this.GetComponent<TRENTON>().Reply(YES);
                break;
            case NPCName.LYLE:
                this.GetComponent<LYLE>().Reply(YES);
                break;
            case NPCName.OATHBIND:
                this.GetComponent<OATHBIND>().Reply(YES);
                break;
            case NPCName.YANA:
                this.GetComponent<YANA>().Reply(YES);
                break;
            case NPCName.PARSLEY:
                this.GetComponent<PARSLEY>().Reply(YES);
                break;
            case NPCName.SARIAH:
                this.GetComponent<SARIAH>().Reply(YES);
                break;
            case NPCName.WILLOW:
                this.GetComponent<WILLOW>().Reply(YES);
                break;
            case NPCName.GENEVIVE:
                this.GetComponent<GENEVIVE>().Reply(YES);
                break;
            case NPCName.HAWK:
                this.GetComponent<HAWK>().Reply(YES);
                break;
            case NPCName.RILEY:
                this.GetComponent<RILEY>().Reply(YES);
                break;
            case NPCName.MERC:
                this.GetComponent<MERC>().Reply(YES);
                break;
            case NPCName.NELSON:
                this.GetComponent<NELSON>().Reply(YES);
                break;
            case NPCName.NULL:
                this.GetComponent<LYLE>().Reply(YES);
                break;
            case NPCName.URSYLA:
                this.GetComponent<URSYLA>().Reply(YES);
                break;
            case NPCName.ZEAL:
                this.GetComponent<ZEAL>().Reply(YES);
                break;
            case NPCName.FIONE:
                this.GetComponent<FIONE>().Reply(YES);
                break;
            case NPCName.PRIZEMASTER:
                this.GetComponent<PRIZEMASTER>().Reply(YES);
                break;
            case NPCName.QUILL:
                this.GetComponent<QUILL>().Reply(YES);
                break;
            case NPCName.TOAN:
                this.GetComponent<TOAN>().Reply(YES);
                break;
            case NPCName.VERTH:
                this.GetComponent<VERTH>().Reply(YES);
                break;
            case NPCName.JACKY:
                this.GetComponent<JACKY>().Reply(YES);
                break;
            case NPCName.RUBY:
                this.GetComponent<RUBY>().Reply(YES);
                break;
            case NPCName.JITA:
                this.GetComponent<JITA>().Reply(YES);
                break;
            case NPCName.GWENVERE:
                this.GetComponent<GWENVERE>().Reply(YES);
                break;
            case NPCName.MISSY:
                this.GetComponent<MISSY>().Reply(YES);
                break;
            case NPCName.MAKANO:
                this.GetComponent<MAKANO>().Reply(YES);
                break;
            case NPCName.HARKEN:
                this.GetComponent<HARKEN>().Reply(YES);
                break;
            case NPCName.LANCEL:
                this.GetComponent<LANCEL>().Reply(YES);
                break;
            case NPCName.FALCON:
                this.GetComponent<FALCON>().Reply(YES);
                break;
            case NPCName.KATY:
                this.GetComponent<KATY>().Reply(YES);
                break;
            case NPCName.EMBER:
                this.GetComponent<EMBER>().Reply(YES);
                break;
            case NPCName.FANG:
                this.GetComponent<FANG>().Reply(YES);
                break;
            case NPCName.GERARD:
                this.GetComponent<GERARD>().Reply(YES);
                break;
            case NPCName.GUPPIE:
                this.GetComponent<GUPPIE>().Reply(YES);
                break;
            case NPCName.YSMERELDA:
                this.GetComponent<YSMERELDA>().Reply(YES);
                break;
        }
    }

    /// <summary>
    /// Sets flipX when the NPC stands to the right of the player. Equal x takes the else branch and
    /// clears flipX. WALK_TO uses the same flip convention when it picks a walking direction.
    /// </summary>
    public void FacePlayer()
    {
        if (transform.position.x > GameMaster.GM.PC.transform.position.x)
        {
            SpriteRen.flipX = true;
        }
        else
        {
            SpriteRen.flipX = false;
        }
    }

    /// <summary>
    /// Inside this method NAME is the string parameter, which hides the nested NAME enum. The
    /// string must match a trigger parameter on the Animator, as BLINK and SPECIAL do.
    /// </summary>
    public void ANIM_TRIGGER(string NAME)
    {
        ANIM.SetTrigger(NAME);
    }

    /// <summary>
    /// Starts a walk immediately and replaces any current walk or pause, including one Talk set.
    /// Calling it mid-conversation therefore moves the NPC while dialogue is still open. With SPD 0
    /// the NPC stays WALKING_TO without moving unless it already stands on TAR.
    /// </summary>
    public void WALK_TO(Vector3 TAR, int SPD)
    {
        ANIM.SetBool("MOVING", true);
        SPEED = SPD;
        WALK_TAR = TAR;
        // Overwriting a pause state means the later Typer release has nothing to resume. The new
        // walk simply continues on the next fixed step.
        ACTION = ACTION_STATE.WALKING_TO;
        // Turns the sprite toward the target using the same flipX rule as FacePlayer. A target
        // with the same x keeps the current facing.
        if (WALK_TAR.x > transform.position.x)
        {
            SpriteRen.flipX = false;
        }
        else if (WALK_TAR.x < transform.position.x)
        {
            SpriteRen.flipX = true;
        }
    }
    /// <summary>
    /// Makes sure the marker exists, then sets its visibility in three passes whose order matters.
    /// The per-name EventCheck result comes first, then the saved QUEST_HELPER option, then the
    /// active character, and each later pass can only hide the marker. Example: EventCheck true,
    /// option on and BELLE active leaves it shown. The same with BONNIE active hides it.
    /// </summary>
    public void QUEST_HELPER(bool FRESH)
    {
        // Together with the null check below, a marker is created whenever QH is null, whatever
        // FRESH says. It is placed at an offset of 16 in x and 8 in y from the NPC. Making it a
        // child makes it follow the NPC as it walks.
        if (FRESH && QH == null)
        {
            // Resources.Load needs a prefab at INTS/QUEST_HELPER inside a Resources folder.
            // Assigning transform.parent afterwards keeps the world position just computed.
            QH = Instantiate(Resources.Load<GameObject>("INTS/QUEST_HELPER"), transform.position + new Vector3(16, 8, 0), transform.rotation);
            QH.transform.parent = this.transform;
        }
        // QH is still null here only when FRESH is false. An example is a later refresh after the
        // marker object was destroyed: Unity makes a destroyed GameObject compare equal to null,
        // so it is rebuilt here.
        if (QH == null)
        {
            QH = Instantiate(Resources.Load<GameObject>("INTS/QUEST_HELPER"), transform.position + new Vector3(16, 8, 0), transform.rotation);
            QH.transform.parent = this.transform;
        }
        // Each case shows the marker when the component's EventCheck returns true and hides it
        // otherwise. A name with no case leaves the active state as it was.
        switch (Name)
        {
            case NPCName.AURA:
                if (this.GetComponent<AURA>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.ILLY:
                if (this.GetComponent<ILLY>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.BETH:
                if (this.GetComponent<BETH>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.BELLE:
                if (this.GetComponent<BELLE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.TEDRA:
                if (this.GetComponent<TEDRA_NPC>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.MAGGIE:
                if (this.GetComponent<MAGGIE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            // NECROBUN is the one name gated on the level. Outside the PASSIVE region its marker
            // is hidden without calling EventCheck at all.
            case NPCName.NECROBUN:
                if (GameMaster.GM.LEVEL.REGION == LEVELCONTROL.LEVEL_DATA.PASSIVE)
                {
                    if (this.GetComponent<BONNIE>().EventCheck())
                    {
                        QH.SetActive(true);
                        break;
                    }
                    else
                    {
                        QH.SetActive(false);
                        break;
                    }
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.MERCHANT:

                if (this.GetComponent<ELINORE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.VIVIAN:
                if (this.GetComponent<VIVIAN>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.WATER:
                if (this.GetComponent<WATER>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.ASTRAL:
                if (this.GetComponent<ASTRAL>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.COAL:
                if (this.GetComponent<COAL>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.CLAIRE:
                if (this.GetComponent<CLAIRE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.EMA:
                if (this.GetComponent<EMA>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.CAROLINE:
                if (this.GetComponent<CAROLINE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            // ARMADEL, like GUEST and ACOLYTE, always hides its marker and never calls EventCheck.
            // This method therefore needs no EventCheck on those components.
            case NPCName.ARMADEL:
                QH.SetActive(false);
                break;
            case NPCName.LOREBRIGHT:
                if (this.GetComponent<LOREBRIGHT>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.CLYDE:
                if (this.GetComponent<CLYDE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.LILITH:
                if (this.GetComponent<LILITH>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.LIBRARIAN:
                if (this.GetComponent<LIBRARIAN>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.BARAX:
                if (this.GetComponent<BARAX>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.TRENTON:
                if (this.GetComponent<TRENTON>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.LYLE:
                if (this.GetComponent<LYLE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.OATHBIND:
                if (this.GetComponent<OATHBIND>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.GUEST:
                QH.SetActive(false);
                break;
            case NPCName.YANA:
                if (this.GetComponent<YANA>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.PARSLEY:
                if (this.GetComponent<PARSLEY>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.SARIAH:
                if (this.GetComponent<SARIAH>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.WILLOW:
                if (this.GetComponent<WILLOW>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.GENEVIVE:
                if (this.GetComponent<GENEVIVE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.HAWK:
                if (this.GetComponent<HAWK>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.RILEY:
                if (this.GetComponent<RILEY>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.MERC:
                if (this.GetComponent<MERC>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.NELSON:
                if (this.GetComponent<NELSON>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            // NULL asks the LYLE component, matching how Talk and Reply treat it.
            case NPCName.NULL:
                if (this.GetComponent<LYLE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.URSYLA:
                if (this.GetComponent<URSYLA>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.ZEAL:
                if (this.GetComponent<ZEAL>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.FIONE:
                if (this.GetComponent<FIONE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.PRIZEMASTER:
                if (this.GetComponent<PRIZEMASTER>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.BLINDGAZE:
                if (this.GetComponent<BLINDGAZE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.ACOLYTE:
                QH.SetActive(false);
                break;
            case NPCName.QUILL:
                if (this.GetComponent<QUILL>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.TOAN:
                if (this.GetComponent<TOAN>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.VERTH:
                if (this.GetComponent<VERTH>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.JACKY:
                if (this.GetComponent<JACKY>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.RUBY:
                if (this.GetComponent<RUBY>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.JITA:
                if (this.GetComponent<JITA>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.GWENVERE:
                if (this.GetComponent<GWENVERE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.MISSY:
                if (this.GetComponent<MISSY>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.MAKANO:
                if (this.GetComponent<MAKANO>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.HARKEN:
                if (this.GetComponent<HARKEN>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.LANCEL:
                if (this.GetComponent<LANCEL>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.FALCON:
                if (this.GetComponent<FALCON>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.KATY:
                if (this.GetComponent<KATY>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.EMBER:
                if (this.GetComponent<EMBER>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.FANG:
                if (this.GetComponent<FANG>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.GERARD:
                if (this.GetComponent<GERARD>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
            case NPCName.GUPPIE:
                if (this.GetComponent<GUPPIE>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }

            case NPCName.YSMERELDA:
                if (this.GetComponent<YSMERELDA>().EventCheck())
                {
                    QH.SetActive(true);
                    break;
                }
                else
                {
                    QH.SetActive(false);
                    break;
                }
        }
        // Checked after the switch so the saved option overrides any EventCheck result. With the
        // option OFF, the marker is hidden and the return skips the character check.
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.OFF)
        {
            QH.SetActive(false);
            return;
        }
        // BONNIE and EMA always hide the marker. Any other character reaches default and keeps the
        // result of the name switch, so the marker only shows for those characters.
        switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
        {
            case PlayerCharacter.CHARACTER.BONNIE:
                QH.SetActive(false);
                return;
            case PlayerCharacter.CHARACTER.EMA:
                QH.SetActive(false);
                return;
            default:
                break;
        }
    }

}

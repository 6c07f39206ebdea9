/*
 * Drives one non-player character's conversations. Chat picks dialogue from POS_STATE, from the
 * quest slot at index ID in the save data, and from a random roll kept by each component. It fills
 * the shared Chatter list with speech entries and hands the list to InitiateChat. The first chat
 * in any handled location runs Meet, which moves the slot from INACTIVE to STAGE0, so later chats
 * reach the location loops. In GREVENFEL an event can take over: FireEvent enters cutscene mode
 * and asks a yes/no question, then Reply starts one of two coroutines that play scripted dialogue,
 * move the player and leave cutscene mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
public class EMA : MonoBehaviour
{
    /// <summary>
    /// FireEvent sets EVENTED while it starts the question and puts OPEN back before it returns.
    /// EventCheck refuses to fire while the value is EVENTED.
    /// </summary>
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    /// <summary>
    /// Chooses which dialogue set Chat uses; only the first three values have a case there.
    /// </summary>
    public enum STATUS
    {
        GREVENFEL,
        CAMP,
        SCHOOL,
        HEARTHINN
    }
    public EVENT_STATUS E_STATE;

    private Interactable Int;
    private NPC NPCSettings;
    public STATUS POS_STATE;
    /// <summary>
    /// Used both as the index into the save data's Quests array and as the speaker id for this
    /// character's own lines.
    /// </summary>
    private int ID = 10;
    private string NameString = "EMA";
    private int QID;
    /// <summary>
    /// Holds a roll in 0..99, taken on the first greeting. Each loop splits it into three bands:
    /// 66..99 (34 values), 33..65 (33 values) and 0..32 (33 values).
    /// </summary>
    private int DICE;
    /// <summary>
    /// Set to true after the first roll and never cleared in this class, so DICE stays fixed and
    /// the same band repeats for the life of this component.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    /// <summary>
    /// Tells Reply how to treat the answer; only BORROW_CHIME assigns it, and it assigns QUEST.
    /// </summary>
    private NPC.QuestionState Question;
    private bool QYes, QNo;
    private bool Evented;
    /// <summary>
    /// One buffer of speech entries is reused by every dialogue path. Each path clears it before
    /// filling so that earlier lines are not replayed.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private Animator Anim;
    private Animator EmoteAnim;

    /// <summary>
    /// Caches components from the same GameObject; Chat and ReactEmote call NPCSettings, so they
    /// need an NPC component on this object.
    /// </summary>
    void Awake()
    {
        //Assume object references
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    public void Chat()
    {
        // Cleared up front because Meet and the loop methods append to Chatter without clearing
        // it.
        Chatter.Clear();
        // The turn happens before the location switch, so even the default case, which starts no
        // dialogue, faces the player.
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            // Covers HEARTHINN and any other value outside the three cases: the buffer is empty
            // and the NPC has turned, but no chat starts.
            default:
                return;
            case STATUS.GREVENFEL:
                // INACTIVE means the meeting has not happened yet. Meet writes STAGE0, so this
                // branch runs only on the first chat.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                    return;
                }
                else
                {
                    // The event takes priority over the normal loop. The roll is still taken and
                    // Greeted set here, so later chats go straight to NormalLoop with that stored
                    // roll instead of the default 0.
                    if (EventCheck() == true)
                    {
                        DICE = Random.Range(0, 100);
                        Greeted = true;
                        FireEvent();
                        return;
                    }
                    // The first normal chat rolls once; later chats skip this block and call
                    // NormalLoop below with the stored roll.
                    if (!Greeted)
                    {
                        DICE = Random.Range(0, 100);
                        Greeted = true;
                        NormalLoop();
                        return;
                    }
                    NormalLoop();
                }
                break;
            case STATUS.CAMP:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                    return;
                }
                // Uses the same one-time roll as GREVENFEL; no event check runs in this location.
                if (!Greeted)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                CAMP_LOOP();
                return;
            case STATUS.SCHOOL:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                    return;
                }
                if (!Greeted)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                SCHOOL_LOOP();
                return;
        }
    }
    /// <summary>
    /// Plays a fixed six-line exchange with speaker 0x02 that ignores DICE and the quest state. It
    /// clears Chatter itself because it does not go through Chat.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "NICE EARS!", NameString, 0x07));
        Chatter.Add(UI.CreateSpeech(0x02, 0x09, "HUH?*THANKS.*YOU TOO KID.", "BONNIE", 0x06));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS!*MY MOM GAVE'EM TO ME.", NameString, 0x07));
        Chatter.Add(UI.CreateSpeech(0x02, 0x06, ". . .*SOUNDS LIKE A GOOD MOM.", "BONNIE", 0x06));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH!*SHE'S THE BEST!", NameString, 0x07));
        Chatter.Add(UI.CreateSpeech(0x02, 0x09, "SEE YA KID.*BE GOOD.", "BONNIE", 0x06));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Appends the lines for the current DICE band and starts the chat; it relies on the caller
    /// having cleared Chatter. For example, DICE 40 fails the &gt;= 66 test, passes &gt;= 33, and
    /// plays the three-line middle exchange.
    /// </summary>
    public void SCHOOL_LOOP()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THESE TWO DORKS WON'T STOP*STARING AT ME.*MOM SAYS IT'S CAUSE I'M*CUTE.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x38, 0, "YEAH RIGHT!*YOU AREN'T . . .*CUTE.", "HARKEN", 0x06));
            Chatter.Add(UI.CreateSpeech(ID, 2, "YEAH.*HE THINKS I'M CUTE.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x31, 1, "DON'T TORMENT YOUR CLASSMATES*EMA.", "MAGGIE", 0x05));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 3, "I'M TIRED.*I STAYED UP TOO LATE.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0, "WERE YOU GETTING INTO TROUBLE?", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ME?*NO, NO WAY.*I BEHAVE JUST LIKE MY MOM.", NameString, 0x07));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEY HARKEN.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x38, 0, "WHAT?", "HARKEN", 0x06));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I'M SO HUNGRY.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(ID, 2, "I SURE WISH I HAD A SNACK.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x38, 0, "WANT ME TO GET YOU SOMETHING?", "HARKEN", 0x06));
            Chatter.Add(UI.CreateSpeech(0x31, 1, "DON'T GO GET HER SOMETHING.*EMA,*IF YOU WANT FOOD YOU CAN GET*IT YOURSELF.", "MAGGIE", 0x05));
            Chatter.Add(UI.CreateSpeech(ID, 1, "BOO.*MAGGIE'S NO FUN.", NameString, 0x07));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Uses the same three-band split as SCHOOL_LOOP; with DICE 10 both tests fail and the last
    /// block plays.
    /// </summary>
    public void CAMP_LOOP()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "UGH.*MOM KEEPS CATCHING ME WHEN*I RUN OFF.*SHE'S A LOT FASTER THAN*MAGGIE.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0, "I'M SURE SHE'S MORE USED TO*ALL YOUR TRICKS TOO.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 2, "I'LL OUTSMART HER ONE DAY.*YOU WATCH.", NameString, 0x07));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(0x01, 0, "YOU LOOK A LITTLE TIRED, EMA.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 3, "TRAINING.*ALL DAY.*MOM.*MONSTER.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0, "SHE'S CERTAINLY SOMETHING,*IT SEEMS.*SHE JUST WANTS WHAT'S BEST*FOR YOU THOUGH I'M SURE.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN'T GIVE UP.*I NEED TO BE STRONG*LIKE HER AND DAD.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0x05, "OH YEAH?*WHY'S THAT?", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO THEY DON'T HAVE TO*PROTECT ME ANYMORE.", NameString, 0x07));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(0x01, 0, "IS IT JUST YOU AND YOUR*MOM?", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO.*DAD'S WITH MY LITTLE*BROTHER BACK HOME.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0x05, "OH,*I DIDN'T REALIZE.*ARE THEY BACK IN*GREVENFEL?", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "UH. . .*YEAH.*GREVENFEL.", NameString, 0x07));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Greeting loop for GREVENFEL. DICE 66 is the lowest value that reaches the first block, and
    /// DICE 65 falls to the second.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEY CHIME,*HEY BELLE. ", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(ID, 1, "MOM'S TRYING TO GET ME INTO*AN ACADEMY.*TALK ABOUT BORING.*I WANT TO STAY WITH HER.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0x04, "I'M SURE SHE'S JUST TRYING TO*DO WHAT'S BEST FOR YOU EMA.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T CARE ABOUT MAGIC.*I JUST WANT TO BE WITH MOM.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU GO TO AN ACADEMY?", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0, "NO,*I CAN'T USE MAGIC.*I WAS LEFT WITH THE*CARNIVAL.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WOAH. . .*YOU DO ALL THE STUFF YOU*DO WITHOUT MAGIC?*THAT'S SO COOL.*YOU'RE LIKE MOM.", NameString, 0x07));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(0x01, 0x05, "WHY DO YOU WEAR THOSE EARS?", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THESE ONES?*MOM GAVE THEM TO ME.*SAID THEY'D BE GOOD LUCK IF I*GET INTO TROUBLE.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0x04, "THAT'S SWEET.*YOUR MOM MUST REALLY CARE*ABOUT YOU.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S YOUR MOM LIKE?", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0x03, ". . . I DON'T REALLY*REMEMBER.*I WAS LEFT WITH THE CARNIVAL*AT SUCH A YOUNG AGE. . .", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(0x01, 0x03, "I CAN HARDLY*EVEN REMEMBER WHAT SHE*LOOKED LIKE.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DID SOMETHING HAPPEN TO HER?", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0, "I'M NOT SURE.*IT WAS JUST THE THREE OF*US FOR AS LONG AS I CAN*REMEMBER.*BONNIE, CLYDE AND ME.", "BELLE", 0x08));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE WERE SUPPOSED TO LEAVE*HERE DAYS AGO. . .*AT LEAST I KEEP GETTING TO SEE*CHIME.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0, "LEAVE?*WHERE ARE YOU HEADED?", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 1, "WE WERE GOING TO SOME DUMB*PORT.*MOM WANTS TO LOOK AROUND*THERE.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0x05, "REAVE PORT?", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH, THAT ONE.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0, "WHAT ARE YOU TWO HOPING TO FIND*AT PORT REAVE?*IT'S BEEN DEAD FOR YEARS WITH*ALL THESE SEA STORMS.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M NOT SUPPOSED TO TELL ANYONE*THAT. . .", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0, "OH, SORRY.*I DIDN'T MEAN TO PRY.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S OK.*I TRUST YOU AND CHIME, BUT MOM*WOULD BE MAD AT ME.", NameString, 0x07));
            Chatter.Add(UI.CreateSpeech(0x01, 0x04, "THEN KEEP YOUR SECRET.*JUST LET ME KNOW IF YOU NEED*HELP.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OK!", NameString, 0x07));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Starts a chat from whatever Chatter already holds, without adding any lines.
    /// </summary>
    void Greet()
    {
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Writes STAGE0 before building the lines, so the next Chat call takes the normal path.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOWDY!*HEY, YOUR FRIEND'S SUPER CUTE.*WHAT'S HIS NAME?", NameString, 0x07));
        Chatter.Add(UI.CreateSpeech(0x01, 0x04, "THIS IS CHIME AND I'M BELLE.", "BELLE", 0x08));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NICE TO MEET YOU, I'M EMA.*DO YOU THINK I COULD PLAY*WITH CHIME SOMETIME?", NameString, 0x07));
        Chatter.Add(UI.CreateSpeech(0x01, 0, "WELL. . .*HE DOES SEEM TO LIKE YOU SO*I DON'T SEE WHY NOT.", "BELLE", 0x08));
        Chatter.Add(UI.CreateSpeech(ID, 0x02, "REALLY?*THANK YOU!*I CAN'T WAIT.*WE'LL GO ON AN ADVENTURE.", NameString, 0x07));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    /// <summary>
    /// Returns true only when E_STATE is OPEN, quest slot 25 is STAGE1 and the ball status is not
    /// DEAD. This character's own quest slot plays no part in the check.
    /// </summary>
    public bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED) return false;
        if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE1 && GameMaster.GM.PC.Ball.STATUS != JesterBall.STATE.DEAD)
            return true;
        return false;
    }
    /// <summary>
    /// Enters cutscene mode and asks the question. The matching CUTSCENE(false) comes later, from
    /// Reply's refusal branch or from the end of either coroutine, not from this method.
    /// </summary>
    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // Slot 25 is checked again here because FireEvent does not depend on EventCheck's
            // result.
            if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE1)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                GameMaster.GM.CUTSCENE(true);
                BORROW_CHIME();
            }
        }
        //End of event
        E_STATE = EVENT_STATUS.OPEN;
    }
    /// <summary>
    /// Question is set before the chat starts so that the answer routes to the QUEST case in Reply.
    /// The held question text is queued on the UI, and the chat starts with INTERACT rather than
    /// NULL.
    /// </summary>
    void BORROW_CHIME()
    {
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "LET CHIME GO*WITH EMA?";
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0x02, "HEY BELLE,*CAN CHIME AND I PLAY TOGETHER*TODAY?", NameString, 0x07));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// Long scripted scene for the first accepted request. Each InitiateChat is followed by a
    /// per-frame wait until the typer reports INACTIVE, so the next batch of lines or screen change
    /// only happens after the previous dialogue has ended.
    /// </summary>
    IEnumerator BULLIED()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0x01, 0x07, "HMMM.*PROMISE YOU TWO WON'T GET INTO*ANY TROUBLE?", "BELLE", 0x08));
        Chatter.Add(UI.CreateSpeech(ID, 0x02, "DUH!*THANKS BELLE!*COME ON CHIME LET'S GO!", NameString, 0x07));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Polls once per frame; without this wait, the steps below would run in the same frame the
        // chat started.
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        // The transition is turned on and held for one second before INITIATE runs, then turned
        // off.
        GameMaster.GM.UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        GameMaster.GM.CG.INITIATE(57, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        GameMaster.GM.UI.ScreenTransition(false);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0x2C, 0, "EW,*KEEP AWAY FROM ME FREAK.", "GUPPIE", 0x06));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0x19, 0x01, "WHY ARE YOU ALL SO MEAN TO ME?*DID I DO SOMETHING WRONG?", "YANA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x2C, 0, "YEAH.*LOOKIN' AT US WITH YOUR CREEPY*EYES.", "GUPPIE", 0x06));
        Chatter.Add(UI.CreateSpeech(0x2E, 0, "NOW, NOW, GUPPIE.*YOU SHOULDN'T INSULT PEOPLE FOR*THINGS THEY CAN'T CHANGE.", "YSMERELDA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x19, 0, "THANK YOU I-", "YANA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x2E, 0, "INSTEAD, WE SHOULD MAKE FUN OF*HER SILLY DREAM TO BE A*KNIGHT.*OR FOR BEING A CRYBABY!", "YSMERELDA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x2D, 0, "YOU COULD ALWAYS FIGHT BACK.", "RUBY", 0x07));
        Chatter.Add(UI.CreateSpeech(0x19, 0, "IT'S ILLEGAL TO FIGHT.*TRENTON TAUGHT ME RULES ARE*RULES.", "YANA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x2E, 0, "HA!*IMAGINE LISTENING TO A WORD THAT*WEIRDO SAYS.", "YSMERELDA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x2D, 0, "HEY!", "RUBY", 0x07));
        Chatter.Add(UI.CreateSpeech(0x19, 0x01, "HE'S NOT A WEIRDO!", "YANA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x2C, 0, "I GUESS NOT WHEN COMPARED TO*YOU.", "GUPPIE", 0x06));
        Chatter.Add(UI.CreateSpeech(0x2D, 0, "IS SHE CRYING?", "RUBY", 0x07));
        Chatter.Add(UI.CreateSpeech(0x2E, 0x01, "BETTER NOT CRY.*THE KNIGHTS DON'T TAKE*CRYBABIES.", "YSMERELDA", 0x07));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        // Called without a screen transition, unlike the INITIATE call above.
        GameMaster.GM.CG.INITIATE(58, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0x0A, 0, "I THINK YOU THREE HAVE SAID*ENOUGH.", "EMA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x2C, 0, "HEY, YOU'RE THAT WEIRD UNGIFTED*THAT PRETENDS TO BE A HEARTHEN.", "GUPPIE", 0x06));
        Chatter.Add(UI.CreateSpeech(0x0A, 0x02, "I'M NOT PRETENDING TO BE*ANYTHING.", "EMA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x0A, 0x02, "I'M EMA PARISH, AND IF YOU WANNA*MESS WITH HER, YOU HAVE TO GO*THROUGH ME.", "EMA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x2E, 0, "OH YEAH?*WHY DON'T WE PLAY A LITTLE GAME*OF DODGEBALL?", "YSMERELDA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x2E, 0x01, "WE'LL SEE HOW TOUGH YOU TWO*REALLY ARE.", "YSMERELDA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x0A, 0x02, "NAH,*LIKE I SAID,*I'M IN THE WAY NOW.*ONE AGAINST THREE.", "EMA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x0A, 0x02, "NOT REALLY FAIR, BUT I'LL KEEP*ONE HAND BEHIND MY BACK TO*GIVE YOU A CHANCE.", "EMA", 0x07));
        Chatter.Add(UI.CreateSpeech(0x2C, 0, "DO YOU KNOW WHO YOU'RE*MESSING WITH?", "GUPPIE", 0x06));
        Chatter.Add(UI.CreateSpeech(0x2E, 0x01, "HUSH, GUPPIE.*WE'LL SEE YOU ON THE COURT,*UNGIFTED!", "YSMERELDA", 0x07));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        // The position change, GO_EMA and the room check all run between DOOR_TRANSITION(true) and
        // DOOR_TRANSITION(false), after a one-second wait. The final wait delays leaving cutscene
        // mode by another second.
        GameMaster.GM.UI.DOOR_TRANSITION(true);
        yield return new WaitForSeconds(1);
        GameMaster.GM.CG.CLOSE_CG();
        GameMaster.GM.PC.transform.position = new Vector3(1570, -160, 0);
        GameMaster.GM.PC.GO_EMA(true);
        GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
        GameMaster.GM.UI.DOOR_TRANSITION(false);
        yield return new WaitForSeconds(1);
        GameMaster.GM.CUTSCENE(false);
    }
    /// <summary>
    /// Short path for later accepted requests: it plays the same acceptance lines, then the same
    /// relocation sequence as the end of BULLIED, skipping the middle scene.
    /// </summary>
    IEnumerator DODGE_SKIP()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0x01, 0x07, "HMMM.*PROMISE YOU TWO WON'T GET INTO*ANY TROUBLE?", "BELLE", 0x08));
        Chatter.Add(UI.CreateSpeech(ID, 0x02, "DUH!*THANKS BELLE!*COME ON CHIME LET'S GO!", NameString, 0x07));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        GameMaster.GM.UI.DOOR_TRANSITION(true);
        yield return new WaitForSeconds(1);
        GameMaster.GM.CG.CLOSE_CG();
        GameMaster.GM.PC.transform.position = new Vector3(1570, -160, 0);
        GameMaster.GM.PC.GO_EMA(true);
        GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
        GameMaster.GM.UI.DOOR_TRANSITION(false);
        yield return new WaitForSeconds(1);
        GameMaster.GM.CUTSCENE(false);
    }
    /// <summary>
    /// Chatter is cleared first so that neither answer reuses lines from the question.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            case NPC.QuestionState.QUEST:
                if (Yes)
                {
                    // The flag is written before the coroutine starts, so BULLIED plays once per
                    // save. For example, the first yes sees INACTIVE, stores QUESTCOMPLETE and
                    // plays BULLIED; a second yes takes the else branch and runs DODGE_SKIP.
                    if (GameMaster.GM.Save.Data.CUTSCENE[30] == SaveSystem.Quest.INACTIVE)
                    {
                        GameMaster.GM.Save.Data.CUTSCENE[30] = SaveSystem.Quest.QUESTCOMPLETE;
                        StartCoroutine(BULLIED());
                    }
                    else
                    {
                        StartCoroutine(DODGE_SKIP());
                    }
                }
                else
                {
                    // A refusal ends the cutscene mode entered in FireEvent before the decline
                    // lines play.
                    GameMaster.GM.CUTSCENE(false);
                    Chatter.Clear();
                    Chatter.Add(UI.CreateSpeech(0x01, 0, "NOT TODAY, OKAY?", "BELLE", 0x08));
                    Chatter.Add(UI.CreateSpeech(ID, 0x01, "BOO.*FINE.", NameString, 0x07));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                }
                break;
            // Any other question state only records the answer in QYes or QNo.
            default:
                if (Yes)
                {
                    QYes = true;
                }
                else
                {
                    QNo = true;
                }
                break;
        }
    }
    /// <summary>
    /// Called from Awake after the references are cached; its body is empty, so it changes nothing.
    /// </summary>
    public void SpawnCheck()
    {
    }
}

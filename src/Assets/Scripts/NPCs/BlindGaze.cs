/*
 * Drives a quest giver's dialogue from the stage stored in Save.Data.Quests[42]: a first meeting,
 * a reminder, a completion scene, then either a refusal scene or random chats. Chat clears the
 * shared Chatter list and dispatches on the stage; each scene method appends speeches and hands
 * the list to GameMaster.GM.UI.InitiateChat. MEETING moves STAGE3 to STAGE4 and COMPLETION moves
 * STAGE5 to QUESTCOMPLETE, while this class never makes the step from STAGE4 to STAGE5. After
 * completion, the stage of Quests[16] decides whether the refusal scene plays.
 */
using System.Collections.Generic;
using UnityEngine;

public class BLINDGAZE : MonoBehaviour
{
    /// <summary>
    /// Speaker id for UI.CreateSpeech. Chat and the scene methods index the quest with the literal
    /// 42, which matches this value.
    /// </summary>
    private int ID = 42;

    private string NameString = "BLINDGAZE";

    private Interactable Int;

    // New streamlined characteristic behaviors
    private NPC NPCSettings;

    public enum EVENT_STATUS
    {
        OPEN = 0,
        EVENTED = 1,
    }

    /// <summary>
    /// Random topic roll from 0 to 99, used by NormalLoop.
    /// </summary>
    private int DICE;

    /// <summary>
    /// Greeted is read in NormalLoop but never set in this class, so it stays false.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    /// <summary>
    /// Shared speech buffer: Chat, BONNIE_CHAT and Reply clear it, the scene methods append to it,
    /// and InitiateChat receives it.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    private Animator Anim;
    private Animator EmoteAnim;
    private enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special,
    }

    /// <summary>
    /// Typed with NPC's QuestionState, not the nested enum declared just above.
    /// </summary>
    private NPC.QuestionState Question;

    private bool QYes;
    private bool QNo;

    /// <summary>
    /// Public, so Unity serializes it; this class never changes it.
    /// </summary>
    public EVENT_STATUS E_STATE = EVENT_STATUS.OPEN;

    /// <summary>
    /// Caches components from this GameObject; a missing one stays null.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    /// <summary>
    /// Clears both answer flags that Reply sets, so a new question starts with neither answer
    /// recorded.
    /// </summary>
    private void QuestionReset ()
    {
        QYes = false;
        QNo = false;

    }

    public void Chat()
    {
        Chatter.Clear();

        // Stages with no case here, such as INACTIVE or STAGE0, leave Chatter empty and start no
        // chat, so talking does nothing.
        switch (GameMaster.GM.Save.Data.Quests[42])
        {
            case SaveSystem.Quest.STAGE3:
                MEETING();
                break;
            case SaveSystem.Quest.STAGE4:
                REMINDER();
                break;
            case SaveSystem.Quest.STAGE5:
                COMPLETION();
                break;
            // After completion, the refusal scene plays whenever Quests[16] is at STAGE6;
            // otherwise a random chat plays.
            case SaveSystem.Quest.QUESTCOMPLETE:
                if (EventCheck())
                {
                    BLESSING_REFUSED();
                }
                else
                {
                    NormalLoop();
                }
                break;
        }
    }

    private void MEETING()
    {
        // The stage is saved before the lines are queued, so the next talk goes to REMINDER
        // instead of repeating the meeting.
        GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE4;

        Chatter.Add(UI.CreateSpeech(1, 6, "WOAH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO, GIFTLESS ONE.*IT IS NICE TO FINALLY MEET YOU.*ALTHOUGH OUR TIMING COULD BE*BETTER.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "TIMING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT SEEMS THOSE TWO GRAVEN*HAVE DIRECTED A meteor TOWARDS*THIS PLACE IN HOPES OF*KILLING US ALL.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "A METEOR!?*AREN'T YOU GOING TO DO*SOMETHING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SADLY IT'S cursed TO STRIKE*THIS PLACE IT WOULD SEEM,*DUE TO THE GRAVEN'S malice.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "EVEN WERE I TO SHATTER IT,*EACH AND EVERY PIECE WOULD*FIND IT'S WAY HERE.*ANNIHILATION IS UNAVOIDABLE.*I SUPPOSE WE WILL ALL JUST*DIE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "UNLESS, OF COURSE, YOU CAN*FIND A WAY TO STOP IT.*THEY HAVE YOUR FRIEND, AFTER*ALL, ON THE METEOR.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "I'LL FIND A WAY TO STOP IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WE ARE COUNTING ON YOU,*GIFTLESS ONE.*IF YOU FAIL, DO NOT WORRY.*IT IS AS IT WILL BE.", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Leaves the quest at STAGE4, so the same three lines play on every talk until the stage is
    /// moved to STAGE5.
    /// </summary>
    private void REMINDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU STILL HOPING TO STOP*THE METEOR?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "OF COURSE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THEN YOU MAY WANT TO NOT WASTE*ANY MORE TIME HERE.*WE ARE MOMENTS FROM A*CATACLYSM.", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void COMPLETION()
    {
        // Marking QUESTCOMPLETE first sends later talks to the refusal check or NormalLoop, not
        // this scene, while the stage stays there.
        GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.QUESTCOMPLETE;

        Chatter.Add(UI.CreateSpeech(ID, 0, "AGAIN YOU HAVE *DONE THE IMPOSSIBLE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU ARE MOST STRANGE, GIFTLESS ONE.*YOU WEAR A SMILE BUT YOUR HEART HURTS.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "I'M JUST HAPPY I COULD HELP.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TAKE CARE ON YOUR PATH.*LET NOT YOUR SEEDS OF*SORROW OR ANGER TAKE ROOT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "LET NOT malice GROW*IN THINE HEART.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "OF COURSE.*I'LL BE CAREFUL.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Because Greeted stays false, DICE is rerolled on every call. 66-99 (34 values) gives the
    /// healing talk, 33-65 the war talk and 0-32 the survivors talk; for example, DICE 70 picks the
    /// first. Like the other scenes, it appends to Chatter, which Chat has already cleared.
    /// </summary>
    public void NormalLoop()
    {
        if (!Greeted)
        {
            DICE = Random.Range(0, 100);
        }


        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "FOCUSING ON THE PROBLEMS OF*OTHERS ONLY DEEPENS THE WOUND.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU SHOULD HEAL YOURSELF*BEFORE OTHERS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "I'M FINE,*WHAT DO YOU MEAN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN SEE INTO YOUR HEART.*IT'S OK TO BE VULNERABLE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 3, "I GOTTA GO.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "HAVE YOU REALLY JUST BEEN UP*HERE ALL THIS TIME?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT WOULD SEEM SO.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ABOUT THE WAR OF SCALES?*THEY SAY ALL OF YOU DIED TO*YOUR SISTER.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHICH ONE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "COLORGRAVE, I THINK?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*WE ALL FOUGHT.*WE ALL SUFFERED AND HAD OUR*LOSSES.*I'VE SINCE BEEN HERE DOING*AS MY MOTHER BID.*WATCHING THE STARS FOR*malice.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHO KNOWS.*PERHAPS SHE HAS A NAUGHTY*SIBLING OF HER OWN.", NameString, 5));

        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "SO ARE YOU THE ONLY ONE*LEFT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OF?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "THE SCALES.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I THINK NOT.*WE ARE NOT SO EASILY DESTROYED.*KILLED, ASSUREDLY,*BUT TO DESTROY BEINGS*INTENDED TO BE IMMORTAL*REQUIRES MORE. . .*HATRED.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "DID YOUR SISTER NOT HATE*YOU ALL?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOW, PERHAPS.*AT THE TIME, WE SIMPLY*HAD DIFFERENT VIEWS OF*WHAT WAS RIGHT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "'NOW?'", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "INDEED.", NameString, 5));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// True only while Quests[16] is at STAGE6. This quest's own stage is not checked here, but
    /// Chat calls this only once Quests[42] is QUESTCOMPLETE.
    /// </summary>
    public bool EventCheck()
    {
        if (GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.STAGE6)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same test and scene as the QUESTCOMPLETE branch in Chat.
    /// </summary>
    private void FireEvent()
    {
        if (GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.STAGE6)
        {
            BLESSING_REFUSED();
        }
    }

    /// <summary>
    /// Unlike the scene methods, clears Chatter itself, so it can run without going through Chat.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "I HAVEN'T SEEN THAT SCYTHE*IN A LONG WHILE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "FINDERS KEEPERS.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AS IF I'D WANT SUCH AN*AWFUL THING.*IT SHOULD HAVE BEEN*DESTROYED WITH ITS WIELDER.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PENBROOK WAS WORSE THAN ANY*GRAVEN MY SISTER COULD*CONJURE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 8, "IS THERE A POINT HERE OR*WHAT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW ONE SO ABRASIVE COULD*BE ENTIRELY FREE OF MALICE*IS A WONDER.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "I'M ONE OF A KIND, LADY.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Changes no save data, so the refusal replays on every talk for as long as Quests[16] stays
    /// at STAGE6.
    /// </summary>
    private void BLESSING_REFUSED()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "BLINDGAZE, CAN I ASK A FAVOR*FROM YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU SAVED OUR HOME.*HOW MAY I HELP?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "I'M WORKING WITH SOME PEOPLE*TO REPAIR AN OLD GATEWAY.*WE THINK IT NEEDS BLESSED*ENERGY FROM A SCALE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU DON'T NEED TO EXPLAIN*ANY FURTHER.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU'LL HELP!?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO.*ANY GATE THAT WOULD REQUIRE*OUR POWER NEED NOT BE TOYED*WITH.*SUCH GATES COULD DEFY OUR*MOTHER'S WILL.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "COULDN'T IT JUST BE*HARMLESS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OF COURSE,*BUT I AM NOT LIKE OATHBIND OR*MOURNLESS.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY BLESSING IS NOT SO*EASILY GIVEN.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 2, "WE DON'T HAVE ANY OTHER*CHOICE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "CERTAINLY, YOU DO.*ABANDON THIS GATE.*CAN'T YOU SEE SUCH THINGS*ARE BETTER LEFT ALONE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IF SUCH A GATE NEEDS OUR*BLESSINGS, REST ASSURED I*WILL NOT GIVE MINE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "EVEN THOUGH I SAVED YOUR*TEMPLE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ONE GOOD DEED DOES NOT*AFFORD ONE THE LEVERAGE TO*FORCE OTHERS TO MAKE*MISTAKES.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 2, "FINE.*THANKS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BE MINDFUL OF YOUR malice,*MORTAL.", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears the pending speech list and sets QYes or QNo; QuestionReset is what sets both back to
    /// false.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();

        if (Yes)
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }
}

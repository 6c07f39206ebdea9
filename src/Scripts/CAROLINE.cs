/*
 * Builds one character's lines of dialogue and passes them to the game's UI as a conversation.
 * Chat empties the shared Chatter list, turns the character toward the player and branches on
 * POS_STATE. Each branch fills Chatter with speeches and passes it to
 * GameMaster.GM.UI.InitiateChat. The variant chosen at each location comes from DICE, which is
 * rolled only on the first greeting, so later chats from the same instance repeat that variant. At
 * GREVENFEL, save data controls the branch: an inactive quest gives the first meeting, and a
 * one-time dating-advice event can run before the normal lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class CAROLINE : MonoBehaviour
{
    //COMPONENTS
    Interactable Int;
    /// <summary>
    /// Read from the same GameObject in Awake, so Chat and ReactEmote need an NPC component beside
    /// this one.
    /// </summary>
    NPC NPCSettings;
    Animator Anim;

    //DATA
    int ID = 11;
    /// <summary>
    /// Passed as the speaker name on this character's lines. Its ID is passed as the speaker index
    /// on the same lines.
    /// </summary>
    private string NameString = "CAROLINE";

    //POSITIONS
    public enum STATUS
    {
        GREVENFEL,
        CAMP,
        HEARTHINN
    }

    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }

    /// <summary>
    /// Once this is EVENTED, EventCheck returns false and the dating-advice event cannot fire.
    /// </summary>
    public EVENT_STATUS E_STATE;

    /// <summary>
    /// Public, so it can be set from outside this class. Chat uses it to choose which set of
    /// conversations runs.
    /// </summary>
    public STATUS POS_STATE;

    /// <summary>
    /// A single buffer that every dialogue method appends to. Chat, BONNIE_CHAT and Reply clear it.
    /// The other builders only append, so they rely on a caller having cleared it first.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    int QID;
    /// <summary>
    /// Holds an int from Random.Range(0, 100), which is 0 to 99 inclusive. It is compared against
    /// fixed cut-offs to pick a conversation variant.
    /// </summary>
    int DICE;
    NPC.QuestionState Question;
    bool QYes;
    bool QNo;
    /// <summary>
    /// Set on the first roll and never cleared in this class. DICE therefore keeps its first value
    /// for the life of the instance.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    /// <summary>
    /// Set before FireEvent runs, so the event branch is taken once per instance even if
    /// FireEvent's own checks fail.
    /// </summary>
    bool Evented;
    Animator EmoteAnim;



    private void Awake()
    {
        // The components are cached before SpawnCheck so that anything it does can use them.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        SpawnCheck();
    }

    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    public void Chat()
    {
        // Clearing here lets each builder called below start from an empty list instead of adding
        // to the last conversation.
        Chatter.Clear();
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            // A POS_STATE outside the three named values returns after facing the player, without
            // starting a conversation.
            default:
                return;
            case STATUS.HEARTHINN:
                if (!Greeted)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                HEARTHINN_CHAT();
                return;
            case STATUS.GREVENFEL:
                // Quest entry ID (11) being INACTIVE means the player has not met this character
                // yet. Meet moves that entry on, so this branch runs once per save.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                    return;
                }

                // The event is checked before the normal loop. On the chat where it fires, it
                // replaces the regular dialogue, and it also sets Greeted so the roll is not
                // repeated afterwards.
                if (EventCheck() && !Evented)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                    Evented = true;
                    FireEvent();
                    return;
                }

                // Both arms end in NormalLoop; the first arm also rolls DICE first. A Meet or
                // event chat leaves Greeted as it was, so the roll can happen on a later chat.
                if (!Greeted)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                    NormalLoop();
                }
                else
                {
                    NormalLoop();
                }
                return;
            case STATUS.CAMP:
                if (!Greeted)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                CAMP_LOOP();
                return;
        }
    }

    void CAMP_LOOP()
    {
        // There are three bands. DICE 66–99 covers 34 values, 33–65 covers 33 values and 0–32
        // covers 33 values. For example, a roll of 40 fails the first test, passes the second and
        // plays the middle conversation.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO, BELLE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "HEY CAROLINE.*YOU TWO ON A CAMPING TRIP?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH,*JUST GETTING SOME TIME UNDER*THE STARS.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "FROM WHAT EMA TELLS ME, YOU*AND YOUR FRIEND THERE ARE*PRETTY IMPRESSIVE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 8, "OH GOSH!*I WOULDN'T SAY THAT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "YOU LOOKING FORWARD TO THE*DAWN?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "WHAT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OK, GOOD.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?*WHAT'S GOOD?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOTHING,*I JUST NEEDED TO CONFIRM*SOMETHING.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS FOR BEING KIND TO MY*LITTLE GIRL.", NameString, 6));

        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "HUGH. . . WHAT AM I GOING TO*DO NOW. . . ?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "EVERYTHING OK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "JUST GOT AN ANSWER I DIDN'T*WANT TO HEAR.*KNEW IN MY GUT WHAT IT WAS, BUT*THE CONFIRMATION STILL STINGS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "ANY WAY I CAN HELP?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOT RIGHT NOW,*BUT I'LL REACH OUT IF THERE'S A*WAY.", NameString, 6));
        }


        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears Chatter itself, so it can be called from outside without going through Chat.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "LADY YOU ARE WAY TOO LOUD.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 4, "EXCUSE ME?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 7, "YOU ARE SO WOUND UP WITH*STRESS I CAN HEAR YOU*WITHOUT EVEN TRYING.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 2, "OH!*RIGHT,*THE HEARTHEN GIFT.*I APPRECIATE YOUR CONCERN*BUT-", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 8, "DON'T ACT LIKE YOU'RE FINE.*YOU'VE GOT SO MUCH STRESS,*ANXIETY AND FRUSTRATION I*DON'T KNOW WHY YOU'RE*SMILING.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M A MOTHER.*AT THE VERY LEAST I HAVE TO*PUT ON A GOOD FACE FOR MY*LITTLE GIRL.*SHE HAS ENOUGH TO WORRY*ABOUT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, ". . .*YEAH.*WELL GOOD LUCK WITH WHATEVER*YOU GOT GOIN' ON LADY.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Uses the same 66/33 cut-offs as CAMP_LOOP. Because it does not clear Chatter, calling it
    /// from anywhere except Chat would append to whatever is already in the list.
    /// </summary>
    public void HEARTHINN_CHAT()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(10, 1, "KEATON'S STEWS ARE BETTER.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 4, "EMA, THAT'S RUDE!", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, 0, "PLUS I GET TO PLAY WITH*MYNA.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 4, "DROP IT.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 4, "EMA, GET DOWN FROM THE*TABLE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, 2, "I AM A PIRATE QUEEN*DEFENDING MY CREW FROM*NE'RE-DO-WELLS!", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ALRIGHT YOUR HIGHNESS,*GET DOWN AND EAT YOUR*DINNER.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, 2, "NAY!*I SHAN'T BE DRAWN FROM MY*DUTIES BY TEMPTATION.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 2, "WE'LL GET SOME FRESH BREAD*AT THE BAKERY TOMORROW.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, 0, "FAREWELL DEAR CREW, FOR I*KNEW YOU WELL!", "EMA", 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE YOU TWO DOING*HERE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(10, 0, "GETTING GOOD STEW.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "DID SARIAH DO A GOOD JOB ON*TODAY'S?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(10, 1, "BETTER THAN HER BREAD.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 4, "EMA!", NameString, 6));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void NormalLoop()
    {
        // There are four equal bands of 25 values: 75–99, 50–74, 25–49 and 0–24. A roll of exactly
        // 50 fails the first test and gets the second conversation. A roll of 24 falls through to
        // the final else.
        if (DICE >= 75)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "DO YOU KNOW ANYTHING ABOUT*THE ACADEMIES?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "I'M UNGIFTED, SO I WASN'T*ALLOWED TO APPLY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH, RIGHT.*SORRY, I DIDN'T NOTICE*YOUR EARS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 2, "MAYBE I SHOULD TRY TO GET*HER INTO A KNIGHT ACADEMY*INSTEAD.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "IF SHE HAS MAGIC SHE SHOULD*BE FINE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE HAS EARS LIKE OURS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH. . .*ANOTHER UNGIFTED.*WELL, I'M SURE THE KNIGHTS*WOULD LOVE TO TRAIN HER!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS.", NameString, 6));

        }
        else if (DICE >= 50)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "FORGIVE ME, XAVIER.*WAS I THIS MUCH OF A HANDFUL?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "XAVIER?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH,*I WAS TALKING TO MYSELF.*NEED SOMETHING?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH NO, JUST SAYING HELLO.", "BELLE", 8));
        }
        else if (DICE >= 25)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "HAVE YOU HEARD ANYTHING ABOUT*PORT REAVE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "JUST THAT IT'S PRACTICALLY*ABANDONED.*SHIPS HAVEN'T BEEN ABLE TO*SAIL SAFELY FOR YEARS.*WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WAS HOPING TO GO THERE NEXT*IF I COULD GET EMA INTO AN*ACADEMY.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WANTING TO GO IT ALONE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "SHE'LL BE SAFER HERE.*I'M NOT SURE WHAT'S WAITING*FOR ME THERE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT ARE YOU LOOKING FOR?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "MY FATHER.*I HAVEN'T SEEN HIM IN I GUESS*TEN YEARS NOW.*I KNOW HE'S HERE SOMEWHERE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "WHAT'S HIS NAME?*MAYBE I CAN HELP.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SWEET OF YOU TO OFFER.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEY THERE.*SO YOU'RE A PERFORMER?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "I WAS.*I'M NOT SURE WHAT I'M GOING TO*DO NOW, BUT IT WAS TIME FOR A*CHANGE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, GOOD LUCK.*US GIRLS CAN DO ANYTHING WE SET*OUR MINDS TO.", NameString, 6));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Sends whatever Chatter already holds, without adding any lines.
    /// </summary>
    void Greet()
    {
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Meet()
    {
        // The quest entry is advanced before the line is queued. This means the save already
        // records the meeting by the time the conversation opens.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 1, "HAVE YOU SEEN A LITTLE GIRL*WITH BUNNY EARS?*COSTUME ONES, NOT REAL ONES.*OH, EMA.*SHE'S ALWAYS RUNNING OFF AND*GETTING INTO TROUBLE!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Returns true only when E_STATE is not EVENTED, quest entry 17 is at STAGE1 and dating-advice
    /// slot 16 is still UNCOLLECTED. In every other combination it returns false.
    /// </summary>
    public bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
            return false;

        if ((GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1) &&
            (GameMaster.GM.Save.Data.DATING_ADVICE[16] == SaveSystem.COLLECTABLE.UNCOLLECTED))
        {
            return true;
        }
        else
            return false;
    }

    void FireEvent()
    {
        // When the QUEST_HELPER option is ON, the first child of this transform is deactivated as
        // the event runs. When it is off, the child is left as it is.
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }

        // Repeats the EventCheck conditions and adds the OPEN test. This keeps the slot from being
        // collected twice if FireEvent is reached when those conditions no longer hold.
        if ((E_STATE == EVENT_STATUS.OPEN) &&
            (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1) &&
            (GameMaster.GM.Save.Data.DATING_ADVICE[16] == SaveSystem.COLLECTABLE.UNCOLLECTED))
        {
            // The slot is marked COLLECTED before the dialogue is built. Once that happens,
            // EventCheck returns false for any later chat that reads the same save data.
            GameMaster.GM.Save.Data.DATING_ADVICE[16] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }
    }

    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "HEY, CAROLINE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S UP?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT'S YOUR BEST PIECE OF*DATING ADVICE FOR A GUY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "JUST TALK TO HER EVERYDAY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "REALLY?*THAT'S IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WORKED FOR A GUY I KNOW.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Event1, Event2 and Event3 each queue the same single line and open the conversation. None of
    /// them clears Chatter first.
    /// </summary>
    private void Event1()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU SEEN A LITTLE GIRL WITH BUNNY EARS? COSTUME ONES, NOT REAL ONES. OH, EMA. SHE'S ALWAYS RUNNING OFF AND GETTING INTO TROUBLE!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void Event2()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU SEEN A LITTLE GIRL WITH BUNNY EARS? COSTUME ONES, NOT REAL ONES. OH, EMA. SHE'S ALWAYS RUNNING OFF AND GETTING INTO TROUBLE!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void Event3()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU SEEN A LITTLE GIRL WITH BUNNY EARS? COSTUME ONES, NOT REAL ONES. OH, EMA. SHE'S ALWAYS RUNNING OFF AND GETTING INTO TROUBLE!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears Chatter and sets the flag that matches the answer. The flag is not cleared here;
    /// QuestionReset sets both back to false.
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

    public void SpawnCheck()
    {

    }
}

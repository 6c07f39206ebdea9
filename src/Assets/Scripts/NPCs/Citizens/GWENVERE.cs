/*
 * Plays this townsperson's conversations, choosing a script from POS_STATE and save data. At CAMP,
 * the dating-advice event is tested first; otherwise a DICE value rolled once picks one of three
 * camp scripts. In GREVENFEL, a first visit (Quests[ID] still INACTIVE) plays MEET and advances
 * the quest. Later visits roll DICE, test the event, then play CITY_CHAT. EventCheck and FireEvent
 * test the same save condition, and FireEvent marks the advice collected before speaking, so the
 * advice plays once per save. Every path appends to Chatter after Chat clears it and ends in
 * GameMaster.GM.UI.InitiateChat.
 */
using System.Collections.Generic;
using UnityEngine;

public class GWENVERE : MonoBehaviour
{
    Interactable Int;
    public STATUS POS_STATE;
    public EVENT_STATUS E_STATE;
    /// <summary>
    /// Used as the speaker number on her lines and as her index into
    /// GameMaster.GM.Save.Data.Quests, which MEET advances.
    /// </summary>
    private int ID = 59;
    private string NameString = "GWENVERE";
    private NPC NPCSettings;
    private int QID;
    private int DICE;
    private bool Greeted = false;
    private bool GenericSaid = false;
    private bool Evented = false;
    private Animator Anim;
    private Animator EmoteAnim;
    /// <summary>
    /// Chat clears this list first. MEET, CAMP_CHAT, CITY_CHAT and DATING_ADVICE only append, so
    /// they rely on that earlier clear.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    public enum STATUS
    {
        CAMP,
        GREVENFEL,
    }

    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED,
    }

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

    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    private void OnEnable()
    {
        Anim = GetComponent<Animator>();
        // Sets the DATE trigger each time the component is enabled at CAMP, so the camp animation
        // starts again after a re-enable. In GREVENFEL the animator is left alone.
        if (POS_STATE == STATUS.CAMP)
            Anim.SetTrigger("DATE");
    }

    public void Chat()
    {
        Chatter.Clear();
        switch (POS_STATE)
        {
            case STATUS.CAMP:
                // At camp the event is tested before the dice roll. A chat that fires the advice
                // therefore leaves Greeted false and DICE unrolled until the next chat.
                if (EventCheck())
                {
                    FireEvent();
                    return;
                }
                if (!Greeted)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                CAMP_CHAT();
                break;
            case STATUS.GREVENFEL:
                // Only the city branch turns her toward the player.
                NPCSettings.FacePlayer();
                // An INACTIVE entry means this is the first meeting. MEET moves the entry to
                // STAGE0, so the next chat skips this branch.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    MEET();
                    break;
                }
                // Here DICE is rolled before the event test, so the roll is kept even when the
                // advice takes over this chat.
                if (!Greeted)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                if (EventCheck())
                {
                    FireEvent();
                    return;
                }
                CITY_CHAT();
                break;

        }
    }

    public void MEET()
    {
        // The stage is written before the lines are queued, so a direct call also advances the
        // quest. MEET does not clear Chatter, so a direct call needs an empty list.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY GWENVERE.*HOW ARE YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'D BE BETTER IF MY ROCK*HEADED HUSBAND WOULD JUST TAKE*HIS LUNCH THAT HE FORGOT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(18, 1, "I'M SORRY CITIZEN,*BUT I CANNOT ACCEPT BRIBES*FROM THE PUBLIC.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I'M YOUR WIFE AND IT'S NOT A*BRIBE. I DON'T WANT*ANYTHING!", NameString, 5));
        Chatter.Add(UI.CreateSpeech(18, 1, "ACCEPTING HOME-MADE*DELICIOUS AND NUTRITIOUS*FOOD WOULD CAUSE ME TO GIVE*YOU PREFERENTIAL TREATMENT IN*A CRISIS,*SO IT CAN STILL BE CONSIDERED*A BRIBE.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(ID, 1, "PREFERENTIAL TREATMENT?*I'M YOUR WIFE, YOU ROCK HEAD!*OF COURSE I GET SPECIAL*TREATMENT!", NameString, 5));
        Chatter.Add(UI.CreateSpeech(18, 1, "MA'AM, I NEED TO ASK YOU TO CALM*DOWN. YOU ARE DISTURBING THE*PEACE.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(ID, 1, "SEE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "JUST LEAVE IT UP HERE AND I'M*SURE HE'LL EAT IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(18, 1, "NO I WON'T.", "TRENTON", 3));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void CAMP_CHAT()
    {
        // DICE 0–99 splits into 66–99, 33–65 and 0–32. For example, a roll of 50 plays the
        // open-sky exchange on every camp chat with this instance.
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "FINALLY.*HAVE HIM ALL TO MYSELF.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU TWO HAVE FUN.", "BELLE", 8));
        }
        else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOTHING QUITE BEATS THE*OPEN SKY.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, 2, "WE SHOULD DO THIS MORE*OFTEN.", "TRENTON", 3));
            Chatter.Add(UI.CreateSpeech(ID, 1, "TAKE MORE TIME OFF THEN,*YOU ROCK HEAD.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, 1, "FAIR.", "TRENTON", 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "HEY YOU TWO.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'D OFFER YOU SOME FOOD,*BUT I THINK TRENTON*INHALED IT ALL.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, 2, "SO. . .*GOOD. . .*WORTH IT.", "TRENTON", 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "IT'S NICE TO SEE HIM*RELAXED EVERY ONCE IN A*WHILE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "YOU'RE TELLING ME.", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void CITY_CHAT()
    {
        // Uses the same bands and the same DICE value as CAMP_CHAT. A roll of 70 gives the
        // greeting here and the "finally" line at camp.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "OFFICER.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, 1, "MA'AM.*DO YOU HAVE SOMETHING TO*REPORT?", "TRENTON", 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO OFFICER.*I JUST WANTED TO COME GREET YOU*SINCE IT LOOKED SO*LONELY UP HERE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, 1, "THAT'S KIND OF YOU, MA'AM.*I APPRECIATE IT.", "TRENTON", 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO, WHAT TIME ARE YOU OFF*HANDSOME?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, 3, "CITIZEN!*THAT IS NOT APPROPRIATE!", "TRENTON", 3));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "IS SIR TRENTON BEHAVING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HE THUS FAR TODAY HASN'T*GIVEN INTO MY FLIRTATIONS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "I FEEL LIKE I MISSED SOMETHING.*HE WASN'T ALWAYS THIS. . .*EXTREME.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "YOU DIDN'T HEAR?*HE WAS DEPLOYED WITH SANZA*WHEN SHE. . .*PASSED.*HE THINKS IT'S HIS FAULT.*CAN'T EVEN LOOK AT BARAX*ANYMORE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 6, "THAT WAS YEARS AGO!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HE JUST NEEDS TO FORGIVE*HIMSELF.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . . AND UNTIL THEN I'LL CHECK*IN ON HIM EVERY DAY TO MAKE SURE*HE'S NOT BEATING HIMSELF UP*ALL ALONE UP HERE.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "DEAR,*I NEED YOU TO PICK UP OUR*CHILDREN FROM SCHOOL AFTER*YOUR SHIFT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, 1, "MA'AM, PLEASE DO NOT*DISTRACT ME WHILE ON DUTY.", "TRENTON", 3));
            Chatter.Add(UI.CreateSpeech(ID, 1, ". . .*JUST NOD IF YOU HEARD ME.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, 1, ". . .", "TRENTON", 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "GREAT.*THANK YOU.", NameString, 5));
        }


        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void FireEvent()
    {
        switch (E_STATE)
        {
            case EVENT_STATUS.OPEN:
                // Only the OPEN case acts, and it re-tests the EventCheck condition. A call made
                // when that condition no longer holds plays nothing.
                if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[21] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Marking the advice collected before playing it is what makes EventCheck
                    // return false on later chats. Setting E_STATE alone would not, since
                    // EventCheck never reads it.
                    GameMaster.GM.Save.Data.DATING_ADVICE[21] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                    return;
                }
                break;
        }
    }

    public bool EventCheck()
    {
        // Depends only on save data: Quests[17] at STAGE1 and entry 21 of DATING_ADVICE still
        // UNCOLLECTED.
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[21] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            return true;
        return false;
    }

    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "HEY GWENVERE.*HAVE ANY ADVICE YOU'D GIVE A*GUY GETTING BACK INTO*DATING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HMM.*DON'T WASTE YOUR TIME ON*SOMEONE WHOSE FAULTS YOU*CAN'T SEE PAST.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU LOVE SOMEONE,*IT WILL BE DESPITE THEIR*ISSUES.*NO ONE IS PERFECT, AFTER ALL.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void BONNIE_CHAT()
    {
        // Clears Chatter itself, so it can run outside Chat without mixing in earlier lines.
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU!*YOU'RE THAT FUGITIVE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "SO WHAT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "STAY AWAY FROM MY HUSBAND!*HE'S BEEN THROUGH ENOUGH.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "OR WHAT?*YOU'LL HIT ME WITH YOUR*PICNIC BASKET?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DON'T TEST ME,*HEARTHEN.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "ALRIGHT,*ALRIGHT.*I WAS JUST TEASING.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Reply(bool Yes)
    {
        // Question is never assigned in this class, so the switch only sees its default. The call
        // clears Chatter and sets QYes or QNo, and neither flag is reset.
        Chatter.Clear();
        switch (Question)
        {
            case NPC.QuestionState.NULL:
                break;

        }
        if (Yes)
            QYes = true;
        else
            QNo = true;
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}

/*
 * Drives this character's dialogue at two locations. Chat turns the NPC toward the player and
 * plays the meeting while the save's quest slot at ID is INACTIVE. Otherwise it rolls DICE once
 * and runs the school or camp small talk that POS_STATE selects. Each conversation is built in the
 * shared Chatter list and started through GameMaster.GM.UI.InitiateChat. MEET moves the quest slot
 * to STAGE0 and fixes DICE at 33 with Greeted set, so later chats in the same component lifetime
 * use the middle branch.
 */
using System.Collections.Generic;
using UnityEngine;

public class KATY : MonoBehaviour
{
    /// <summary>
    /// Index of this character's slot in the save's Quests array; INACTIVE there means the meeting
    /// has not been played.
    /// </summary>
    int ID = 53;
    string NameString = "KATY";


    Interactable Int;
    NPC NPCSettings;
    List<UI.Speech> Chatter = new List<UI.Speech>();
    int QID;

    /// <summary>
    /// Shared branch selector for both loops: 66–99 gives the first exchange, 33–65 the second and
    /// 0–32 the third.
    /// </summary>
    int DICE;
    bool Greeted;
    bool GenericSaid;
    bool Evented;
    // Q STUFF 

    Animator Anim;
    Animator EmoteAnim;
    NPC.QuestionState Question;

    bool QYes;
    bool QNo;



    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED,
    }
    public EVENT_STATUS E_STATE;

    enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special
    }

    public enum STATUS
    {
        SCHOOL,
        CAMP
    }
    /// <summary>
    /// Chooses SCHOOL_LOOP or CAMP_LOOP in Chat; both locations share DICE, Greeted and the same
    /// quest slot, so a roll made at one place carries over to the other.
    /// </summary>
    public STATUS POS_STATE;
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }


    /// <summary>
    /// Both cases gate the same way and differ only in the loop they run. FacePlayer comes first,
    /// so the NPC turns toward the player even for the meeting.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        switch (POS_STATE)
        {
            case STATUS.SCHOOL:
                NPCSettings.FacePlayer();
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    MEET();
                    return;
                }
                // Rolls once per component lifetime; a roll of 12 gives the third exchange of
                // whichever loop runs, at school or at camp.
                if (Greeted == false)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }


                SCHOOL_LOOP();
                break;

            case STATUS.CAMP:
                NPCSettings.FacePlayer();
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    MEET();
                    return;
                }
                if (Greeted == false)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }


                CAMP_LOOP();
                break;
        }
    }
    /// <summary>
    /// Party conversation with the character named BONNIE; it clears Chatter itself because it is
    /// not entered through Chat, and it touches no save data.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();


        Chatter.Add(UI.CreateSpeech(ID, 0, "WOAH. . .*ARE YOU THE FUGITIVE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU LOOK SO COOL. . .", NameString, 7));

        Chatter.Add(UI.CreateSpeech(2, 0, "HA!*I LIKE YOU KID.*BE SURE TO CAUSE SOME*TROUBLE FOR MAGGIE FOR*ME.", "BONNIE", 6));

        Chatter.Add(UI.CreateSpeech(ID, 0, "OK!", NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Does not clear Chatter, so it relies on Chat having cleared it. Setting Greeted and DICE =
    /// 33 after starting the chat stops Chat from rolling, and 33 falls in the 33–65 range. Every
    /// later chat in this lifetime therefore plays the middle exchange.
    /// </summary>
    public void MEET()
    {
        
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 2, "WOW YOU'RE UNGIFTED TOO?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S RIGHT.*MY NAME'S BELLE, WHAT'S*YOURS?"));

        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M KATY!*NICE TO MEET YOU.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "NICE TO MEET YOU TOO!"));


        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DO YOU DO?*ARE YOU A KNIGHT OR*SOMETHING?", NameString, 7));


        Chatter.Add(UI.CreateSpeech(1, 5, "I'M AN-*ER. . .*I WAS AN ACROBAT."));


        Chatter.Add(UI.CreateSpeech(ID, 0, "WHY 'WAS'?", NameString, 7));

        Chatter.Add(UI.CreateSpeech(1, 0, "I'M LOOKING FOR SOMETHING*NEW TO DO."));



        GameMaster.GM.UI.InitiateChat(Chatter);
        Greeted = true;
        DICE = 33;
    }
    /// <summary>
    /// Appends to Chatter and starts the chat. DICE 70 plays the first exchange, 40 the second and
    /// 10 the third; right after MEET, the fixed 33 picks the second.
    /// </summary>
    public void SCHOOL_LOOP()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HI BELLE!*I'VE BEEN LEARNING TO BE AN*ACROBAT.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH REALLY?"));
            Chatter.Add(UI.CreateSpeech(ID, 2, "YEAH!*I WANNA GROW UP TO BE JUST*LIKE YOU!", NameString, 7));

            Chatter.Add(UI.CreateSpeech(1, 5, "I DON'T KNOW IF-"));
            Chatter.Add(UI.CreateSpeech(ID, 2, "YOU'RE MY HERO.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, ". . . HOW ABOUT I TEACH YOU A*FEW THINGS LATER, THEN?"));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OK!", NameString, 7));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU OK, KATY?*YOU LOOK LIKE YOU'VE BEEN*CRYING."));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I'M FINE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M OK!*I'M GOING TO BE STRONG JUST*LIKE YOU ONE DAY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "OK.*I'M SURE YOU CAN DO IT."));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "MS. BELLE?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "YES KATY?"));
            Chatter.Add(UI.CreateSpeech(ID, 1, "DID YOUR PARENTS ABANDON*YOU TOO?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "WHAT!?"));
            Chatter.Add(UI.CreateSpeech(ID, 1, "MY PARENTS LEFT ME WITH*MAGGIE WHEN I WAS BORN.*I JUST DIDN'T KNOW IF THAT*WAS NORMAL FOR UNGIFTED.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 3, "IT'S COMPLICATED FOR ME TOO."));
            Chatter.Add(UI.CreateSpeech(ID, 1, "ARE WE REALLY THAT BAD?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "NO, NO, NOT AT ALL, KATY."));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU'RE A GREAT AND DARLING*LITTLE GIRL.*PLEASE DON'T WORRY.*IF YOU EVER NEED ANYTHING YOU*JUST TALK TO ME OR MAGGIE*OK?"));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OK.*THANKS, MS. BELLE.", NameString, 7));

        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Uses the same cut points as SCHOOL_LOOP on the same DICE, so a given roll lands in the
    /// matching position at camp.
    /// </summary>
    public void CAMP_LOOP()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I LIKE CAMPING!*ALL THE STARS AND THE*BIRDS. . .", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 7, "WHAT ABOUT THE BUGS?"));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE ARE ON A LIVE AND*LET LIVE DIPLOMATIC*AGREEMENT.", NameString, 7));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE ARE GOING TO COOK*SOME FRESH FISH WE*CAUGHT!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "THAT SOUNDS DELICIOUS."));
            Chatter.Add(UI.CreateSpeech(ID, 2, "I CAN'T WAIT!*I LOVE FISH.", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "MAGGIE TAUGHT US TO MAKE*A CAMPFIRE!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL, THAT'S FUN.*ARE YOU ALL GOING TO*COOK ON IT?"));
            Chatter.Add(UI.CreateSpeech(ID, 2, "YEAH!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "FALCON TRIED TO RUN OFF*AND HUNT SOMETHING, BUT*MAGGIE STOPPED HIM 'CAUSE*SHE BROUGHT THE FOOD.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "SOUNDS LIKE HIM."));
        }

        GameMaster.GM.UI.InitiateChat(Chatter);
    }













    /// <summary>
    /// Every Question value takes the default case: true sets QYes and false sets QNo. Neither flag
    /// is reset here, so each stays set once set.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {

            default:
                if (Yes == true)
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
    /// Always reports that no event is due; Chat does not consult it.
    /// </summary>
    public bool EventCheck()
    {


        return false;
    }
    /// <summary>
    /// Only turns the NPC toward the player; no emote animation is played.
    /// </summary>
    public void ReactEmote()
    {

        NPCSettings.FacePlayer();

    }
}

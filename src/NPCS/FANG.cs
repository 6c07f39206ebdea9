/*
 * Runs one NPC's dialogue and adds a one-time event on top of the usual meet-then-chat pattern.
 * Chat plays MEET while quest slot ID is INACTIVE. After that, EventCheck tests the save data:
 * when it passes, FireEvent plays DATING_ADVICE and marks it collected; otherwise NormalLoop picks
 * one of three scenes from DICE. Each script fills the reused Chatter list and passes it to
 * GameMaster.GM.UI.InitiateChat.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class FANG : MonoBehaviour
{
    //Local Cache
    private Interactable Int;
    private NPC NPCSettings;

    //Local Stuff
    private int ID = 51;
    private string NameString = "FANG";
    private int QID;
    private int DICE; //Dice roll for randomized check
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// Set once and never reset here; Chat also sets it again after the event roll.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    //Anim
    private Animator Anim;
    private Animator EmoteAnim;

    //Question Stuff
    private NPC.QuestionState Question = NPC.QuestionState.NULL;
    private bool QYes;
    private bool QNo;

    public enum EVENT_STATUS { OPEN, EVENTED}
    private enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special}

    //Other Stuff
    public EVENT_STATUS E_STATE;

    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    //Dialogue Control
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // INACTIVE means this NPC has not been met yet.
        if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            MEET();
        }
        else
        {
            if(!Greeted)
            {
                DICE = UnityEngine.Random.Range(0, 100);
                Greeted = true;
            }
            // Checked on every talk after meeting, so the event takes priority over the normal
            // scenes as soon as the save conditions hold.
            if(EventCheck())
            {
                // The event scene ignores DICE, but this fresh roll replaces the first one and is
                // the value NormalLoop uses on later talks.
                DICE = UnityEngine.Random.Range(0, 100);
                Greeted = true; //Insures they won't overwrite this
                FireEvent();
            }
            else
            {
                NormalLoop();
            }
        }
    }

    /// <summary>
    /// Sets the slot to STAGE0 before queuing lines, so the next Chat goes to the event or to
    /// NormalLoop.
    /// </summary>
    public void MEET()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE THAT GIRL I'VE SEEN*ON POSTERS.*BELLE, RIGHT?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 8, "OH, GEEZE,*SOME OF THOSE ARE STILL UP?*I HAVEN'T BEEN PERFORMING*FOR A WHILE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "FANG.*NICE TO MEET YOU.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "NICE TO MEET YOU TOO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Splits DICE 0 to 99 into 66 and up, 33 to 65, and below 33; DICE 33, for example, gives the
    /// middle scene. Appends to Chatter, which Chat has already cleared.
    /// </summary>
    public void NormalLoop()
    {
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "YO.*YOU ON PILGRIMAGE TO*oath's rest AS WELL?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO.*IS THAT WHERE YOU TWO ARE*HEADED?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*THE TRIP FROM REAVE ISN'T*TOO BAD.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I FEEL BAD FOR EVERYONE*BEYOND THE ISLAND.*THERE'S SOMETHING WRONG*WITH THE SEA.*NO ONE CAN GO IN OR OUT.", NameString, 5));
        }
        else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU MARRIED?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 6, "WHAT!?*NO!*WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HEAR THAT, EMBER?*YOU GOT A SHOT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(52, 0, "FANG!", "EMBER", 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THAT SHOPKEEPER'S A REAL*SNAKE,*HUH?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 7, "I'M NOT SURE I'D GO THAT*FAR, BUT SHE'S NOT THE MOST*TRUSTWORTHY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SMART SPOT TO SET UP SHOP,*THOUGH.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "EVERY PILGRIM HAS TO GO*THROUGH THIS PASS TO THE NORTH*TO REACH oath's rest.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "I SHOULD VISIT IT SOMETIME.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "YEAH!*IF WE RUN INTO EACH OTHER*THERE I'LL TEACH YOU SOME*PRAYERS.", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Acts only while E_STATE is OPEN. The save flag is set to COLLECTED before the scene is
    /// queued, which makes EventCheck fail on every later talk.
    /// </summary>
    private void FireEvent()
    {
        switch(E_STATE)
        {
            case EVENT_STATUS.OPEN:
                // Mirrors the test in EventCheck; the two must change together, or Chat could take
                // the event path and queue nothing.
                if(GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[18] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[18] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                }
                break;
        }
    }

    /// <summary>
    /// Its only case is default, so E_STATE does not affect the result. It returns true only while
    /// Quests[17] is STAGE1 and DATING_ADVICE[18] is still UNCOLLECTED.
    /// </summary>
    public bool EventCheck()
    {
        switch(E_STATE)
        {
            default:
                if(GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[18] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Reached only through FireEvent, which has already set the collected flag.
    /// </summary>
    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "GOT A SECOND, FANG?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S UP?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND OF MINE IS GOING*TO TRY AND DATE AGAIN.*ASKED ME FOR SOME ADVICE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DID YOU TELL HIM?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOTHING YET.*I'M ASKING AROUND FOR*PEOPLE'S THOUGHTS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ABOUT YOUR THOUGHTS?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "ME?!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH,*YOU GOT OPINIONS TOO, RIGHT?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "SURE, BUT I WANTED TO SEE*WHAT EVERYONE ELSE THOUGHT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FAITH.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU DON'T BELIEVE AND*RESPECT THE SAME THINGS,*YOU'RE WASTING YOUR TIME.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "THAT SEEMS A LITTLE EXTREME.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THEN YOU COULD TELL HIM YOUR*OWN OPINIONS.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears Chatter itself because it is called directly, bypassing the quest, event and DICE
    /// checks.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "NICE WEAPON.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "THANKS.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHO WAS THE ARTISAN?*I WAS HOPING TO GET A NEW*WEAPON MADE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(2, 0, "OH,*THIS IS AN OLD RELIC, SORRY.*I'M SURE THERE ARE SOME*GREAT ARTISANS IN GREVENFEL*THOUGH.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GREAT.*I'LL GO THERE AFTER MY*PILGRIMAGE.*THANK YOU.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// The switch on Question has no cases, so an answer only sets QYes or QNo.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch(Question)
        {
        }
        
        if(Yes)
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }

    /// <summary>
    /// Only turns the NPC toward the player.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}

/*
 * Drives this character's dialogue. Chat faces the player and plays the meeting while the save's
 * quest slot at ID is INACTIVE. Otherwise it runs one of three small-talk exchanges picked by a
 * DICE roll kept for the component's lifetime. Conversations are assembled in the shared Chatter
 * list and started with GameMaster.GM.UI.InitiateChat. POS_STATE has one value and Chat's switch
 * has only a default case, so location never changes the path.
 */
using System.Collections.Generic;
using UnityEngine;

public class LANCEL : MonoBehaviour
{

    /// <summary>
    /// Index of this character's slot in the save's Quests array and the first argument of this
    /// character's own speech lines.
    /// </summary>
    int ID = 55;
    string NameString = "LANCEL";


    Interactable Int;
    NPC NPCSettings;
    List<UI.Speech> Chatter = new List<UI.Speech>();
    int QID;




    /// <summary>
    /// Roll from 0 to 99 made once per component lifetime; NormalLoop maps it to one of three
    /// exchanges.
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
    }
    public STATUS POS_STATE;
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

    }



    /// <summary>
    /// The order matters: the meeting check comes before the roll, so the first conversation is
    /// always the meeting and MEET returns without touching DICE.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        switch (POS_STATE)
        {
            
            default:
                NPCSettings.FacePlayer();
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    MEET();
                    return;
                }
                // Greeted is not saved, so a new component instance rolls again; a roll of 80
                // keeps every later chat on the first exchange.
                if (Greeted == false)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
              
                NormalLoop();
                break;
        }

    }
    /// <summary>
    /// Moves the quest slot to STAGE0 so Chat skips this on the next call. It does not clear
    /// Chatter and relies on Chat having done so; Greeted stays false, so the next Chat rolls DICE.
    /// </summary>
    public void MEET()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "GREETINGS CITIZEN.*I AM LANCEL.*YOU ARE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU KNOW WHO I AM, LANCEL.*I'M FRIENDS WITH YOUR DAD."));

        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*OH, MS. BELLE! HELLO!*HOW ARE YOU?", NameString, 6));


        Chatter.Add(UI.CreateSpeech(1, 0, "I'M ALRIGHT.*YOU DOING WELL IN YOUR*CLASSES?"));


        Chatter.Add(UI.CreateSpeech(ID, 0, "OF COURSE.", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Separate party conversation that clears Chatter itself, since it is not entered through
    /// Chat; it reads and writes no save data.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "HALT CRIMINAL SCUM!", NameString, 6));

        Chatter.Add(UI.CreateSpeech(2, 0, "AREN'T YOU A LITTLE SHORT*FOR A KNIGHT?", "BONNIE", 6));

        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE JUST TALL FOR A*CRIMINAL!", NameString, 6));


        Chatter.Add(UI.CreateSpeech(2, 0, "SO WHAT NOW?*DRAGGING ME TO HYRAIN*YOURSELF?", "BONNIE", 6));

        Chatter.Add(UI.CreateSpeech(ID, 0, "NO.*I'LL TURN YOU OVER TO MY*SUPERIOR OFFICER.", NameString, 6));





        Chatter.Add(UI.CreateSpeech(2, 0, "SHALL I WAIT HERE WHILE YOU*GET THEM?", "BONNIE", 6));



        Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU WOULDN'T MIND.", NameString, 6));

        Chatter.Add(UI.CreateSpeech(2, 0, "SEE YA, BRAT.", "BONNIE", 6));





        GameMaster.GM.UI.InitiateChat(Chatter);
       
    }
    /// <summary>
    /// Cut points give 66–99 for the first exchange, 33–65 for the second and 0–32 for the third,
    /// so DICE 50 plays the second. Lines are appended, so the caller clears Chatter first.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "MS. BELLE, WHAT DO GIRLS*LIKE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "I THINK THAT QUESTION IS*BETTER DIRECTED TO THE GIRL*YOU WANT TO LEARN ABOUT*DIRECTLY.", "BELLE"));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE ALWAYS SAYS SHE LIKES*FRESHLY BAKED BREAD.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 6, "DO YOU HAVE A CRUSH ON EMA?"));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MAYBE. . .", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S ADORABLE.*GOOD LUCK."));


        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "I DON'T LIKE HISTORY.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "NOT A BIG READER?"));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO.*HARKEN ALWAYS TOLD ME WHAT*THE BOOKS WERE ABOUT SO I*NEVER WOULD READ THEM.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL, BETTER LATE THAN NEVER,*RIGHT?"));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I GUESS. . .*DAD SAYS AN IMPORTANT PART*OF THE JOB IS REPORTS AND*PAPERWORK.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "SOUNDS ABOUT RIGHT."));
            Chatter.Add(UI.CreateSpeech(ID, 1, "AT LEAST MY LETTERS ARE*LEGIBLE.*UNLIKE SOMEONE.", NameString, 6));
            // This line uses another speaker's id and name, so the middle exchange includes a
            // third character.
            Chatter.Add(UI.CreateSpeech(10, 1, "I'M GOING TO BE AN ADVENTURER*LIKE MY UNCLE.*HE DIDN'T NEED TO LEARN TO*WRITE EITHER.", "EMA", 7));

        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "ARE YOU SCARED ABOUT THE SEAS,*MS. BELLE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "NO, WHY WOULD I BE?*THEY'RE SURE TO CALM SOON*ENOUGH."));
            Chatter.Add(UI.CreateSpeech(ID, 2, "BUT WHAT IF IT'S TOO LATE?*WHAT IF THE ISLAND BECOMES*HAUNTED FROM ALL THE SOULS?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 2, "OR WE HAVE A FAMINE AND STARVE*WITHOUT TRADE OR FISHING?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "LANCEL!*IT'S GOING TO BE OK.*YOU ARE TOO YOUNG TO BE*WORRYING ABOUT THESE THINGS."));
            Chatter.Add(UI.CreateSpeech(ID, 2, ". . .*I'M WORRIED ABOUT THEM*BECAUSE IT SEEMS LIKE NO*ONE ELSE IS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "DON'T WORRY.*I'M SURE THE ADULTS ARE ON*TOP OF IT."));

        }



        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Every Question value takes the default case: true sets QYes and false sets QNo. Neither flag
    /// is cleared, so each stays set once set.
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
    /// Always reports no pending event; Chat does not call it.
    /// </summary>
    public bool EventCheck()
    {


        return false;
    }
    /// <summary>
    /// Only turns the NPC toward the player; no emote animation is started.
    /// </summary>
    public void ReactEmote()
    {

        NPCSettings.FacePlayer();
        
    }

}

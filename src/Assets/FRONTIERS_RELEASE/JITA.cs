/*
 * Drives one NPC's dialogue. Chat chooses a conversation from saved quest progress and a stored
 * dice roll. It fills the shared Chatter list with speech lines and passes that list to
 * GameMaster.GM.UI.InitiateChat. The first Chat while the quest slot at ID is INACTIVE plays the
 * meeting and moves that slot to STAGE0. Later calls go to the event check and then to one of
 * three small-talk branches chosen by DICE. The one-off advice event is due while quest slot 17 is
 * STAGE1 and dating-advice slot 25 is UNCOLLECTED, and firing it marks that slot collected.
 */
using System.Collections.Generic;
using UnityEngine;

public class JITA : MonoBehaviour
{
    /// <summary>
    /// Index of this character's own entry in the save's Quests array; it is also the first
    /// argument of this character's CreateSpeech lines.
    /// </summary>
    int ID = 60;
    string NameString = "JITA";


    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// Reused buffer of lines for the next conversation; every entry point clears it before lines
    /// are appended, then hands it to InitiateChat.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    int QID;




    /// <summary>
    /// Roll from 0 to 99 that picks the NormalLoop branch; it is kept for the component's lifetime,
    /// so repeated chats show the same branch until something rolls again.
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
        SWAMP,
        STONE,
        CRYPT_GATE
    }
    /// <summary>
    /// Chat's switch on this value has no cases, so the position does not change which dialogue
    /// plays.
    /// </summary>
    public STATUS POS_STATE;
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

    }

    /// <summary>
    /// The checks run in a fixed order: meeting first, then the pending event, then small talk.
    /// Each path starts its own conversation and returns, so only one plays per call.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        switch (POS_STATE)
        {
            
        }
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            MEET();
            return;
        }
        // Greeted lives only in this component, not in the save, so the roll happens once per
        // lifetime; a roll of 70 keeps later chats in NormalLoop's top branch.
        if (Greeted == false)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
        }
        // EventCheck tests the same save flags FireEvent acts on, so while E_STATE is OPEN a true
        // result starts the advice chat. The reroll gives the next small talk a fresh branch.
        if (EventCheck() == true)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            FireEvent();
            return;
        }
        NormalLoop();
       
        
    }
   
    /// <summary>
    /// Party conversation with the character named BONNIE. It clears Chatter itself because it is
    /// not entered through Chat, and it reads and writes no save data.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "YOU GOOD?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT PRIZEMASTER. . .*BE CAREFUL.", NameString, 5));

        Chatter.Add(UI.CreateSpeech(2, 0, "YOU TRIED TO FIGHT HER?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE'S A CHEATER.", NameString, 5));

        Chatter.Add(UI.CreateSpeech(2, 0,
            "WELL, DUH?*DO YOU SEE WHAT KINDA*BUSINESS SHE'S RUNNING?"
            , "BONNIE", 6));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Moves the quest slot to STAGE0 before queuing lines, so the next Chat skips this branch.
    /// Greeted stays false, so that next Chat rolls DICE.
    /// </summary>
    void MEET()
    {
       
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(1, 0, "EXCUSE ME. . .*ARE YOU OK?", "BELLE"));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THESE PHYSICAL WOUNDS ARE*NOTHING COMPARED TO THE*WOUNDS ON MY PRIDE. . .", NameString, 5));

     

        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT HAPPENED?"));

        Chatter.Add(UI.CreateSpeech(ID, 0, "I CHALLENGED HER. . .*THE PRIZEMASTER. . .", NameString, 5));


        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT GAME POSSIBLY LEFT YOU*LIKE THIS?"));

        Chatter.Add(UI.CreateSpeech(ID, 0, "GAME?*IT WAS COMBAT.*I CHALLENGED HER STRENGTH. . .", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE MAY BE UNGIFTED BUT SHE*CERTAINLY DOESN'T LET THAT*HOLD HER BACK.", NameString, 5));


        GameMaster.GM.UI.InitiateChat(Chatter);

    }

    /// <summary>
    /// Random.Range with int bounds yields 0 to 99. The cut points split that into 66–99 (34
    /// values), 33–65 and 0–32 (33 values each), so DICE 40 plays the middle exchange. Lines are
    /// appended to Chatter, so the caller clears it first.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "DOIN' OK DOWN THERE?"));
            Chatter.Add(UI.CreateSpeech(ID, 0, "JUST PEACHY.", NameString, 5));

            Chatter.Add(UI.CreateSpeech(1, 0, "NEED ME TO GET ANYONE?"));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I LOST TO AN UNGIFTED!*I'M BIGGER THAN HER AND NO*DOUBT STRONGER.", NameString, 5));

            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE HAS NO MAGIC, NO POWER,*NO GIFT FROM THE SCALES. . .*UNGIFTED SHOULD BE NOTHING*BEFORE ME!", NameString, 5));

            Chatter.Add(UI.CreateSpeech(1, 3, "HEY. . ."));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO OFFENSE.", NameString, 5));

        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "DOWN FOR THE COUNT?"));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WON'T LET THIS SLIDE.*I WON'T BE BEATEN BY AN*UNGIFTED!", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "IT KINDA LOOKS LIKE YOU*ALREADY WERE."));

            Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE LOST THIS ENGAGEMENT,*BUT IN THE END, I WILL LEARN*ALL HER TRICKS AND PLOYS.", NameString, 5));

            Chatter.Add(UI.CreateSpeech(ID, 0, "THEN SHE WILL HAVE NO SMOKE*AND MIRRORS TO SAVE HER. ", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M SO FRUSTRATED I'M WORRIED*I'M DEVELOPING MALICE. . .", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "MAYBE YOU SHOULD GO SEE A*GAZEN."));

            Chatter.Add(UI.CreateSpeech(ID, 0, "HOW HAS IT GOTTEN TO THIS*POINT?*HOW CAN SOME UNGIFTED SEEM SO*UNBEATABLE?*TO ME?!*I COULD HAVE BEEN A KNIGHT*COMMANDER OR A REAPER!", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOW MY PLANS ARE ALL*BROUGHT TO A HALT BY SOME*MAGICLESS TRICKSTER?", NameString, 5));

            Chatter.Add(UI.CreateSpeech(1, 5, "MAYBE YOU SHOULD FIND*SOMEONE ELSE TO FIGHT?"));

            Chatter.Add(UI.CreateSpeech(ID, 0, "I WON'T REST.*I REFUSE.*I WON'T!", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IF FOR NO OTHER REASON THAN MY*PRIDE, I WILL OVERCOME THIS*CHALLENGE,*EVEN IF IT KILLS ME!", NameString, 5));
            

        }


        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Fires the advice chat once. E_STATE and collectable slot 25 are both flipped before the
    /// dialogue is built, so the next Chat sees EventCheck return false. Any other value of quest
    /// slot 17 does nothing.
    /// </summary>
    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[17])
            {
                case SaveSystem.Quest.STAGE1:


                    if (GameMaster.GM.Save.Data.DATING_ADVICE[25] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                    {
                        E_STATE = EVENT_STATUS.EVENTED;

                        GameMaster.GM.Save.Data.DATING_ADVICE[25] = SaveSystem.COLLECTABLE.COLLECTED;
                        DATING_ADVICE();
                    }
                    break;
            }
          
        }
    }
    /// <summary>
    /// The switch has only a default case, so E_STATE does not affect the answer. The result is
    /// true only when quest slot 17 is STAGE1 and collectable slot 25 is UNCOLLECTED; every other
    /// combination returns false.
    /// </summary>
    public bool EventCheck()
    {
        switch (E_STATE)
        {
            default:

                if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
                {
                    if (GameMaster.GM.Save.Data.DATING_ADVICE[25] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            
                break; 
        }
      
        return false;
    }

    /// <summary>
    /// Appends to the Chatter that Chat cleared and starts the chat; it writes no save data because
    /// FireEvent has already marked the slot collected.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "GOT A SEC?"));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DOES IT LOOK LIKE I'M BUSY?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "MOSTLY WAS CHECKING IF YOU*WERE CONSCIOUS."));


        Chatter.Add(UI.CreateSpeech(ID, 0, "SO, THE CLOWN HAS JOKES,*DOES SHE?", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND OF MINE IS GOING TO*START DATING AGAIN.*WHAT ADVICE WOULD YOU GIVE*HIM?"));



        Chatter.Add(UI.CreateSpeech(ID, 0, "BE STRONG.", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 7, "INSIGHTFUL."));




        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T DATE MEN TO BE THEIR*MOTHER.*IT'S TO HAVE A PARTNER.*SOMEONE TO RELY ON.*IF YOU ARE WEAK OF MIND,*BODY, OR SOUL,*YOU ARE NOTHING BUT A BURDEN.*THAT'S NO PARTNER.", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 5, "THAT SEEMS HARSH.*PEOPLE CAN GROW AND HEAL*THOSE PARTS OF THEMSELVES*TOGETHER, CAN'T THEY?"));


        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU ASKED MY ADVICE.*I GAVE IT.*I HAVE NO INTEREST IN*ARGUING WITH YOU.", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }
















    /// <summary>
    /// With only a default case, every Question value is handled alike: true sets QYes and false
    /// sets QNo. Neither flag is reset here, so each stays set once set.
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
    /// Only turns the NPC toward the player; no emote animation is played here.
    /// </summary>
    public void ReactEmote()
    {

        NPCSettings.FacePlayer();
        
    }



}

/*
 * Runs one placed copy of the Bonnie NPC, whose POS_STATE decides whether it talks in the tavern,
 * talks in the jail, or starts the boss cutscene. Awake caches components and runs SpawnCheck,
 * which hides the object unless the save's quest entry at index ID fits that placement. Chat is
 * the entry point on interaction: it clears the shared Chatter list, then plays the first meeting,
 * an event chosen by EventCheck and FireEvent, or NormalLoop's random talk. Each dialogue method
 * appends lines to Chatter and hands the list to the UI. Quest progress is written straight into
 * the save data as lines are queued.
 */
using System.Collections.Generic;
using UnityEngine;

public class BONNIE : MonoBehaviour
{
    /// <summary>
    /// Used both as the index into the save's Quests array and as Bonnie's speaker id in every
    /// CreateSpeech call she voices.
    /// </summary>
    int ID = 2;
    string NameString = "BONNIE";
    Interactable Int;
    NPC NPCSettings;
    private int QID;
    /// <summary>
    /// Roll from 0 to 99 that picks the NormalLoop conversation; it is kept between chats, so the
    /// same talk repeats until it is rolled again.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Set on the first tavern chat after meeting and never cleared, so DICE is rolled only once
    /// per lifetime of this component.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    bool Evented;
    Animator Anim;
    Animator EmoteAnim;

    /// <summary>
    /// Shared buffer of speech lines. Every dialogue method only appends to it, so whoever starts a
    /// conversation has to clear it first; Chat, BONNIE_CHAT and Reply do that.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special,

    }
    NPC.QuestionState Question;

    bool QYes;
    bool QNo;

    /// <summary>
    /// Placement of this copy in the scene. The tavern, jail and boss copies are separate
    /// components that share only the save data.
    /// </summary>
    public enum STATUS
    {
        TAVERN,
        JAIL,
        BOSS,
        BOSS_BEATEN,
    }
    public STATUS POS_STATE; 
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED,
    }
    /// <summary>
    /// EVENTED only lasts inside a FireEvent call, where it stops a second event from playing;
    /// FireEvent and Chat's greeted branch both set it back to OPEN.
    /// </summary>
    public EVENT_STATUS E_STATE;
    /// <summary>
    /// Switches this copy to BOSS_BEATEN, so its next Chat or BONNIE_CHAT passes false to the
    /// cutscene instead of starting the fight again.
    /// </summary>
    public void BEATEN()
    {
        POS_STATE = STATUS.BOSS_BEATEN;
    }
    /// <summary>
    /// SpawnCheck runs here, before this object's first frame, so a copy that doesn't fit the save
    /// is hidden before it can be seen; GameMaster.GM must already exist when this object wakes.
    /// </summary>
    void Awake()
    {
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
        Chatter.Clear();
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            case STATUS.TAVERN:
                // INACTIVE means she hasn't been met: Meet moves the quest to STAGE0 and plays the
                // intro, so the next Chat reaches EventCheck with STAGE0.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                    Meet();
                else
                {
                    // Events take priority over normal talk. DICE is rolled and Greeted set here
                    // as well, so once no event is left, later chats reuse this roll.
                    if (EventCheck())
                    {
                        DICE = Random.Range(0, 100);
                        Greeted = true;
                        FireEvent();
                    }
                    else if (!Greeted)
                    {
                        // First plain chat since this component woke. Example: DICE 50 fails the <
                        // 33 test but passes < 66, so the Chime talk plays now and on every later
                        // plain chat.
                        DICE = Random.Range(0, 100);
                        Greeted = true;
                        NormalLoop();
                    }
                    else
                    {
                        // Already greeted: the stored DICE is reused, so the same conversation
                        // repeats.
                        E_STATE = EVENT_STATUS.OPEN;
                        NormalLoop();
                    }
                }
                break;
            // In the jail only events produce dialogue; when EventCheck is false, Chatter stays
            // empty and nothing is shown.
            case STATUS.JAIL:
                if (EventCheck())
                    FireEvent();
                break;
            case STATUS.BOSS:
                GameMaster.GM.BONNIE2_CUTSCENE(true,GetComponent<BONNIE_BOSS>());
                // After the cutscene starts, the object is moved to layer 13 and tagged ENEMY, so
                // anything that filters on those values picks her up from then on.
                gameObject.layer = 13;
                gameObject.tag = "ENEMY";               
                break;
            case STATUS.BOSS_BEATEN:
                GameMaster.GM.BONNIE2_CUTSCENE(false,GetComponent<BONNIE_BOSS>());
                break;
            default:
                break;
        }
    }
    public void NormalLoop()
    {
        // Random.Range's upper bound is exclusive, so DICE is 0 to 99. Values 0 to 32 pick the
        // first talk, 33 to 65 the second, and 66 to 99 the third, which gives the last band 34
        // values and the others 33.
        if (DICE < 66)
        {
            if (DICE < 33)
            {
                Chatter.Add(UI.CreateSpeech(ID, 2, "WHY ARE YOU HERE, BELLE?", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 0, "TO CHECK ON YOU.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 1, "I DON'T NEED YOU TO TAKE*CARE OF ME.*I'M FINE.*I'LL BE FINE.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 4, "NOPE.*NOT CONVINCED.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "WHATEVER.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(ID, 1, "YOU EVER FIND YOUR MOM?", NameString, 6));
              
                Chatter.Add(UI.CreateSpeech(1, 3, "I'M HERE TO TALK ABOUT YOU.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 1, "NAH.*YOU WANNA POKE YOUR NOSE*IN MY BUSINESS, I'M POKING*INTO YOURS.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 3, "FORGET IT, BONNIE.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH, SURE.", NameString, 6));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(1, 4, "HEY BONNIE.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 2, "ARE YOU EVER GOING TO LEAVE*ME ALONE?", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 4, "NOPE.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE AS RELENTLESS AS EVER.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 4, "IT'S MY HARD HEAD.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "CHIME'S STILL LOOKING*ABOUT THE SAME.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 5, "HE DOESN'T GROW.*I WONDER WHERE ALL THE*STUFF HE EATS GOES?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "DOES HE EVEN HAVE A*SCRATCH ON HIM?", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 5, "HE GOT DAMAGED ONCE.*I GUESS IT HEALED?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "SELF HEALING METAL.*THAT'S A NEW ONE.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 4, "I MEAN, HE'S ALIVE LIKE US,*RIGHT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*I GUESS.", NameString, 6));
            }
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SUP.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1,4, "HEY BONNIE.", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(1,5, "SO THAT SCYTHE WAS PRETTY*AMAZING.*WHERE DID YOU GET IT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THE GRAVE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "IS THAT WHERE YOU'VE BEEN*ALL THESE YEARS?*WAS IT AS SCARY AS IT*SOUNDS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NAH.*I KINDA LIKED IT.", NameString, 6));
        }
        // NormalLoop doesn't clear Chatter, so it relies on Chat having cleared it just before.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);        
    }
    void Greet()
    {
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void Meet()
    {
        // The quest is advanced before the lines are queued, so the save already reads STAGE0
        // while the intro plays.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "SUP JINGLE BRAIN.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "BONNIE?*WHAT ARE YOU DOING HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "EATING,*SLEEPING.*THE BASICS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "NO, BUT WHY ARE YOU HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WELL, YOU BUSTED UP MY LAST*PLACE AND NOW IT'S CRAWLING*WITH KNIGHTS.*HARD PASS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "THE KNIGHTS ARE AFTER YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH.*I KIDNAPPED ONE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "RIGHT. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "LOOK, THANKS FOR COMING BY.*I GOT STUFF TO DO.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    /// <summary>
    /// Tells Chat whether FireEvent has something to play. Its stage list has to match FireEvent's
    /// cases, because a true result with no matching case leaves Chatter empty.
    /// </summary>
    public bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
            return false;
        // The side request (quest 17 at STAGE1 with advice entry 20 uncollected) is checked before
        // Bonnie's own stage, so it can open an event even at a stage that has none.
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[20] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {           
            return true;
        }
        // STAGE3, STAGE5 and later return false here, so those chats fall through to NormalLoop in
        // the tavern and to silence in the jail.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                return true;
            case SaveSystem.Quest.STAGE1:
                return true;
            case SaveSystem.Quest.STAGE2:
                return true;
            case SaveSystem.Quest.STAGE4:
                return true;
            case SaveSystem.Quest.STAGE6:
                return true;
            default:
                return false;
        }
    }
    /// <summary>
    /// Plays at most one event per call. Each matching stage case sets E_STATE to EVENTED, which
    /// blocks the dating-advice check below, and the final line reopens E_STATE so the next Chat
    /// checks again.
    /// </summary>
    void FireEvent()
    {
        //deactivate Quest Helper
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
        {
            // This runs before any dialogue is chosen, so the first child is hidden even when no
            // case below matches.
            transform.GetChild(0).gameObject.SetActive(false);
        }
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                
                // STAGE0 and STAGE1 both jump to STAGE2 and play the full argument, with the stage
                // written before the dialogue is queued.
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                    HASHIN_OUT();
                    break;
                case SaveSystem.Quest.STAGE1:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                    HASHIN_OUT();
                    break;
                // The stage is left at STAGE2, so every tavern chat at this stage answers with
                // NOT_TALKING until the stage changes.
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    NOT_TALKING();                 
                    break;
                // STAGE4 moves to STAGE5 with the locket scene. SpawnCheck doesn't keep the tavern
                // copy at STAGE5, so that copy is hidden the next time it wakes.
                case SaveSystem.Quest.STAGE4:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                    FORGIVENESS();
                    break;
                // The jail copy only spawns at STAGE6 and EventCheck ignores STAGE7, so moving to
                // STAGE7 makes this scene play once.
                case SaveSystem.Quest.STAGE6:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE7;
                    ARRESTED();
                    break;
                default:
                    break;
            }
        }
        // Reached only when no stage case ran. Example: Bonnie at STAGE3 with quest 17 at STAGE1
        // and entry 20 uncollected plays DATING_ADVICE and marks the entry collected, so the scene
        // doesn't come back.
        if(E_STATE ==EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[20] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.DATING_ADVICE[20] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }
        E_STATE = EVENT_STATUS.OPEN;
    }
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT DO YOU MEAN, 'WHAT?'", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU WERE JUST STANDING*THERE NOT SAYING ANYTHING.*WHAT IS IT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND OF MINE ASKED ME*TO GO AROUND ASKING FOR*ADVICE.*I WAS DEBATING ASKING YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ADVICE?*ABOUT WHAT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "DATING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HA!*LIKE I HAD TIME FOR ANY OF*THAT.*YOU KNOW MORE THAN I WOULD.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU REALLY DIDN'T MEET*ANYONE?*THAT WHOLE TIME YOU WERE*GONE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, YEAH,*I MET PLENTY OF PEOPLE,*BUT I COULDN'T DATE.*I WAS ALWAYS ON THE MOVE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "IF YOU ARE GOING TO DATE*SOMEONE, YOU GOTTA STAY PUT.*A RELATIONSHIP TAKES ROOTS.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void HASHIN_OUT()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "SUP JINGLE BRAIN.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "BONNIE?*WHAT ARE YOU DOING HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "EATING,*SLEEPING.*THE BASICS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "NO, BUT WHY ARE YOU HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WELL, YOU BUSTED UP MY LAST*PLACE AND NOW IT'S CRAWLING*WITH KNIGHTS.*HARD PASS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "THE KNIGHTS ARE AFTER YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH.*I KIDNAPPED ONE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "RIGHT. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "LOOK, THANKS FOR COMING BY.*I GOT STUFF TO DO.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "IS EVERYTHING OK,*BONNIE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, ". . .", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "BONNIE, PLEASE,*TALK TO ME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "STOP IT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "WHEN WE WERE KIDS,*YOU STARTED BLOCKING OFF YOUR*EMOTIONS SO I COULDN'T HEAR*THEM.*MAGGIE DID IT TOO.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "I DIDN'T DO IT TO HURT*YOU. . .*I'M SURE MAGGIE DIDN'T,*EITHER.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "YEAH?*WHAT ABOUT OUR LAST FIGHT*AS KIDS?*YOU THREW MY LOCKET INTO*THE HOLLOWS AND I FELT*NOTHING FROM YOU!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHATEVER,*THIS IS LAME.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ONCE I'M ALL HEALED UP YOU*BETTER BE READY BECAUSE*I'M NOT GIVING UP.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void NOT_TALKING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 1, "I DON'T WANT TO TALK TO*YOU RIGHT NOW.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHT.*WHENEVER YOU ARE READY.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void FORGIVENESS()
    {
        // Achievement 27 and collection entry 30 are recorded before the lines are queued, so both
        // are saved as soon as the scene starts.
        GameMaster.GM.GrantAchievement(27);
        GameMaster.GM.Save.Data.COLLECTION[30] = SaveSystem.COLLECTABLE.COLLECTED;
       
        Chatter.Add(UI.CreateSpeech(ID, 1, "WHAT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "HERE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "ARE YOU SERIOUS?*YOU FOUND MY LOCKET?*I'VE HAD MY SKELETONS*COMBING THE HOLLOW FOR IT*SINCE I GOT BACK.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "WELL YEAH.*I DON'T WANT TO BE ENEMIES*ANYMORE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, ". . .*YOU ARE SO LAME YOU*KNOW THAT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "YEAH,*THAT'S WHY I NEED YOU*AROUND TO MAKE ME LOOK*COOLER.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HA!*YOU DORK.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WE WERE NEVER ENEMIES,*IDIOT,*WE'RE RIVALS!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL CRUSH YOU,*THEN YOU'LL CRUSH ME.*WE'LL DRIVE EACH OTHER*FORWARD AND JUST KEEP*GETTING STRONGER.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHERE DID YOU LEARN TO DO*ALL THIS STUFF?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "LET'S JUST SAY IT WAS A*JOURNEY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL, IF YOU EVER WANT TO*TALK ABOUT IT, JUST LET*ME KNOW.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*SURE.*SEE YOU AROUND, JINGLE BELLE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void ARRESTED()
    {
      
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY, JINGLE BRAINS.*LIKE THE NEW PLACE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT'S GOING ON HERE!?", "BELLE", 8));
        // Lines from another speaker pass that speaker's id (18) and name in place of ID and
        // NameString.
        Chatter.Add(UI.CreateSpeech(18, 0, "BONNIE IS UNDER ARREST FOR BREAKING A WHOLE SLEW OF LAWS.*I'M WAITING ON SOMEONE TO DELIVER HER TO HYRAIN.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "COME ON TRENTON!*ARE YOU REALLY GOING TO SEND HER THERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(18, 0, "SHE BROKE THE LAW,*SO SHE HAS TO GO TO HYRAIN.*THAT'S HOW IT WORKS.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S WHATEVER.*I'LL BREAK OUT IN NO TIME.*DON'T MAKE A SCENE BELLE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(18, 0, "NO ONE GETS OUT OF HYRAIN.*ESPECIALLY NOT THE LOWER LAYERS.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "SHE'S GOIGN TO A LOWER LAYER?!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S FINE.*I'LL FIGURE IT OUT.*I ALWAYS DO.*THANKS BELLE.*SEE YA SOON ALRIGHT?", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }
    void ARRESTED_alt()
    {
       
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY JINGLE BRAINS.*LIKE THE NEW PLACE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT IS GOING ON HERE!?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(18, 0, "BONNIE IS UNDER ARREST FOR*BREAKING A WHOLE SLEW OF*LAWS.*I'M WAITING ON SOMEONE TO*DELIVER HER TO HYRAIN.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "COME ON TRENTON!*ARE YOU REALLY GOING TO SEND*HER THERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(18, 0, "SHE BROKE THE LAW.*SO SHE HAS TO GO TO HYRAIN.*THAT'S HOW IT WORKS.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S WHATEVER.*I'LL BREAK OUT IN NO TIME.*DON'T MAKE A SCENE BELLE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(18, 0, "NO ONE GETS OUT OF HYRAIN.*ESPECIALLY NOT THE LOWER*LAYERS.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "SHE'S GOIGN TO A LOWER*LAYER?!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(47, 0, "THAT'S ENOUGH.", "TOAN", 2));
        Chatter.Add(UI.CreateSpeech(18, 0, "GRANDMASTER.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(47, 0, "THAT'S ENOUGH.", "TOAN", 2));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WOAH,*CHECK IT OUT.*IT'S THE LIZARD.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(18, 0, "WATCH YOUR MOUTH.*GRANDMASTER TOAN THE*SALAMANDER IS HERO SINCE THE*WAR OF SCALES.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHATEVER.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(47, 0, "SO YOU ARE THE TWO THAT*CAUSED ALL THIS TROUBLE.*IMPRESSIVE.*A SHAME YOU WASTE YOUR*TALENTS AS YOU DO.", "TOAN", 2));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TWO?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(47, 0, "YOUR FRIEND IS A WASTE*AS WELL.", "TOAN", 2));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU WANNA DIE LIZARD?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "BONNIE STOP.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(47, 0, "SIGRID IS LOOKING FORWARD*TO MEETING YOU.*RABBIT.", "TOAN", 2));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 6));
        Chatter.Add(UI.CreateSpeech(47, 0, "IT IS ADMIRABLE YOU CAME*TO STAND UP FOR YOUR FRIEND.*JUST REMEMBER WHEN YOU*JUMP BETWEEN A FIGHT YOU*RISK BEING STRUCK ON BOTH*FRONTS.", "TOAN", 2));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL BE FINE BELLE.*SEE YOU SOON.*OK?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(47, 0, "A WONDERFUL BRAVE FACE TO*WEAR.*IT WAS NICE TO FINALLY MEET*YOU BELLE.*I'M SURE WE WILL MEET AGAIN*SHOULD YOU DECIDE TO CHANGE*YOUR PATH.", "TOAN", 2));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Variant of Chat for the boss copy only. For TAVERN or JAIL it just clears Chatter and turns
    /// to the player, with no dialogue.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            case STATUS.BOSS:
                GameMaster.GM.BONNIE2_CUTSCENE(true, GetComponent<BONNIE_BOSS>());
                gameObject.layer = 13;
                gameObject.tag = "ENEMY";
                break;
            case STATUS.BOSS_BEATEN:
                GameMaster.GM.BONNIE2_CUTSCENE(false, GetComponent<BONNIE_BOSS>());
                break;
        }
    }
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        // Every Question value takes the default branch, which only records the answer in QYes or
        // QNo; Chatter is cleared first so any follow-up conversation starts empty.
        switch (Question)
        {
            default:
                if (Yes)
                    QYes = true;
                else
                    QNo = true;
                break;
        }
    }
    public void SpawnCheck()
    {
        switch (POS_STATE)
        {
            case STATUS.TAVERN:
                // The tavern copy stays active only while the quest is at STAGE0 through STAGE4;
                // any other value hides it.
                if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE0 &&                    
                    GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE1 &&                    
                    GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE2 &&
                    GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE3 &&
                    GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE4 
                    )
                    gameObject.SetActive(false);


                break;
            case STATUS.JAIL:
                // The jail copy exists only at STAGE6, which is the one stage whose event is
                // ARRESTED.
                if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE6)
                        gameObject.SetActive(false);
                     break;
           

        }
        // This runs after the placement checks, so while the player controls Bonnie every copy
        // except the BOSS one is hidden, including BOSS_BEATEN.
        if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE &&
            POS_STATE != STATUS.BOSS)
            gameObject.SetActive(false);
    }
}

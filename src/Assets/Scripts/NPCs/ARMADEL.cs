/*
 * Runs a masked non-player character whose dialogue moves one saved quest entry, indexed by ID,
 * through a first meeting and three one-off events. Awake caches components and runs a spawn roll
 * that usually hides the object. Each Chat call rebuilds the shared Chatter list and hands it to
 * the UI. An untouched quest entry plays the meeting, an open event fires the next event and
 * advances the stage, and otherwise a line is chosen from the DICE roll. Through Chat, E_STATE and
 * the Evented flag let only one event fire per component instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ARMADEL : MonoBehaviour {
    /// <summary>
    /// Used both as the index into the saved quest table and as the speaker id for this character's
    /// own lines; Belle's lines pass 1 and Bonnie's pass 2.
    /// </summary>
    private int ID = 12;
    private string NameString = "???";
    public enum EVENT_STATUS { OPEN, EVENTED }
    /// <summary>
    /// OPEN lets FireEvent run. FireEvent sets EVENTED when an event plays, and from then on
    /// EventCheck returns false.
    /// </summary>
    public EVENT_STATUS E_STATE;

    private enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special }


    Interactable Int;
    NPC NPCSettings;

    int QID;
    /// <summary>
    /// A roll from 0 to 99, taken on the first greeting or event. It is kept afterwards, so
    /// NormalLoop repeats the same line for the rest of this instance's life.
    /// </summary>
    int DICE;
    bool Greeted;
    bool GenericSaid;
    /// <summary>
    /// Set once an event fires from Chat and never cleared here, so a second event needs a fresh
    /// instance.
    /// </summary>
    bool Evented;

    Animator Anim;
    Animator EmoteAnim;
    /// <summary>
    /// Shared buffer. Chat and BONNIE_CHAT clear it, while Meet and the Event methods only append
    /// and rely on that earlier clear.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    NPC.QuestionState Question;
    bool QYes;
    bool QNo;
    /// <summary>
    /// SpawnCheck reads save data through GameMaster.GM, so the game master must already exist when
    /// this Awake runs.
    /// </summary>
    private void Awake() {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        SpawnCheck();
    }
    /// <summary>
    /// Clears both answer flags that Reply sets.
    /// </summary>
    private void QuestionReset() {
        QYes = false;
        QNo = false;
    }


    public void Chat() {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // Compares the raw stored value with zero to detect a quest entry that was never touched.
        // Meet then writes STAGE0, so the next Chat reaches the event check instead.
        if((int)GameMaster.GM.Save.Data.Quests[ID] == 0) {
            Meet();
            return;
        }
        if (EventCheck() && !Evented) {
            // The roll is also taken here, so that if an event is the first chat of this instance,
            // later NormalLoop calls still have a DICE value.
            DICE = Random.Range(0, 100);
            Greeted = true;
            Evented = true;
            FireEvent();
            return;
        }
        // Both branches call NormalLoop; the only difference is that the first greeting rolls
        // DICE.
        if (Greeted == false) {
            DICE = Random.Range(0, 100);
            Greeted = true;
            NormalLoop();
        } else {
            NormalLoop();
        }


    }

    public void NormalLoop() {
        // A completed quest overrides the dice and always gives the farewell line.
        if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE) {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THANK YOU AGAIN, BELLE." +
                "*I WISH YOU WELL.", NameString, 5));
        } else if (DICE >= 66) {
            Chatter.Add(UI.Create_ANCIENT_Speech(ID, 0, "SO YOUNG." +
                "*SO FOOLISH." +
                "*WHO KNOWS WHAT WILL COME OF" +
                "*IT ALL?", NameString, 5));
        } else if (DICE >= 33) {
            Chatter.Add(UI.Create_ANCIENT_Speech(ID, 0, "I CAN SENSE MY DAUGHTERS," +
                "*EVEN THOSE WHO STILL SLUMBER." +
                "*LUCKILY, STILL NO SIGN" +
                "*OF MY BROTHER.", NameString, 5));
        } else {
            Chatter.Add(UI.Create_ANCIENT_Speech(ID, 0, "PERHAPS ONE DAY I'LL LEARN" +
                "*MY CHOICES WERE RIGHT.", NameString, 5));
        }
        

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    public void Meet() {
        // The stage is written before the dialogue is queued, so the meeting counts as done as
        // soon as this runs.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(1, 7, "IT'S A BIT EARLY" +
            "*TO BE DRESSED FOR ALL SCALES'" +
            "*ISN'T IT?", "BELLE", 8)); ;
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU ALRIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IS YOUR LIFE HAPPY?" +
            "*DO YOU MANAGE TO FIND JOY" +
            "*DESPITE TRIAL AND TRAGEDY?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "I GUESS?" +
            "*WHY DO YOU ASK?" +
            "*DO YOU NEED ME TO GET YOU" +
            "*SOMEONE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHILE YOUR CONCERN IS" +
            "*APPRECIATED, IT IS" +
            "*NOT NEEDED.", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    public void ReactEmote() {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Returns true only for STAGE0, STAGE1 or STAGE2 while E_STATE is OPEN. Every other stage
    /// returns false, which caps the quest at three events.
    /// </summary>
    public bool EventCheck() {
        
        if(E_STATE == EVENT_STATUS.EVENTED) {
            return false;
        }
        switch (GameMaster.GM.Save.Data.Quests[ID]) {
            case SaveSystem.Quest.STAGE0: {
                    return true;
                }
            case SaveSystem.Quest.STAGE1: {
                    return true;
                }
            case SaveSystem.Quest.STAGE2: {
                    return true;
                }
            default: {
                    return false;
                }
        }

    }


    private void FireEvent() {
        // With the quest helper ON, the first child object is hidden when an event fires, and OFF
        // leaves it alone. Unity's GetChild throws if the object has no child at index 0.
        SaveSystem.TOGGLE Toggle = GameMaster.GM.Save.PlayerOptions.QUEST_HELPER;
        switch (Toggle) {
            case SaveSystem.TOGGLE.OFF: {

                    break;
                }
            case SaveSystem.TOGGLE.ON: {
                    transform.GetChild(0).gameObject.SetActive(false);
                    break;
                }
        }

        // Each case marks E_STATE, moves the stage up by one and then queues that stage's
        // dialogue. For example, STAGE1 becomes STAGE2 and plays Event2. The saved stage changes
        // before the chat starts.
        if(E_STATE == EVENT_STATUS.OPEN) {
            switch (GameMaster.GM.Save.Data.Quests[ID]) {
                case SaveSystem.Quest.STAGE0: {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                        Event1();
                        break;
                    }
                case SaveSystem.Quest.STAGE1: {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                        Event2();
                        break;
                    }
                case SaveSystem.Quest.STAGE2: {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                        Event3();
                        break;
                    }
            }
        }
    
        
    }

    /// <summary>
    /// Clears Chatter itself because it does not run through Chat. It leaves quest stage, DICE and
    /// the event flags unchanged.
    /// </summary>
    public void BONNIE_CHAT() {
        Chatter.Clear();

        Chatter.Add(UI.CreateSpeech(2, 7, "WHY ARE YOU SO GUILTY?" +
            "*JUST HEARING YOU FEELS LIKE" +
            "*EVERYTHING'S MY FAULT.", "BONNIE", 6)); ;
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEARING ME?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 7, "I'M A HEARTHEN." +
            "*I HEAR YOUR FEELINGS." +
            "*YOU BEEN LIVING UNDER A" +
            "*ROCK?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THINGS ARE SO DIFFERENT" +
            "*THAN I EXPECTED.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S BEEN SO LONG.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "WHAT ARE YOU, SOME ANCIENT" +
            "*DUSTY LOREN?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AND THAT SCYTHE." +
            "*YOU CARRY SO MANY BURDENS." +
            "*CAN YOU BEAR SO MUCH LIGHT?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 8, "OK," +
            "*YOU'RE CREEPIN' ME OUT LADY." +
            "*SEE YA NEVER.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Appends without clearing; Chat has already emptied the list before FireEvent calls this.
    /// </summary>
    void Event1() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "BEFORE," +
            "*YOU MENTIONED*ALL SCALES'." +
            "*WHAT IS THIS?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU'VE NEVER CELEBRATED ALL" +
            "*SCALES?" +
            "*SO YOU MUST BE" +
            "*FROM THE WILDS, RIGHT?" +
            "*ANYWAY," +
            "*ALL SCALES' IS WHEN PEOPLE" +
            "*PUT ON MASKS AND HOODED" +
            "*ROBES AND LIVE TRULY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "'LIVE TRULY?'", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "YEAH!" +
            "*WHEN NO ONE KNOWS WHO YOU" +
            "*ARE, PEOPLE CONFESS WHAT" +
            "*THEY REALLY FEEL." +
            "*WHAT'S WEIGHING ON THEM." +
            "*ALL SORTS OF STUFF." +
            "*THERE'S ALSO SONGS TO REVERE" +
            "*THE SCALES THAT WE SING." +
            "*IT CAN BE QUITE THE PARTY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ARE THESE 'SCALES' YOU" +
            "*REVERE SO?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU'RE PROBABLY BETTER OFF" +
            "*ASKING A CLERIC, BUT I THINK" +
            "*THE STORY GOES THAT A GREAT" +
            "*DRAGON CREATED THIS PLACE TO" +
            "*REST FOR A TIME." +
            "*WHILE HERE, SHE FORMED SEVEN" +
            "*DAUGHTERS FROM HER SCALES THAT" +
            "*THEN MADE OUR RACES." +
            "*WE CALL THEM THE SCALES.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 0, "ACTUALLY, NOW THAT I'M LOOKING" +
            "*AT IT," +
            "*I THINK THAT STATUE" +
            "*THERE YOU'VE BEEN LOOKING AT" +
            "*IS SUPPOSED TO BE THE" +
            "*'MASKED DRAGON'. . ." +
            "*I CAN'T REMEMBER HER NAME" +
            "*THOUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I SEE." +
            "*THANK YOU FOR THE STORY.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Queued when the stage moves from STAGE1 to STAGE2, and it relies on the same clear as
    /// Event1.
    /// </summary>
    void Event2() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT IS THE THING THAT" +
            "*FOLLOWS YOU?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU MEAN CHIME?" +
            "*HE'S MY PARTNER." +
            "*WITHOUT HIM I'D BE JUST LIKE" +
            "*ANY OTHER UNGIFTED.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOTHING LIKE YOU SHOULD HAVE" +
            "*BEEN CREATED." +
            "*YET YOU ARE SO CLEARLY OF THIS" +
            "*WORLD. . .", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "PARDON?" +
            "*I THINK YOU MUMBLED THAT A BIT." +
            "*IT'S HARD TO HEAR YOU BEHIND" +
            "*THAT MASK.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THINK NOTHING OF IT." +
            "*MY THOUGHTS MERELY SPOKEN OF" +
            "*ACCIDENT." +
            "*I SHOULD BE GOING." +
            "*I APPRECIATE THE COMPANY.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Runs as the stage becomes STAGE3, which EventCheck rejects, so no further events follow. The
    /// closing line in NormalLoop needs QUESTCOMPLETE, which this method does not set.
    /// </summary>
    void Event3() {
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU ARE STILL HERE?" +
            "*ARE YOU WAITING TO MEET" +
            "*FRIENDS?" +
            "*MAYBE FAMILY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FAMILY." +
            "*. . ." +
            "*I HAVE COME HERE TO MEET MY" +
            "*DAUGHTERS." +
            "*WHAT OF YOUR FAMILY AND" +
            "*FRIENDS?" +
            "*YOU'VE SPENT MUCH TIME" +
            "*WASTED ON ME THAT COULD" +
            "*HAVE WELL BEEN BETTER" +
            "*SPENT AMONG THEM.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 3, "MY FAMILY'S. . . COMPLICATED." +
            "*PLUS, WE'RE FRIENDS AREN'T WE?" +
            "*SO THE TIME IS WELL SPENT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FRIENDS?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL YEAH." +
            "*WHY ELSE WOULD I KEEP CHECKING" +
            "*ON YOU?" +
            "*I BET IT GETS BORING DOWN HERE" +
            "*ALL ALONE ALL THE TIME," +
            "*RIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU ARE MOST KIND." +
            "*DESPITE EVERYTHING, YOU STILL" +
            "*REACH OUT WITH OPEN HANDS." +
            "*you should seek her out.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 3, "I-" +
            "*I'LL THINK ABOUT IT." +
            "*. . ." +
            "*", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU'VE NEVER TOLD ME YOUR NAME," +
            "*BY THE WAY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T HAVE A NAME." +
            "*NOT ANYMORE." +
            "*I THINK IT IS TIME I TAKE A" +
            "*NAME ONCE MORE." +
            "*TO BE NOTHING IS TO ACHIEVE AND" +
            "*CHANGE NOTHING." +
            "*I NEED NOT LEAVE ALL TO THE" +
            "*HANDS OF MORTALS.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "MORTALS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANK YOU, BELLE." +
            "*I WILL LEARN FROM YOU AND REACH" +
            "*OUT AS WELL." +
            "*GOODBYE.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Clears Chatter and sets only one of the two flags; the other keeps its earlier value until
    /// QuestionReset runs.
    /// </summary>
    public void Reply(bool Yes) {
        Chatter.Clear();

        if (Yes) {
            QYes = true;
        } else {
            QNo = true;
        }
    }

    public void SpawnCheck() {
        // Random.Range on ints excludes the upper bound, so rolls 0–74 hide the object, a 75%
        // chance. On 75–99 it stays visible unless the quest is complete; for example, a roll of
        // 80 with a completed quest still hides it.
        if (Random.Range(0, 100) < 75) {
            gameObject.SetActive(false);
        } else {
            if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE) {
                gameObject.SetActive(false);
            }
        }
    }

}

/*
 * Drives one non-player character's dialogue and a multi-stage quest stored in the shared save
 * data, indexed by this character's ID. Chat is the entry point. It clears the shared Chatter
 * list, turns the NPC toward the player, and takes one of four paths: first meeting, a one-time
 * event, a greeting, or the plain loop. Each path ends by handing Chatter to
 * GameMaster.GM.UI.InitiateChat. FireEvent advances the quest stage and picks a scene; the two
 * begging scenes mark Question as QUEST, and Reply then reads Question and the stage to take or
 * refuse 200 coins. The scene methods append to Chatter without clearing it, so they depend on the
 * Clear done first in Chat.
 */
using System.Collections.Generic;
using UnityEngine;

public class NELSON : MonoBehaviour
{
    /// <summary>
    /// Serves both as the key into the save's Quests table and as the first argument of every
    /// speech line spoken under NameString.
    /// </summary>
    private int ID = 34;
    private string NameString = "NELSON";
    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// One buffer reused for every conversation. Chat, BONNIE_CHAT and Reply each clear it before
    /// lines are appended.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private int QID;
    /// <summary>
    /// Rolled from 0 to 99 on the first greeting or event, because Random.Range with int arguments
    /// excludes the upper bound.
    /// </summary>
    private int DICE;
    /// <summary>
    /// These flags are plain instance fields, not written to the save, so they start false again
    /// whenever this component is created.
    /// </summary>
    private bool Greeted = false;
    private bool GenericSaid = false;
    private bool Evented = false;
    private Animator Anim;
    private Animator EmoteAnim;
    /// <summary>
    /// Set to QUEST by MONEY_BEG and RE_BEG. Reply uses it to tell a quest answer from a generic
    /// yes/no answer, which only sets QYes or QNo.
    /// </summary>
    private NPC.QuestionState Question;
    private bool QYes = false;
    private bool QNo = false;


    public enum STATUS
    {
        CITY,
        CAMP,
        TAVERN,
        JAIL
    }

    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    /// <summary>
    /// Public, so Unity serializes it and each placed instance can have it set in the Inspector.
    /// </summary>
    public STATUS POS_STATE;
    /// <summary>
    /// FireEvent does nothing unless this is OPEN. Paying in Reply, or reaching the camp or tavern
    /// scene, sets it to EVENTED, and nothing in this class sets it back.
    /// </summary>
    public EVENT_STATUS E_STATE;
    /// <summary>
    /// Caches sibling components once so the chat methods don't look them up on every interaction;
    /// SpawnCheck runs after the caching.
    /// </summary>
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }
    /// <summary>
    /// Clears both generic answer flags so a later yes/no answer can be read fresh.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    /// <summary>
    /// Public entry that replaces Chatter with a fixed two-line exchange. The first CreateSpeech
    /// argument changes with the speaker name: ID for NameString and 2 for BONNIE.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "BUGGED", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "YUP BUGGED", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // A save entry still INACTIVE means first contact. Meet moves it to STAGE0 and the call
        // returns, so no event or greeting can happen on the same interaction.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            Meet();
            return;
        }
        // Evented caps events at one per component instance. Greeted is also set here so a later
        // Chat skips the greeting path.
        if (EventCheck() && !Evented)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            Evented = true;
            FireEvent();
            return;
        }
        else if (!Greeted)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            Greet();
            return;
        }
        else
        {
            NormalLoop();
            return;
        }
    }
    /// <summary>
    /// Shows whatever Chatter holds; Chat clears the list just before calling here.
    /// </summary>
    public void NormalLoop()
    {
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    private void Greet()
    {
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Overwrites whatever stage the save held with STAGE0, so a second call resets progress on
    /// this quest.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Only turns the NPC toward the player; no animator is touched here.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    /// <summary>
    /// Both switch cases lead to returning false: OPEN returns directly, and EVENTED breaks out to
    /// the final return.
    /// </summary>
    public bool EventCheck()
    {
        switch (E_STATE)
        {
            case EVENT_STATUS.OPEN:
                return false;
            case EVENT_STATUS.EVENTED:
                break;
        }
        return false;
    }
    /// <summary>
    /// Advances the save's quest entry before building the matching scene, so the stored stage
    /// already reflects the scene being shown. Trace: STAGE0 becomes STAGE1 and MONEY_BEG runs;
    /// STAGE1 stays and RE_BEG repeats the request; STAGE2 becomes STAGE3 with CAMP_TALK; STAGE3
    /// becomes STAGE4 with TAVERN_TALK. Any other stage hits default and nothing is shown.
    /// </summary>
    private void FireEvent()
    {
        if(E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                default:
                    break;
                case SaveSystem.Quest.STAGE0:
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    MONEY_BEG();
                    break;
                case SaveSystem.Quest.STAGE1:
                    RE_BEG();
                    break;
                case SaveSystem.Quest.STAGE2:
                    // Camp and tavern scenes close the event gate, so a following FireEvent
                    // returns without acting until E_STATE is OPEN again.
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                    CAMP_TALK();
                    break;
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
                    TAVERN_TALK();
                    break;
            }
        }
    }
    /// <summary>
    /// Appends to the list Chat cleared, then opens the chat with an interact question. Setting
    /// Question to QUEST routes the answer through Reply's quest switch, where the stage is by then
    /// STAGE1.
    /// </summary>
    private void MONEY_BEG()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH, HELLO THERE. . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "ARE YOU OK? YOU DON'T LOOK SO GOOD.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH DON'T WORRY ABOUT ME. I DON'T WANT TO TROUBLE ANYONE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "IT'S OK WHAT'S UP? MAYBE i CAN HELP.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL. . . ARE YOU SURE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "oUT WITH IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I CAME TO THIS TOWN HOPING TO FIND WORK. YOU SEE MY TOWNS SCHOOL IS FALLING APART AND I'M TRYING TO HELP RAISE THE FUNDS TO FIX IT UP.*SURE IT'S JUST A HUMBLE LITTLE SCHOOL FOR THE CHILDREN AND HAS NOTHING ON ANY OF THE ACADEMIES BUT IT'S OURS YOU KNOW?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BUT THE KNIGHTS CAME THROUGH AND CLOSED THE SCHOOL SAYING IT WAS TOO DANGEROUS TO LET CHILDREN INSIDE AND HAVE SET IT TO BE DEMOLISHED IF WE CAN'T GET IT REPAIRED.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "OH THAT'S AWFUL!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S NOT MUCH BUT IT'S OURS AND i'D BE SO SAD TO SEE IT GO. BUT. . . I DON'T KNOW HOW I'LL MANAGE THE REST OF THE MONEY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "HOW MUCH DO YOU STILL NEED?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL. . . WE NEEDED 1000 AND I'VE MANAGED TO EARN 800 ALREADY I JUST CAN'T SEEM TO COME UP WITH 200 MORE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "I COULD CHIP IN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "REALLY?! WOULD YOU? YOU WOULDN'T MIND?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "OF COURSE NOT.", "BELLE", 8));
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// Short repeat of the request for a player who declined or lacked coins. It reuses the QUEST
    /// question, so Reply's STAGE1 case handles the answer.
    /// </summary>
    private void RE_BEG()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANY LUCK FINDING THAT 200? I FEEL LIKE THIS LAST LITTLE BIT IS CURSED I JUT CAN'T SEEM TO COME UP WITH IT.", NameString, 7));
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// Scene for the STAGE2 to STAGE3 step. It builds on the cleared list and opens a plain chat
    /// with no question type, so Reply's quest logic is not asked for.
    /// </summary>
    private void CAMP_TALK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU SEE IT'S OUR SCHOOL. . . IT'S-", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH IT'S YOU! THIS LOVELY WOMAN ALREADY DONATED 200 OF THE GOLD WE NEEDED. SHE'S TRULY AN ANGEL.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I THOUGHT I GAVE YOU THE LAST OF THE MONEY YOU NEEDED.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AND SO DID I! I WENT HOME AND THE BUILDERS TOLD ME THEY'D NEED AN ADDITIONAL 600! I MANAGED TO COME UP WITH 400 DOING THINGS HERE AND THERE BUT i'M ONCE AGAIN STUCK MISSING 200 YOU SEE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH WELL THAT'S JUST DOWNRIGHT TERRIBLE. OF COURSE I'LL HELP. I'D HATE TO SEE ANOTHER SCHOOL CLOSED ACADEMY OR NO. EVERYONE DESERVES AND EDUCATION.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU HAVE NO IDEA WHAT THIS MEANS TO THE CHILDREN OF MY TOWN. YOU ARE SUCH A BLESSING TRULY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL HAVE TO COME SEE THE VIL-", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I BETTER HURRY AND GET THIS COIN TO THE BUILDERS SO THEY CAN FINISH THEIR WORK. THE DEMOLITION DATE IS ANYDAY NOW. THANK YOU BOTH AGAIN SO VERY MUCH!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT A KIND SOUL. RUNNING HIMSELF RAGGED GETTING MONEY FOR ALL THOSE SWEET LITTLE CHILDREN. I DO WISH HE TOLD ME THE NAME OF HIS VILLAGE", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DID HE HAPPEN TO TELL YOU?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ACTUALLY. . . NO HE DIDN'T", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DARN. HOPEFULLY I RUN INTO HIM AGAIN.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Scene for the STAGE3 to STAGE4 step. Like CAMP_TALK, it appends to the cleared list and
    /// opens a plain chat with no question.
    /// </summary>
    private void TAVERN_TALK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HA HA! THIS IS THE LIFE. WHAT A PLACE HUH? AH IT'S YOU AGAIN. BELLE RIGHT? i'VE SEEN THE POSTERS. HAD I KNOWN YOU WERE FAMOUS I'D NOT HAVE TROUBLED YOU.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ARE YOU DOING?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "CELEBRATING OF COURSE. THE SCHOOLS REPAIRS ARE PAID FOR AND ALL IS RIGHT WITH THE WORLD.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHY ARE YOU CELEBRATING ALONE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ON MY WAY BACK OUT TO FIND WORK AGAIN OF COURSE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU ARE LOOKING FOR WORK I HAVE DISHES THAT NEED CLEANING.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH TERRIBLY SORRY NOT MY KIND OF WORK YOU SEE. I AM A MAN WITH A VERY PARTICULAR SET OF TALENTS. I TRY TO LEVERAGE THOSE AS MY VALUE YOU KNOW. DID YOU THINK THIS SWORD WAS ALL FOR SHOW?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU A KNIGHT", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH SCALES NO. NOT A KNIGHT JUST A WANDERER HOPING TO RIGHT MORE THAN HE WRONGS YOU KNOW.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL I SHAN'T KEEP YOU. THANK YOU AGAIN FOR YOUR MOST GENEROUS DONATION!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OF COURSE. GOOD LUCK FINDING WORK.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Appends a fixed scene and opens a plain chat. It neither reads nor changes the quest stage
    /// or E_STATE, and it does not clear Chatter itself, so the caller must clear it first.
    /// </summary>
    private void JAIL_TALK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE, THANK YOU FOR COMING. COME, FOLLOW ME TO THE HOLDING CELLS.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S YOU! THE KNIGHTS DON'T BELIEVE ME! THEY ARE TRYING TO FRAME ME TO STOP THE REPAI-", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU WASTED ALL THE MONEY ON DRINK AND HOSPITALITY. YOU ARE GOING TO HYRAIN.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WAIT. HYRAIN!? NO PLEASE! I JUST DIDN'T KNOW ANY OTHER WAY TO MAKE MONEY. I'VE BEEN SO HUNGRY SINCE I LOST MY JOB.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I WORKED IN THE DOCKS YOU KNOW AND WITH ALL THOSE STORMS THEY'VE BEEN SHUT DOWN. ONE BY ONE WE'VE BEEN LET GO.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GIVE IT A REST.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IS THAT TRUE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHY WOU-", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HE'S LYING ABOUT BEING A DOCKWORKER. THAT IS HAPPENING TO FOLKS THAT NEED THE SEA FOR THEIR WORK. TRADERS, FISHERS, TRASPORTERS AND THE LIKE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DID HE HURT ANYONE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST TRICKED FOLK INTO GIVING HIM MONEY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DOES HE REALLY NEED TO GO TO HYRAIN FOR THAT?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "LAWS ARE LAWS. YOU BREAK THEM YOU GO TO HYRAIN. IT'S NOT COMPLICATED.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I MAY HAVE SPENT SOME ONE MYSELF BUT THE REST HELPED THOSE FISHERMAN. I'VE DONE NOTHING WRONG.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANK YOU FOR DROPPING BY AND CONFIRMING HIS IDENTITY BELLE. HE'LL BE TRANSFERRED AS SOON AS WE GET A COURIER.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOLD ON THERE KNIGHTLINESS SHE HASN'T CONFIRMED A THING.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . . I FEEL COMFORTABLE WITH MY ASSUMPTIONS THEN.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Same pattern as JAIL_TALK: it appends lines after whatever Chatter holds and starts a chat
    /// without a question or a stage change.
    /// </summary>
    private void HYRAIN()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY BELLE. BEEN A WHILE HADN'T IT?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU ARE STILL LOCKED UP HERE?!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ONCE YOU ARE IN HYRAIN YOU ARE HERE UNTIL YOU ARE 'SAFE'. APPARENTLY I AM STILL TELLING LIES.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT SEEMS SO EXTREME.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THERE ARE PEOPLE IN HERE FOR WORSE. ONE LAD ONE OF THOSE FISHERMEN STOLE FOOD AND WAS SENT HERE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU MEET THE WARDEN PUT IN A GOOD WORD FOR ME.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T EVEN KNOW YOUR NAME.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH THAT'S RIGHT! I NEVER PROPERLY INTRODUCED MYSELF. SIR NELSON. EX KNIGHT AT YOUR SERVICE. DON'T TELL THEM THAT PART THOUGH. NOT TO KIND TO DESERTERS.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Clears Chatter first so the response replaces the begging scene. Question is not reset here,
    /// so it stays QUEST after a quest answer.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if(Question == NPC.QuestionState.QUEST)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                // STAGE0 and STAGE1 run identical logic. FireEvent moves STAGE0 to STAGE1 before
                // asking, so this case is reached only if Reply runs while the save still holds
                // STAGE0.
                case SaveSystem.Quest.STAGE0:
                    if (Yes)
                    {
                        // The check accepts an exact match. With 200 coins the player pays and
                        // ends at 0, and with 250 the player ends at 50. With 199 nothing changes
                        // and the stage stays at STAGE0.
                        if(GameMaster.GM.Save.Data.COINS >= 200)
                        {
                            // Paying closes the event gate and jumps straight to STAGE2, which
                            // FireEvent later turns into the camp scene.
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.COINS -= 200;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                            Chatter.Add(UI.CreateSpeech(ID, 0, "OH THANK YOU SO MUCH. I'LL TELL EVERYONE IN TOWN WHAT YOU'VE DONE. YOU'LL BE OUR HERO. THANK YOU SO MUCH.", NameString, 7));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD LUCK!", NameString, 7));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "FAREWELL! I'LL NEVER FORGET YOU.", NameString, 7));
                            GameMaster.GM.UI.InitiateChat(Chatter);
                        }
                        else
                        {
                            Chatter.Add(UI.CreateSpeech(ID, 0, "OH HOW TRAGIC.*IT SEEMS YOU DON'T HAVE ENOUGH TO HELP ME YET. . .*PERHAPS LATER?*THOSE POOR CHILDREN. . .", NameString, 7));
                            GameMaster.GM.UI.InitiateChat(Chatter);
                        }
                    }
                    else
                    {
                        // Refusing changes no state, so the stage and coins are left as they were.
                        Chatter.Add(UI.CreateSpeech(ID, 0, "OH. . . ALRIGHT.*I NEVER IMAGINED YOU TO BE SUCH A HEARTLESS WOMAN.*THOSE POOR CHILDREN.*PERHAPS I'LL FIND SOME CHARITIBLE SOUL TO HELP THEM.", NameString, 7));
                        GameMaster.GM.UI.InitiateChat(Chatter);
                    }
                    break;
                case SaveSystem.Quest.STAGE1:
                    if (Yes)
                    {
                        // Same test as the STAGE0 case. With 199 coins STAGE1 stays in place, so a
                        // later FireEvent answers with RE_BEG.
                        if (GameMaster.GM.Save.Data.COINS >= 200)
                        {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.COINS -= 200;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                            Chatter.Add(UI.CreateSpeech(ID, 0, "OH THANK YOU SO MUCH. I'LL TELL EVERYONE IN TOWN WHAT YOU'VE DONE. YOU'LL BE OUR HERO. THANK YOU SO MUCH.", NameString, 7));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD LUCK!", NameString, 7));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "FAREWELL! I'LL NEVER FORGET YOU.", NameString, 7));
                            GameMaster.GM.UI.InitiateChat(Chatter);
                        }
                        else
                        {
                            Chatter.Add(UI.CreateSpeech(ID, 0, "OH HOW TRAGIC.*IT SEEMS YOU DON'T HAVE ENOUGH TO HELP ME YET. . .*PERHAPS LATER?*THOSE POOR CHILDREN. . .", NameString, 7));
                            GameMaster.GM.UI.InitiateChat(Chatter);
                        }
                    }
                    else
                    {
                        Chatter.Add(UI.CreateSpeech(ID, 0, "OH. . . ALRIGHT.*I NEVER IMAGINED YOU TO BE SUCH A HEARTLESS WOMAN.*THOSE POOR CHILDREN.*PERHAPS I'LL FIND SOME CHARITIBLE SOUL TO HELP THEM.", NameString, 7));
                        GameMaster.GM.UI.InitiateChat(Chatter);
                    }
                    break;
            }
        }
        else
        {
            // Any question not marked QUEST only records the answer in a flag; QuestionReset
            // clears both flags.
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
    /// <summary>
    /// Called at the end of Awake. Its body is empty, so that call has no effect.
    /// </summary>
    public void SpawnCheck()
    {
    }
}

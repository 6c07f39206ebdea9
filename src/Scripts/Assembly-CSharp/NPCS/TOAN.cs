/*
 * Builds and plays one NPC's dialogue. Chat checks this NPC's quest entry in the save data. On the
 * first talk it plays an introduction and moves the entry to STAGE0. After that it rolls a number
 * once and uses it to pick one of three repeating conversations. Each script is collected in the
 * shared Chatter list and handed to the game UI. BONNIE_CHAT plays a separate fixed scene. Reply
 * stores a yes/no answer, and Awake must run first so the cached NPC component is set before
 * ReactEmote uses it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TOAN : MonoBehaviour {

    private Interactable Int;
    private Animator Anim;
    private Animator EmoteAnim;

    /// <summary>
    /// ID serves two purposes: it indexes the save data's quest array and it is the speaker
    /// argument for this NPC's own lines.
    /// </summary>
    int ID = 62;
    string NameString = "FISHERMAN";

    NPC NPCSettings;

    private enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special }
    /// <summary>
    /// Reply reads Question, and every value it can hold falls into the same branch.
    /// </summary>
    private NPC.QuestionState Question;
    private int QID;
    /// <summary>
    /// Holds a roll from 0 to 99 taken on the first repeat talk. NormalLoop uses it to choose a
    /// conversation.
    /// </summary>
    private int DICE;

    public STATUS POS_STATE;
    public EVENT_STATUS E_STATE;

    /// <summary>
    /// Greeted stops the roll from happening again, so the same conversation repeats for as long as
    /// this component exists.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    bool Evented;
    bool QYes;
    bool QNo;

    public enum STATUS { BRIDGE }
    public enum EVENT_STATUS { OPEN, EVENTED }

    void Awake() {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    /// <summary>
    /// Shared buffer for one conversation. Chat and BONNIE_CHAT clear it before adding lines.
    /// NormalLoop adds without clearing, so it relies on Chat having cleared it first.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    public void Chat() {
        Chatter.Clear();

        // BRIDGE is the only status and default shares its case, so every value takes this path.
        switch (POS_STATE) {
            case STATUS.BRIDGE:
            default:
                // An INACTIVE entry means the two characters have not met yet. Any other stage
                // skips the introduction.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE) MEET();
                else {
                    if (!Greeted) {
                        // The integer overload of Random.Range excludes the upper bound, so DICE
                        // falls between 0 and 99.
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                    }
                    NormalLoop();
                }
                break;

        }

    }

    void MEET() {
        Chatter.Add(UI.CreateSpeech(1, 4, "CATCH ANYTHING GOOD?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOT YET.*I KNOW THERE'S SOMETHING*WORTH CATCHING AROUND HERE,*THOUGH.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL I HOPE YOU CATCH IT, THEN!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU LOOK FAMILIAR. HAVE WE*PERHAPS MET?", NameString, 2));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOT THAT I REMEMBER.*I'M BELLE, NICE TO MEET*YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*THAT WOULD BE WHY.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT WOULD BE WHY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 2));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // The quest stage is written right after the chat starts. The next call to Chat therefore
        // finds STAGE0 and goes to NormalLoop.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
    }

    public void BONNIE_CHAT() {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "I HAD A FEELING I'D MAKE A GOOD CATCH IF I WAS PATIENT.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(2, 7, "UH,*WHAT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BONNIE PHEL.*NICE TO FINALLY MEET YOU.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(2, 8, "OK?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ALLOW ME TO INTRODUCE MYSELF.*MY NAME IS SIR TOAN THE*SALAMANDER AND YOU ARE*UNDER ARREST.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(2, 0, "OH YEAH CAUSE I'M JUST GOING*TO TURN MYSELF OVER.*I HEARD YOU WERE SCARRED*NOT STUPID.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HYRAIN IS NEARLY HERE.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IF SIGRID ARRIVES AND YOU*RESISTED, YOU'LL MAKE LIFE FOR*YOU AND EVERYONE YOU KNOW*MUCH HARDER.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THE CHOICE IS YOURS.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(2, 2, ". . .", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(2, 8, "YOU KNIGHTS ARE SCUM.*DIDN'T THINK YOU'D STOOP*THAT LOW.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SIGRID IS QUITE EAGER FOR*YOUR CAPTURE IN PARTICULAR.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(2, 2, ". . .*I GOT SOMETHING I NEED TO*TAKE CARE OF.*I'LL COME BACK AND COME*QUIETLY.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AND WHY SHOULD I TRUST SUCH A*DANGEROUS WANTED CRIMINAL?", NameString, 2));
        Chatter.Add(UI.CreateSpeech(2, 0, "BECAUSE YOU MADE IT CLEAR*WHAT WILL HAPPEN IF I*DON'T.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I APPRECIATE YOUR REALISM.*I'LL BE WAITING.", NameString, 2));

        // This scene leaves the save data untouched, so it plays again each time it is called.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void NormalLoop() {
        // The roll splits into three bands: 66–99, 33–65 and 0–32. For example, DICE = 50 fails
        // the first test, passes the second, and plays the conversation about the mask.
        if (DICE >= 66) {
            Chatter.Add(UI.CreateSpeech(1, 4, "ANY BITES?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOTHING YET.*I HAVE A FEELING IF I'M*PATIENT SOMETHING WILL*COME AROUND, THOUGH.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 4, "GOOD LUCK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU AS WELL.", NameString, 2));
        } else if (DICE >= 33) {
            Chatter.Add(UI.CreateSpeech(1, 5, "I'M SORRY TO ASK, BUT*IS THAT A MASK YOU ARE*WEARING?*IT'S RATHER UNUSUAL.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*THIS?*I CAN SEE IT LOOKING*RATHER STRANGE.*IT'S TO COVER THAT*SIDE OF MY FACE.*LUCKILY, CLOTHES CAN*COVER THE REST.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 6, "IS THERE SOMETHING WRONG?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH NO, JUST OLD SCARS.*THE BURNS SCARE CHILDREN,*SO I TRY TO KEEP THEM*COVERED.", NameString, 2));
        } else {
            Chatter.Add(UI.CreateSpeech(1, 7, "YOU'RE A LOREN, RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "UNFORTUNATELY.*I'VE HAD TO LIVE WELL*PAST MY OWN TIME.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 5, "HOW OLD ARE YOU, IF YOU*DON'T MIND ME ASKING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HA.*NO, IT'S FINE, I CAN*UNDERSTAND THE CURIOSITY.*LET'S LEAVE IT AT 'TOO OLD.'*OLD ENOUGH TO SEE MANY*FRIENDS' CHILDREN GROW OLD*AND DIE, AND THEIR OWN*CHILDREN AFTER THEM.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 3, "THAT'S SO SAD. . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DEATH IS A PART OF LIFE.*PERHAPS ONE DAY DEATH*WILL FIND ME TOO.*WHO KNOWS.*BUT IT CERTAINLY SEEMS MY*SCARS HAVE SCARED HIM OFF*AS WELL.", NameString, 2));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Reply clears the buffer without starting a chat. Neither flag is reset here, so after a yes
    /// and then a no, QYes and QNo are both true.
    /// </summary>
    public void Reply(bool Yes) {
        Chatter.Clear();
        switch (Question) {
            case NPC.QuestionState.MARRIAGE:
            default:
                if (Yes) QYes = true;
                else QNo = true;
                break;
        }
    }

    /// <summary>
    /// Always returns false, so callers never see a pending event from this NPC.
    /// </summary>
    public bool EventCheck() {
        return false;
    }

    /// <summary>
    /// Passes the work to the cached NPC component, which is null if Awake has not run yet.
    /// </summary>
    public void ReactEmote() {
        NPCSettings.FacePlayer();
    }

}

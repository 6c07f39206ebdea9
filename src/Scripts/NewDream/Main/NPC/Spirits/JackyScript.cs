/*
 * Runs one spirit character's conversations. Awake caches its components and may hide the object
 * at once, and Chat, called on each interaction, picks a script from the demo flag, the POS_STATE
 * set per instance and save-data quest values. Each script appends lines to the shared Chatter
 * list, which Chat clears first, then passes it to GameMaster.GM.UI.InitiateChat. Several scripts
 * advance save data before the lines play, so the next talk takes a different branch. One DICE
 * roll, made on the first repeat visit, picks among three casual talks, and a one-time event can
 * take their place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Expects Interactable, Animator and NPC components on the same object. Awake fetches them with
/// GetComponent, which returns null when one is absent, and NPCSettings is dereferenced on most
/// Chat paths.
/// </summary>
public class JACKY : MonoBehaviour
{

    /// <summary>
    /// Used both as the speaker id passed to UI.CreateSpeech and as this character's index into
    /// Save.Data.Quests, so changing it also moves the save slot this character reads and writes.
    /// </summary>
    private int ID = 64;
    /// <summary>
    /// Display name passed with every line this character speaks.
    /// </summary>
    private string NameString = "JACKY";

    private Interactable Int;
    private NPC NPCSettings;
    private int QID;
    /// <summary>
    /// Random value from 0 to 99, rolled once when Greeted is first set. The thresholds 66 and 33
    /// in CITY_CHAT and CACTUS_CHAT split it into three bands.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Lives only on this component and is not saved, so a newly loaded instance rolls DICE again
    /// on its first repeat visit.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    private Animator Anim;
    private Animator EmoteAnim;

    /// <summary>
    /// Shared buffer for the current conversation. Chat, BONNIE_CHAT and Reply clear it, while the
    /// other script methods only append, so those methods depend on an earlier clear or lines pile
    /// up.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// Typed as NPC.QuestionState, not as the nested QuestionState enum below. The shown code never
    /// assigns it, so Reply's switch sees its default value.
    /// </summary>
    NPC.QuestionState Question;
    /// <summary>
    /// Set by Reply. Neither flag is reset when the other is set.
    /// </summary>
    private bool QYes;
    private bool QNo;

    /// <summary>
    /// Chosen per placed instance. It selects both the spawn rule in SpawnCheck and the dialogue
    /// branch in Chat.
    /// </summary>
    public STATUS POS_STATE;
    /// <summary>
    /// Read only by FireEvent. Once EVENTED, this instance will not fire the dating-advice event
    /// again.
    /// </summary>
    public EVENT_STATUS E_STATE;

    /// <summary>
    /// OPEN lets FireEvent run its event, and EVENTED makes it do nothing.
    /// </summary>
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }

    /// <summary>
    /// A separate type from NPC.QuestionState, which is what the Question field uses.
    /// </summary>
    private enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special
    }

    /// <summary>
    /// Each value is a placement. SWAMP4, CACTUS, GREVENFEL and the three hollows have their own
    /// cases in Chat, while CRYPT_GATE falls to the default case.
    /// </summary>
    public enum STATUS
    {
        CACTUS,
        GREVENFEL,
        CRYPT_GATE,
        CIRCUS_HOLLOW,
        RUINS_HOLLOW,
        SWAMP_HOLLOW,
        SWAMP4
    }

    // Use this for initialization
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // Reads GameMaster.GM save data and the player object, so GameMaster.GM must already exist
        // when this Awake runs. It may deactivate the object before any interaction can happen.
        SpawnCheck();
    }
    
    public void Chat()
    {
        // Cleared once per interaction so that the branch methods below, which only append, start
        // from an empty list.
        Chatter.Clear();
        // The demo platform overrides every placement and quest state with a fixed exchange. It
        // returns before any save data is read or written.
        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.PAX_DEMO)
        {
            NPCSettings.FacePlayer();
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?" + "*" + "DID YOU THINK YOU COULD JUST" + "*" + "SEE SECRET AREAS IN THE" + "*" + "DEMO?",NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "NO?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THEN WHY ARE YOU HERE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, ". . ." + "*" + "WAS WORTH A SHOT.", "BELLE", 8));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }
        switch (POS_STATE)
        {
            case STATUS.SWAMP4:
                // Slot 29 of the non-NPC quest table. SpawnCheck keeps this instance active only
                // when it reads STAGE0 at load.
                switch (GameMaster.GM.Save.Data.NON_NPC_QUESTS[29])
                {
                    case SaveSystem.Quest.STAGE0:
                        // Marked complete before the lines play. A second talk in the same scene
                        // then takes the QUESTCOMPLETE branch, and on the next load SpawnCheck
                        // hides this instance.
                        GameMaster.GM.Save.Data.NON_NPC_QUESTS[29] = SaveSystem.Quest.QUESTCOMPLETE;
                        NPCSettings.FacePlayer();
                        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT ARE YOU DOING HERE?", "BELLE", 8));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "I FOUND THE MOST PECULIAR" + "*" + "THING.", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "THERE WAS A CHILD HERE" + "*" + "STRUCK BY ONE OF THESE" + "*" + "ARROWS.", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(1, 6, "OH MY GOSH," + "*" + "WERE THEY OK?", "BELLE", 8));
                        Chatter.Add(UI.CreateSpeech(ID, 1, "FINE ENOUGH, IT SEEMED." + "*" + "ONCE I REMOVED THE ARROW, SHE" + "*" + "YELLED ABOUT GRAVEN AND" + "*" + "STORMED OFF.", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "MORE IMPORTANTLY. . ." + "*" + "THESE ARROWS ARE ENCHANTED" + "*" + "WITH UNUSUAL MAGIC." + "*" + "PETRIFICATION." + "*" + "STUDYING THESE IS A RARE" + "*" + "OPPORTUNITY.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    // Normally reached only after the STAGE0 branch has run in the same scene,
                    // because at load SpawnCheck hides this instance for any value other than
                    // STAGE0.
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        Chatter.Add(UI.CreateSpeech(1, 7, "I CAN'T IMAGINE TURNING" + "*" + "SOMEONE ELSE INTO STONE." + "*" + "THAT SOUNDS AWFUL.", "BELLE", 8));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S QUITE A POWERFUL MAGIC." + "*" + "IT DOESN'T MATTER HOW" + "*" + "STRONG YOU ARE IF YOU ARE" + "*" + "TURNED TO STONE.", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(ID, 1, "I'D NEVER STOOP SO LOW AS" + "*" + "TO INFLICT IT ON ANOTHER.", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(ID, 1, "I ONLY WISH TO RELEASE" + "*" + "THOSE SUBJECTED TO THIS" + "*" + "AWFUL MAGIC.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    // Taken for any stage of slot 29 other than STAGE0 and QUESTCOMPLETE.
                    default:
                        Chatter.Add(UI.CreateSpeech(ID, 1, "DEMONS NEVER DIE." + "*" + "RADIS' RETURN IS FORETOLD.", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT?", "BELLE", 8));
                        Chatter.Add(UI.CreateSpeech(ID, 2, "HM?" + "*" + "DID I SAY SOMETHING ODD?" + "*" + "SORRY ABOUT THAT.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                }

            break;
            // The three hollow cases play the same four lines with only the location word changed.
            // They read and write no save data.
            case STATUS.CIRCUS_HOLLOW:
                NPCSettings.FacePlayer();
                Chatter.Add(UI.CreateSpeech(ID, 1, "HERE TO INVESTIGATE THE" + "*" + "HOLLOW UNDER THE CARNIVAL" + "*" + "AS WELL?", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 7, "NO?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 2, "OH." + "*" + "OK." + "*" + "WELL,", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU ARE DARING ENOUGH TO" + "*" + "GO DOWN THERE, BE CAREFUL." + "*" + "THE HOLLOW IS QUITE" + "*" + "dangerous.", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            break;
            case STATUS.RUINS_HOLLOW:
                Chatter.Add(UI.CreateSpeech(ID, 1, "HERE TO INVESTIGATE THE" + "*" + "HOLLOW UNDER THE RUIN" + "*" + "AS WELL?", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 7, "NO?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 2, "OH." + "*" + "OK." + "*" + "WELL,", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU ARE DARING ENOUGH TO" + "*" + "GO DOWN THERE, BE CAREFUL." + "*" + "THE HOLLOW IS QUITE" + "*" + "dangerous.", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                NPCSettings.FacePlayer();
            break;
            case STATUS.SWAMP_HOLLOW:
                Chatter.Add(UI.CreateSpeech(ID, 1, "HERE TO INVESTIGATE THE" + "*" + "HOLLOW UNDER THE SWAMP" + "*" + "AS WELL?", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 7, "NO?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 2, "OH." + "*" + "OK." + "*" + "WELL,", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU ARE DARING ENOUGH TO" + "*" + "GO DOWN THERE, BE CAREFUL." + "*" + "THE HOLLOW IS QUITE" + "*" + "dangerous.", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                NPCSettings.FacePlayer();
            break;
            case STATUS.CACTUS:
                NPCSettings.FacePlayer();
                // This character's own quest entry chooses between a first meeting, the arrival
                // after meeting elsewhere, and repeat chat.
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {
                    // At this placement MEET leaves the quest at STAGE1, so the next talk goes to
                    // the default case.
                    case SaveSystem.Quest.INACTIVE:
                        MEET();
                        break;
                    // STAGE0 here means the meeting happened at another placement. CACTUS_NEW
                    // plays the arrival lines and advances the quest to STAGE1.
                    case SaveSystem.Quest.STAGE0:
                        CACTUS_NEW();
                        break;
                    default:
                        // Rolls only on the first repeat visit and keeps the value. The same
                        // casual talk therefore repeats until this component is recreated; for
                        // example, DICE 70 makes CACTUS_CHAT always tell the radis story.
                        if (!Greeted)
                        {
                            DICE = UnityEngine.Random.Range(0, 100);
                            Greeted = true;
                        }

                        // While the event condition holds, the one-time event takes the place of
                        // casual chat.
                        if (EventCheck())
                            FireEvent();
                        else CACTUS_CHAT();
                        break;
                }
            break;
            case STATUS.GREVENFEL:
                NPCSettings.FacePlayer();
                // Any stage other than INACTIVE, including the STAGE0 that MEET leaves at this
                // placement, falls through to city chat.
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.INACTIVE:
                        MEET();
                        break;
                    default:
                        if (!Greeted)
                        {
                            DICE = UnityEngine.Random.Range(0, 100);
                            Greeted = true;
                        }

                        if (EventCheck())
                            FireEvent();
                        else
                            CITY_CHAT();
                        break;
                }
            break;
            // Placements without their own case, such as CRYPT_GATE, only face the player and roll
            // DICE here.
            default:
                NPCSettings.FacePlayer();
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {
                    default:
                        if (!Greeted)
                        {
                            DICE = UnityEngine.Random.Range(0, 100);
                            Greeted = true;
                        }
                        break;
                }
            break;
        }
    }

    /// <summary>
    /// Writes STAGE0 first. At the cactus placement it then overwrites that with STAGE1, because
    /// the player has already reached the home. Elsewhere STAGE0 remains, so a later cactus visit
    /// plays CACTUS_NEW. It appends to Chatter without clearing it, so a caller outside Chat must
    /// clear the list first.
    /// </summary>
    public void MEET()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        if (POS_STATE == STATUS.CACTUS)
        {
            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU THERE, I QUITE LIKE" + "*" + "YOUR FRIEND.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU MEAN CHIME?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT IS HE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "I DUNNO." + "*" + "A BELL, I GUESS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AH," + "*" + "SO YOU DON'T KNOW EITHER?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "NOT REALLY." + "*" + "I FOUND HIM WHEN I" + "*" + "WAS LITTLE AND GREW UP" + "*" + "WITH HIM.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HOW INTERESTING." + "*" + "CALL ME JACKY.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "BELLE." + "*" + "NICE TO MEET YOU!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "YOU MUST HAVE KEEN EYES" + "*" + "TO HAVE FOUND MY HOME -" + "*" + "EYES THAT COULD SURELY" + "*" + "SEE THE MYSTERIES OUR" + "*" + "PAST HAVE LEFT BEHIND FOR" + "*" + "US.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT IS THIS PLACE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "IT'S MY HOME!", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I'VE BEEN GATHERING" + "*" + "THINGS FROM ALL OVER" + "*" + "THE ISLAND, ABOVE AND BELOW," + "*" + "TO CREATE THIS COLLECTION." + "*" + "MOST INTERESTING OF ALL ARE" + "*" + "THESE RUNES.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SOMEONE QUITE POWERFUL" + "*" + "IMBUED THEM WITH SELF" + "*" + "SUSTAINING MAGICAL ENERGY.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I THINK THERE ARE SPELLS" + "*" + "ONE CAN ACTIVATE BY STRIKING" + "*" + "THEM IN THE RIGHT" + "*" + "SEQUENCE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 7, "SOUNDS RISKY." + "*" + "DO YOU EVEN KNOW WHAT" + "*" + "THESE SPELLS COULD BE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS WHY I HAVEN'T YET" + "*" + "TRIED ANY COMBINATIONS." + "*" + "FOR ALL I KNOW ONE SPELL" + "*" + "COULD WIPE CLEAN THE" + "*" + "ISLAND." + "*" + "ANOTHER PERHAPS," + "*" + "PETRIFY ME.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HARDLY WORTH THE RISK," + "*" + "BUT CERTAINLY" + "*" + "INTERESTING FRAGMENTS OF THE" + "*" + "PAST.", NameString, 5));
        }
        else
        {
            // Met away from the home: instead of explaining the runes, this branch invites Belle
            // to oath's rest.
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU THERE, I QUITE LIKE" + "*" + "YOUR FRIEND.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU MEAN CHIME?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT IS HE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "I DUNNO." + "*" + "A BELL, I GUESS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AH," + "*" + "SO YOU DO NOT KNOW EITHER?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "NOT REALLY." + "*" + "I FOUND HIM WHEN I" + "*" + "WAS LITTLE AND GREW UP" + "*" + "WITH HIM.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HOW INTERESTING." + "*" + "YOU SHOULD COME VISIT ME" + "*" + "AT oath's rest SOMETIME." + "*" + "WE CAN TALK ABOUT HISTORY." + "*" + "IF YOU CAN FIND ME, THAT IS." + "*" + "CALL ME JACKY.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "BELLE." + "*" + "NICE TO MEET YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "LIKEWISE.", NameString, 5));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Reached only from Chat's CACTUS case with the quest at STAGE0. It sets STAGE1 before the
    /// lines so the next visit gets repeat chat. Its rune lines match the tail of MEET's cactus
    /// branch, so the two match only if edited together.
    /// </summary>
    private void CACTUS_NEW()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
        Chatter.Add(UI.CreateSpeech(ID, 0, "NICE WORK," + "*" + "YOU MUST HAVE KEEN EYES TO" + "*" + "FIND MY HOME." + "*" + "EYES THAT COULD SURELY" + "*" + "SEE THE MYSTERIES OUR" + "*" + "PAST HAVE LEFT BEHIND FOR" + "*" + "US.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "HELLO AGAIN JACKY." + "*" + "WHAT IS THIS PLACE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "IT'S MY HOME!", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I'VE BEEN GATHERING" + "*" + "THINGS FROM ALL OVER" + "*" + "THE ISLAND, ABOVE AND BELOW," + "*" + "TO CREATE THIS COLLECTION." + "*" + "MOST INTERESTING OF ALL ARE" + "*" + "THESE RUNES.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SOMEONE QUITE POWERFUL" + "*" + "IMBUED THEM WITH SELF" + "*" + "SUSTAINING MAGICAL ENERGY.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I THINK THERE ARE SPELLS" + "*" + "ONE CAN ACTIVATE BY STRIKING" + "*" + "THEM IN THE RIGHT" + "*" + "SEQUENCE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "SOUNDS RISKY." + "*" + "DO YOU EVEN KNOW WHAT" + "*" + "THESE SPELLS COULD BE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS WHY I HAVEN'T YET" + "*" + "TRIED ANY COMBINATIONS." + "*" + "FOR ALL I KNOW ONE SPELL" + "*" + "COULD WIPE CLEAN THE" + "*" + "ISLAND." + "*" + "ANOTHER PERHAPS," + "*" + "PETRIFY ME.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 1, "HARDLY WORTH THE RISK," + "*" + "BUT CERTAINLY" + "*" + "INTERESTING FRAGMENTS OF THE" + "*" + "PAST.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// DICE bands: 66 to 99 is 34 values, and 33 to 65 and 0 to 32 are 33 values each, so the three
    /// talks are close to equally likely. For example, DICE 33 gives the pilgrimage talk and 32
    /// gives the lover talk. It appends only, relying on Chat's clear.
    /// </summary>
    public void CITY_CHAT()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "HELLO AGAIN, BELLE." + "*" + "KEEPING YOUR EYES OPEN FOR" + "*" + "PIECES OF HISTORY?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "NOT REALLY, NO.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "HOW SAD." + "*" + "THIS ISLAND WAS THE SITE OF" + "*" + "THE START OF COLORGRAVE'S WAR.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT WAS HERE IT ALL BEGAN AND" + "*" + "ENDED. YOU LIVE IN A PLACE SO" + "*" + "RICH IN HISTORY AND YET YOU DO" + "*" + "NOT CARE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "NOT REALLY." + "*" + "IT'S JUST NOT SOMETHING I'M" + "*" + "INTERESTED IN, I GUESS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IS THERE SOMETHING YOU ARE" + "*" + "INTERESTED IN?" + "*" + "THEY SAY A DISTRACTED MIND" + "*" + "CAN'T FIND PLEASURE BEYOND" + "*" + "ITS FIXATION." + "*" + "WHAT HAUNTS YOUR THOUGHTS" + "*" + "BELLE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THEY SAY A DISTRACTED MIND" + "*" + "CAN'T FIND PLEASURE BEYOND" + "*" + "ITS FIXATION.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT HAUNTS YOUR THOUGHTS," + "*" + "BELLE?", NameString, 5));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU DON'T LOOK LIKE YOU ARE" + "*" + "FROM HERE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "INDEED." + "*" + "I CAME HERE ON PILGRIMAGE" + "*" + "TO oath's rest JUST" + "*" + "BEFORE THE SEAS BEGAN TO ROIL." + "*" + "NOW I'VE HAD TO MAKE THIS ISLAND" + "*" + "MY HOME.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 3, "I'M SO SORRY, THAT'S" + "*" + "TERRIBLE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "NOT QUITE SO." + "*" + "BETWEEN THE RUINS, LIBRARIES" + "*" + "AND THE HOLLOW I'VE FOUND" + "*" + "PLENTY TO STUDY AND DO." + "*" + "I AM A STUDENT OF HISTORY," + "*" + "AFTER ALL AND THIS ISLAND" + "*" + "IS QUITE THE TEACHER.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "LEARN ANYTHING COOL?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "DID YOU KNOW THIS ISLAND WAS" + "*" + "ALSO WHERE radis the demon" + "*" + "CALLED HOME?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THEY SAY SHE KILLED THE" + "*" + "magic eaters, SEEKING TO LEAVE" + "*" + "THEM EXTINCT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "magic eaters?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "MHM." + "*" + "BUT SOMETHING TELLS ME A FEW" + "*" + "MANAGED TO SURVIVE HER.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HOPEFULLY I CAN STUDY ONE" + "*" + "SOME DAY.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "KNOW ANY NICE BOYS, BELLE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I THINK IT'S ABOUT TIME I TAKE" + "*" + "A LOVER." + "*" + "oath's rest IS SUCH A BEAUTIFUL" + "*" + "BUT LONELY PLACE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "I DON'T REALLY KNOW ANYONE" + "*" + "SINGLE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(1, 0, "LYLE TECHNICALLY IS, BUT HE'S" + "*" + "ALSO SEEING MULTIPLE PEOPLE," + "*" + "SO. . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "SOUNDS LIKE QUITE THE" + "*" + "CHALLENGE." + "*" + "I DO LOVE THOSE.", NameString, 5));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears Chatter itself, so it can be started from outside Chat. It reads and writes no save
    /// data and does not turn the NPC toward the player.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "COULD THAT REALLY BE-", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "WOAH," + "*" + "PERSONAL SPACE." + "*" + "AND NO TOUCHING THE SCYTHE.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 2, "YOU MUST BE THE FUGITIVE!" + "*" + "YOU STOLE SUCH A VALUABLE" + "*" + "RELIC. . ." + "*" + "WHY?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "THIS THING WAS MADE TO BE" + "*" + "WIELDED." + "*" + "NOT TO GATHER DUST IN SOME" + "*" + "STUPID VAULT.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "GOOD POINT!" + "*" + "THOUGH, I SAW HYRAIN COMING" + "*" + "IN ACROSS THE PEAKS." + "*" + "BE CAREFUL. ", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "THANKS FOR THE WARNING.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Uses the same DICE bands as CITY_CHAT. For example, DICE 65 gives the Lorebright story and
    /// 66 the radis story. It appends only, so it relies on Chat having cleared the list.
    /// </summary>
    public void CACTUS_CHAT()
    {
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "HERE TO HEAR MORE" + "*" + "HISTORY?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "SURE, I GUESS." + "*" + "WHAT'S THE STORY FOR" + "*" + "TODAY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU HEARD OF" + "*" + "radis the demon?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 7, "NOT REALLY." + "*" + "WHO WAS SHE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ONE OF THE FIRST TITLED." + "*" + "AMONG THE FEW WHO COULD" + "*" + "STAND TOE TO TOE WITH" + "*" + "SIGRID." + "*" + "AFTER THE WAR WITH" + "*" + "COLORGRAVE ENDED," + "*" + "RADIS AND HER ALLIES" + "*" + "DETERMINED TO CREATE A" + "*" + "NEW WORLD." + "*" + "ONE WHERE POWER DETERMINED" + "*" + "POSITION." + "*" + "WHERE ALL WERE TRAINED AND" + "*" + "READIED FOR WAR." + "*" + "SHE BEGAN SLAUGHTERING WHAT" + "*" + "WERE CALLED magic eaters," + "*" + "HUNTING THEM TO EXTINCTION" + "*" + "BEFORE SIGRID MANAGED TO" + "*" + "STOP HER.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 3, "SHE SOUNDS AWFUL.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SOMETIMES I WONDER. . .", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WERE SHE REALLY SO" + "*" + "HATEFUL, SURELY SHE WOULD" + "*" + "HAVE HELD MALICE, OR, AT THE" + "*" + "VERY LEAST, A SEED." + "*" + "THE THOUGHT THAT SHE COULD" + "*" + "HAVE DONE THIS ALL WITH" + "*" + "RIGHTEOUS INTENTION IS" + "*" + "CERTAINLY POSSIBLE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 2, "THAT'S HORRIBLE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "AND THUS HER TITLE" + "*" + "'the demon'.", NameString, 5));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "CARE FOR A STORY?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 7, "DEPENDS." + "*" + "IS THIS ONE DEPRESSING" + "*" + "AS WELL?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU EVER SEEN THE TOWER" + "*" + "OF LOREBRIGHT OFF IN THE" + "*" + "SWAMPS?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 2, "IT REMAINS ONE OF THE" + "*" + "LAST FEW STRUCTURES FROM" + "*" + "THAT ERA STILL STANDING." + "*" + "EVEN HER GRAND LIBRARY" + "*" + "COLLAPSED TO RUINS," + "*" + "THOUGH THE BASEMENT LEVELS" + "*" + "REMAIN MOSTLY INTACT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ABOUT IT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I BROKE IN AND MANAGED TO" + "*" + "READ SOME WRITINGS SUPPOSEDLY" + "*" + "FROM LOREBRIGHT HERSELF.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "AS YOU KNOW, WE ARE ALL TOLD" + "*" + "TO FEAR AND BEWARE OF" + "*" + "MALICE," + "*" + "YES?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THIS IS BECAUSE THE MOTHER OF" + "*" + "THE SCALES, ARMADEL, TOLD" + "*" + "THEM SO.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "SHE GAVE THEM GIFTS AND ADVICE" + "*" + "TO SAFEGUARD AGAINST IT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "ISN'T IT STRANGE A GOD WOULD" + "*" + "APPEAR WITH WHAT WOULD SEEM TO" + "*" + "BE HISTORY UNTOLD?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "SHE'S A GOD." + "*" + "WOULDN'T SHE JUST KNOW ABOUT" + "*" + "MALICE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "POSSIBLY." + "*" + "OR SHE'S A GOD WHO WATCHED HER" + "*" + "WORLD FALL TO MALICE AND CAME" + "*" + "HERE TO TRY AGAIN.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "EITHER WAY SEEMS RATHER" + "*" + "CURIOUS, DON'T YOU THINK?", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO BELLE," + "*" + "CARE FOR ANOTHER STORY?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 7, "NOT IF IT HAS TO DO WITH DEATH" + "*" + "AND OR GODS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, THAT WILL CERTAINLY" + "*" + "NARROW IT DOWN." + "*" + "YOU KNOW THE RING OF STONE" + "*" + "IN THE SKY?" + "*" + "DO YOU KNOW WHY IT IS THERE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "UH. . ." + "*" + "BECAUSE ARMADEL DID IT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "NOT QUITE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU SEE, LONG AGO, LEDAMRA HAD" + "*" + "THREE MOONS." + "*" + "TWO OF THOSE WERE DESTROYED TO" + "*" + "FORM THE RING.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY WERE THEY DESTROYED?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "YOU SAID I CAN'T TALK ABOUT" + "*" + "DEATH.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 7, ". . .", "BELLE", 8));
        }
        
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Records a yes or no answer in QYes or QNo. It clears Chatter but starts no new conversation,
    /// and since the switch has only a default case, every answer takes that path.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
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

    /// <summary>
    /// Checks the event condition again itself rather than relying on EventCheck. Before the lines
    /// play, it marks both E_STATE and the saved collectable.
    /// </summary>
    private void FireEvent()
    {
        switch (E_STATE)
        {
            case EVENT_STATUS.OPEN:
                // Requires quest entry 17 at STAGE1 and dating advice slot 26 still uncollected,
                // the same test as EventCheck.
                if(GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1&&GameMaster.GM.Save.Data.DATING_ADVICE[26] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Saved as collected before the chat starts, so EventCheck returns false on
                    // every later talk, including after a reload.
                    GameMaster.GM.Save.Data.DATING_ADVICE[26] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                }
                break;
            default:
                break;
        }
        
    }

    /// <summary>
    /// Reads only save data, not E_STATE, so it stays true until slot 26 is marked collected.
    /// </summary>
    public bool EventCheck()
    {
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[26] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            return true;
        return false;
    }

    /// <summary>
    /// Appends to the list that Chat cleared. It is reached only through FireEvent.
    /// </summary>
    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO AGAIN, BELLE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "ANY CHANCE YOU'D HAVE" + "*" + "ADVICE FOR A GUY ON DATING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM. . .", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TIME." + "*" + "IF YOU ARE GOING TO" + "*" + "BOTHER, YOU HAVE TO COMMIT" + "*" + "TO PUTTING IN THE TIME.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 1, "A RELATIONSHIP IS LIKE A SEED." + "*" + "YOU CAN'T JUST TOSS A SEED" + "*" + "INTO DIRT AND EXPECT IT TO" + "*" + "GROW.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT NEEDS CARE," + "*" + "WATER, AND ATTENTION.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MAKE SURE TO SET ASIDE" + "*" + "TIME OR YOU ARE JUST" + "*" + "WASTING SOMEONE ELSE'S.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Only turns the NPC toward the player; no dialogue is started.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Called from Awake, after Unity has loaded the serialized POS_STATE. The SWAMP4 instance
    /// stays only while slot 29 is STAGE0, and every other placement is hidden once
    /// GameMaster.GM.PC.Ball reports DEAD.
    /// </summary>
    private void SpawnCheck()
    {
        if (POS_STATE == STATUS.SWAMP4)
        {
            if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[29] != SaveSystem.Quest.STAGE0)
                this.gameObject.SetActive(false);
        }
        else
        {
            // GameMaster.GM.PC and its Ball must already be set when this Awake runs, or this read
            // throws.
            if(GameMaster.GM.PC.Ball.STATUS == JesterBall.STATE.DEAD)
                this.gameObject.SetActive(false);
        }
    }
}

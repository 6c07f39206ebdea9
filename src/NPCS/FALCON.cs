/*
 * Drives one NPC's dialogue. Chat picks a script from the POS_STATE location and the save data,
 * fills the shared Chatter list with speech lines, and hands the list to
 * GameMaster.GM.UI.InitiateChat. The first talk, while quest slot ID is still INACTIVE, plays
 * MEET, which moves the slot to STAGE0 so that later talks fall through to a location chat. Each
 * location chat chooses one of three conversations from DICE, which is rolled once and then kept
 * because Greeted is set. Chatter is reused between calls, so each script must start from an empty
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Awake looks up Interactable, Animator and NPC on the same GameObject, and Chat and ReactEmote
/// call into the NPC component.
/// </summary>
public class FALCON : MonoBehaviour
{
    //Local Cache
    private Interactable Int;
    private NPC NPCSettings;

    //Local Stuff
    private int ID = 54;
    private string NameString = "FALCON";
    private int QID;
    /// <summary>
    /// Holds 0 to 99, because the int overload of Random.Range(0, 100) excludes the upper bound;
    /// the chat methods split it into bands of 34, 33 and 33 values.
    /// </summary>
    private int DICE; //Dice roll for randomized check
    /// <summary>
    /// Speech lines for the next conversation; the same list is reused, so it is cleared before
    /// each new script is built.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// Set on the first roll and never reset in this class, so DICE, and with it the chosen
    /// conversation, stays the same for as long as this component exists.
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
    /// <summary>
    /// Where the NPC stands; Chat maps SCHOOL, CAMP and GREVENFEL to SCHOOL_CHAT, CAMP_CHAT and
    /// CITY_CHAT.
    /// </summary>
    public enum STATUS { SCHOOL, GREVENFEL, CAMP}

    //Other Stuff
    public STATUS POS_STATE;
    public EVENT_STATUS E_STATE;

    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        // GetComponent returns null when no NPC component is attached, and Chat would then throw
        // on NPCSettings.FacePlayer, so the component must sit on the same GameObject.
        NPCSettings = GetComponent<NPC>();
    }

    //Dialogue Control
    public void Chat()
    {
        // Empties the list left from the previous talk, since MEET and the location chats only
        // append.
        Chatter.Clear();
        NPCSettings.FacePlayer();

        // All three cases apply the same meet-or-roll rule and differ only in which chat method
        // they call; a POS_STATE value outside the enum matches no case, leaving the list empty
        // and starting no chat.
        switch(POS_STATE)
        {
            case STATUS.SCHOOL:
                // INACTIVE means this NPC has not been met in the save yet.
                if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    MEET();
                }
                else
                {
                    if(!Greeted)
                    {
                        // Rolled only on the first talk after meeting; a roll of 70, for example,
                        // selects the first conversation of the current location on every later
                        // talk.
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                    }
                    SCHOOL_CHAT();
                }
                break;
            case STATUS.CAMP:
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
                    CAMP_CHAT();
                }
                break;
            case STATUS.GREVENFEL:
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
                    CITY_CHAT();
                }
                break;
        }
    }

    /// <summary>
    /// Writes STAGE0 to the save before queuing any lines, so the next Chat call skips MEET.
    /// Appends without clearing and relies on Chat having emptied Chatter.
    /// </summary>
    public void MEET()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(1, 4, "AND WHAT'S YOUR NAME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FALCON.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "I'M BELLE, NICE TO MEET*YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*WE DON'T HAVE YOUR KIND *WHERE I'M FROM.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "MY KIND?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "UNGIFTED.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears Chatter itself because it is entered directly rather than through Chat; it ignores
    /// quest state, location and DICE, so the same five lines play every time.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU FROM THE WILDS?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "NO.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU AREN'T LIKE THE*OTHER LAME HEARTHEN*HERE.*EVERYONE'S SO WEAK AND*PASSIVE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "I LIKE YOU KID.*NEVER FORGET YOU GOT*TEETH.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HA.*I WON'T LADY.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Picks one of three scenes from DICE: 66 to 99 gives the first, 33 to 65 the second, 0 to 32
    /// the third. A roll of 40 fails DICE &gt;= 66 and passes DICE &gt;= 33. Expects Chatter to be
    /// empty on entry, as Chat leaves it.
    /// </summary>
    public void CITY_CHAT()
    {
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "HEY, FALCON.*YOU HELPING HAWK AND WILLOW WITH*SOME SHOPPING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAWK WANTS ME TO GET USED TO*'CIVILIZATION'.*TOO MANY PEOPLE,*TOO MUCH NOISE.*HOW CAN ANYONE LIKE THIS?*NO TREES EITHER.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "IT IS A BIT LOUD.*BUT THAT'S THE PRICE YOU PAY*FOR ALL THE CONVENIENCE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WASN'T INTERESTED IN ALL*THE CONVENIENCE.*I CAN FEED MYSELF JUST FINE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(23, 0, "FALCON, QUIT BEING RUDE.", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WASN'T BEING RUDE!*I'M JUST SAYING IT LIKE*IT IS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "CAN'T IMAGINE HOW YOU CAN STAND*ALL THIS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(23, 0, "IF YOU DON'T CUT IT OUT,*I'LL ASK WILLOW TO GIVE YOU*ANOTHER HUG.", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 1, "EW!*GROSS!", NameString, 5));
        }
        else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT'S THE MATTER, FALCON?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SAW ONE OF THE CLASSES THAT*PICKS ON YANA.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "PLEASE DON'T GET INTO FIGHTS IN*THE MIDDLE OF TOWN.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH RIGHT.*LIKE I'M THAT STUPID.*HAWK WOULDN'T LET ME, ANYWAYS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(23, 0, "FALCON,*YOU'VE BEEN GETTING IN MORE*FIGHTS HERE THAN YOU DID BACK*HOME.", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AT LEAST I'M NOT LOSING ANY.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(21, 0, "I'M NOT SURE THAT'S WHAT*MATTERS.", "WILLOW", 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OF COURSE IT MATTERS.*IF YOU HAVE IDEALS, YOU GOTTA*BE WILLING TO BACK THEM UP NO*MATTER THE COST.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(23, 2, "WHERE DO YOU PICK ALL*THIS UP?", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 3, "SCHOOL.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO, BELLE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU SEEM STRANGELY NORMAL*TODAY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HUH?*NAH.*IT'S NOTHING.*JUST THINKING.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(21, 0, "HE PLAYED SOME CARD FIGHT*AGAINST DANA.*DIDN'T WIN A SINGLE*ROUND.", "WILLOW", 7));
            Chatter.Add(UI.CreateSpeech(ID, 1, "SHUT UP!*IT WAS CLOSE.*I JUST NEED TO WORK ON MY*STRATEGY.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(21, 0, "YOU SHOULD HAVE JUST USED YOUR*GIFT!*IF YOU TRAIN IT WELL ENOUGH*I BET YOU COULD HEAR WHAT*SHE WAS GOING TO PLAY.", "WILLOW", 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THAT'S CHEATING, IDIOT.*I'M NOT A CHEATER.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(23, 3, "FALCON!*APOLOGIZE.", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO!", NameString, 5));
            Chatter.Add(UI.CreateSpeech(23, 1, "WILLOW.*GIVE HIM THE HUG.", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 1, "BELLE, SAVE ME!", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Uses the same three DICE bands as CITY_CHAT; a roll of 10 fails both tests and falls through
    /// to the last scene.
    /// </summary>
    public void CAMP_CHAT()
    {
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "CAMPING FOR YOU ALL IS*SO. . .*PLANNED. . .", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE DON'T BOTHER PACKING*FOOD IN THE WILD.*YOU HUNT AND SCAVENGE*WHEREVER YOU GO.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL, I'M SURE MAGGIE*JUST DIDN'T WANT TO RISK*STARVING YOU ALL.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "LIKE I'M GOING TO*STARVE FROM MISSING ONE*MEAL.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(53, 1, "I DON'T WANT TO MISS A*MEAL . . .", "KATY", 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL THEN I'D HUNT SO*YOU COULD EAT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(53, 0, "I LIKE YOU FALCON.", "KATY", 7));
            Chatter.Add(UI.CreateSpeech(ID, 1, ". . .*WHATEVER.", NameString, 5));
        }
        else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO, YANA, STOP!* YOU'RE GOING TO HURT*YOURSELF.*GIVE IT HERE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT YOU ARE TWO*DOING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(25, 0, "FALCON'S HELPING ME MAKE MY*SKEWER.", "YANA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE WAS GOING TO CUT*HERSELF WITH THE KNIFE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S VERY SWEET OF YOU,*FALCON.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AM NOT!*I JUST DON'T WANT HER TO GET*HURT AND A BEAR SMELL*HER BLOOD.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(25, 1, "A BEAR!?", "YANA", 7));
            Chatter.Add(UI.CreateSpeech(49, 1, "FALCON!*QUIT SCARING YANA.", "MAGGIE", 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "FALCON, WHAT ARE YOU*DOING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "VISUALIZING.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "VISUALIZING WHAT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "BEING STRONGER.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "AREN'T YOU ALREADY STRONG*ENOUGH?*YOU'RE JUST A KID.*YOU SHOULD BE MORE*WORRIED ABOUT LEARNING AND*HAVING FUN.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "UNTIL PEOPLE ARE TOO SCARED*TO MESS WITH KATY AND*YANA, I'M NOT STRONG ENOUGH.", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Same band split again, so one DICE value picks the same position (first, second or third
    /// scene) in every location; moving the NPC changes the scene set but not the band.
    /// </summary>
    public void SCHOOL_CHAT()
    {
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU OK?*YOU LOOK LIKE YOU GOT INTO*A FIGHT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(53, 1, "SOME OF THE KIDS WERE*CASTING SPELLS AT ME.*SO HE BEAT THEM UP. . .", "KATY", 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "FALCON!*YOU CAN'T BE GETTING INTO*FIGHTS.*WHEN YOU ARE OLDER YOU'LL*GET ARRESTED.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT DOESN'T MATTER.*I'M GOING BACK TO THE*WILDERNESS ANYWAY.*YOU PEOPLE ARE STUPID.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 7, "THAT'S NOT VERY NICE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHATEVER.", NameString, 5));
        }
        else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 6, "ARE YOU READING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*SO?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S IT ABOUT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE REAPERS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "IS THAT WHAT YOU WANT TO*DO WHEN YOU GROW UP?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*WHEN WE DIE WE TURN INTO*THOSE HELPLESS BALLS OF*LIGHT.*IF THEY AREN'T GATHERED,*BAD PEOPLE WILL TRY TO USE*THEM.*EVERYONE WANTS TO PROTECT THE*LIVING, BUT NO ONE THINKS*ABOUT THE DEAD.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU SEEM ESPECIALLY BRIGHT*EYED TODAY.*IS SOMETHING GOING ON?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S UP?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(25, 1, "THE GRADUATES DUMPED WATER*ON ME.*IT WAS JUST A HARMLESS*PRANK.*FALCON PLEASE.", "YANA", 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHY WO-*OH NO.*FALCON YOU CAN'T GET IN*FIGHTS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "IT'S NOT GOING TO BE A*FIGHT.*I'M GOING TO JUST PRANK*THEM BACK.*THAT'S ALL.", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Empties Chatter, then branches on Question; the switch has no cases, so an answer only sets
    /// QYes or QNo.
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

    //Events
    public bool EventCheck()
    {
        switch(E_STATE)
        {
        }
        return false;
    }

    /// <summary>
    /// The only reaction is turning toward the player through NPCSettings.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}

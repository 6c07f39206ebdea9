/*
 * Runs one NPC's conversations. Awake caches components and may hide the object, depending on its
 * placement and quest progress. Chat then picks a scripted exchange from the placement in
 * POS_STATE, the saved quest stage at index ID, a one-time random roll and any pending events.
 * Each dialogue builder fills the shared Chatter list with speech entries and hands it to
 * GameMaster.GM.UI.InitiateChat. First contact in CAMP, SCHOOL or GREVENFEL runs Meet, which moves
 * the quest from INACTIVE to STAGE0; in GREVENFEL, event checks then take priority over greetings
 * and repeat chatter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class YANA : MonoBehaviour
{
    /// <summary>
    /// ID serves as this character's speaker id in CreateSpeech and as its index into the saved
    /// Quests array. Meet and SpawnCheck index Quests with the literal 25, which equals this value,
    /// so changing one means changing the others too.
    /// </summary>
    private int ID = 25;
    /// <summary>
    /// Speaker name passed with every line this character says.
    /// </summary>
    private string NameString = "YANA";

    private Interactable Int;
    private NPC NPCSettings;

   
    /// <summary>
    /// Buffer for the current conversation. Chat, BONNIE_CHAT and Reply clear it, but the other
    /// builders only append, so calling Meet, NormalLoop or an event builder directly adds to
    /// whatever is already in it.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    private int QID;
    /// <summary>
    /// Holds a roll from UnityEngine.Random.Range(0, 100), whose integer upper bound is exclusive,
    /// so it lies in 0..99. The dialogue builders split this range into bands to choose a
    /// conversation.
    /// </summary>
    private int DICE;


    /// <summary>
    /// Set when the first roll is made, so later chats reuse the same DICE and repeat the same
    /// conversation. The flag lives only in this instance and is not saved, so a new instance
    /// starts unrolled.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;

    private bool Evented;

    private Animator Anim;
    private Animator EmoteAnim;

    private NPC.QuestionState Question;

    /// <summary>
    /// Answer flags written by Reply and cleared together by QuestionReset.
    /// </summary>
    private bool QYes;
    private bool QNo;
    /// <summary>
    /// Placement of this instance; it is public, so it can be set in the inspector or by other
    /// scripts. SpawnCheck reads it during Awake, and Chat reads it on every talk.
    /// </summary>
    public STATUS POS_STATE;
    /// <summary>
    /// While OPEN, EventCheck may report pending events. FireEvent sets EVENTED during a call to
    /// stop a second event in that same call, then sets it back to OPEN at its end.
    /// </summary>
    public EVENT_STATUS E_STATE;
    


    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // For a TAVERN instance, SpawnCheck reads GameMaster.GM's save data, so that data must
        // already exist when this object wakes.
        SpawnCheck();
    }


    /// <summary>
    /// Reply sets one flag without clearing the other, so this must run before a new question, or
    /// both flags can end up true.
    /// </summary>
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Entry point when the player talks to this character: it clears the buffer, turns toward the
    /// player, then routes by POS_STATE. TAVERN has no case here, so in that placement the call
    /// only clears the buffer and turns.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            case STATUS.CAMP:
                // INACTIVE here means never met, so Meet plays and advances the quest to STAGE0,
                // and the return skips normal talk for this turn.
                if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                    return;
                }
                if(Greeted == false)
                {
                    // Rolled only on the first chat in this instance; for example, DICE 40 gives
                    // the middle CAMP exchange now and on every later chat.
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                }
                CAMP_LOOP();
                break;

            case STATUS.SCHOOL:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                    return;
                }
                if (Greeted == false)
                {
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                }
                SCHOOL_LOOP();
                break;
            case STATUS.GREVENFEL:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                    return;
                }
                // A pending event rerolls DICE and marks the character greeted, so after the event
                // the next chat goes straight to NormalLoop with the new roll instead of Greet.
                // For example, a roll of 80 leads to the 75 and up NormalLoop band.
                if (EventCheck())
                {
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                    FireEvent();
                   
                }
                else
                {
                    // The first non-event chat here plays Greet, and every later one plays
                    // NormalLoop with the same DICE, so both pick the same band. For example, DICE
                    // 60 gives the sword-practice greeting and then the talk about becoming a
                    // knight.
                    if (Greeted == false)
                    {
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                        Greet();
                    }
                    else
                    {
                        NormalLoop();
                    }
                }
                break;
        }
    }


    /// <summary>
    /// Uses three bands: 66–99 (34 values), 33–65 (33 values) and 0–32 (33 values). For example,
    /// DICE 50 fails the first test and passes the second, so the middle exchange plays.
    /// </summary>
    void SCHOOL_LOOP()
    {
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "CLASSES ARE SO BORING." + "*" + "I WANT TO GO OUTSIDE AND" + "*" + "TRAIN!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "GOTTA HAVE A SHARP MIND" + "*" + "THOUGH TO BETTER USE YOUR" + "*" + "STRENGTHS, RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I GUESS. . ." + "*" + "I STILL DON'T LIKE IT.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "IT'S OK." + "*" + "I DIDN'T EITHER.", "BELLE", 8));
        }
        else
        if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "THE OTHER CLASS WON'T STOP" + "*" + "BEING MEAN TO US.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(ID, 1, "FALCON KEEPS FIGHTING WITH" + "*" + "THEM AND THEN HE GETS IN" + "*" + "TROUBLE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WELL, FIGHTING IS AGAINST" + "*" + "THE LAW.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUT IT'S NOT RIGHT. . ." + "*" + "HE'S JUST STANDING UP" + "*" + "FOR US AGAINST THE" + "*" + "BULLIES. . .", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU AREN'T WRONG. . ." + "*" + "BUT THAT'S THE LAW.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THEN THE LAW'S KINDA DUMB.", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "HELLO, MS. BELLE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "HELLO YANA." + "*" + "HOW ARE YOU?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I'M OK.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(54, 0, "DON'T LIE.", "FALCON", 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I'M NOT LYING!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(54, 0, "ONE OF THE OLDER KIDS" + "*" + "BROKE ONE OF HER TOY" + "*" + "SWORDS.", "FALCON", 5));
            Chatter.Add(UI.CreateSpeech(1,6, "DID YOU TELL MAGGIE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOT BEFORE FALCON KNOCKED" + "*" + "HIM OUT!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(54, 0, "HE WAS ASKING FOR IT.", "FALCON", 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "STOP GETTING IN TROUBLE FOR" + "*" + "ME!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(54, 0, "SIGRID'S LAWS ARE DUMB." + "*" + "I'LL DO WHATEVER I WANT.", "FALCON", 5));
        }
        // Hands the filled list to the UI; every builder below ends the same way.
        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Same three bands as SCHOOL_LOOP: 66–99, 33–65 and 0–32.
    /// </summary>
    void CAMP_LOOP()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "MS. BELLE?" + "*" + "ARE YOU GOING TO CAMP" + "*" + "WITH US?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO, JUST PASSING THROUGH.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "AW, BUT IT'LL BE FUN. . .", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "I THINK MAGGIE HAS" + "*" + "HAD ENOUGH CAMPING WITH" + "*" + "ME FOR A LIFETIME.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MS. BELLE WERE" + "*" + "YOU . . ." + "*" + "A BAD KID?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(49, 1, "YES.", "MAGGIE", 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "GEE, THANKS MAGGIE.", "BELLE", 8));
        }
        else
        if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "I DROPPED MY FOOD AND" + "*" + "IT GOT ALL DIRTY. . .", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?" + "*" + "YOUR FOOD LOOKS FINE" + "*" + "TO ME.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "FALCON TOOK MINE AND GAVE" + "*" + "ME HIS.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(54, 0, "I DIDN'T WANT TO LET" + "*" + "THE FOOD GO TO WASTE.", "FALCON", 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "WOW, SUCH A SWEETHEART.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(54, 1, "SHUT UP!", "FALCON", 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "ARE YOU OK, MS. BELLE?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "YEAH, I'M FINE. WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I KEEP THINKING I SEE A" + "*" + "LITTLE THING INSIDE" + "*" + "YOU.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?!" + "*" + "WHAT DO YOU MEAN A" + "*" + "'LITTLE THING?'", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "LIKE, WHEN I LOOK AT YOU," + "*" + "SOMETIMES I SEE A LITTLE. . ." + "*" + "CIRCLE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "MAYBE IT'S SUNSPOTS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I GUESS.", NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Uses four equal bands of 25 values: 75–99, 50–74, 25–49 and 0–24. It is public and does not
    /// clear Chatter, so a direct call appends to the existing buffer.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 75)
        {
            

            Chatter.Add(UI.CreateSpeech(1, 5, "PARDON, MY LADY, IF YOU ARE" + "*" + "FIGHTING THE DARKNESS," + "*" + "SHOULDN'T YOU BE FACING IT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE DARKNESS?" + "*" + "I'M FIGHTING THE LIGHT!" + "*" + "NO ONE EVER FIGHTS FOR THE" + "*" + "DARKNESS.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH," + "*" + "OF COURSE!" + "*" + "HOW SILLY OF ME.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "IT'S OK." + "*" + "WE CAN FIGHT THE LIGHT" + "*" + "TOGETHER NOW THAT YOU KNOW.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "ABSOLUTELY.", "BELLE", 8));


        }
        else
            if (DICE >= 50)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY DO YOU WANT TO BECOME A" + "*" + "KNIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WANT TO BE LIKE MY MOM." + "*" + "SHE AND DAD MET AT THE KNIGHT" + "*" + "ACADEMY." + "*" + "DAD SAYS SHE WAS INCREDBILE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU'LL MAKE A GREAT KNIGHT" + "*" + "ONE DAY." + "*" + "I'M SURE OF IT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "THANKS, MS. BELLE!", NameString, 7));
        }
        else
            if (DICE >= 25)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "DO YOU HAVE A DREAM?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "NOT REALLY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THAT'S SO SAD." + "*" + "EVERYONE NEEDS A DREAM," + "*" + "MS. BELLE." + "*", NameString, 7));
            Chatter.Add(UI.CreateSpeech(ID, 1, "DAD SAYS DREAMS ARE WHAT GET YOU" + "*" + "UP IN THE MORNING.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOUR DAD IS A SMART MAN." + "*" + "WHAT'S YOUR DREAM, YANA?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "TO GO TO THE KNIGHT ACADEMY!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "I SHOULD HAVE GUESSED." + "*" + "I KNOW YOU'LL DO GREAT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "THANKS, MS. BELLE!", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY DO YOU WANT YOUR DAD" + "*" + "TO DATE SOMEONE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HE JUST SEEMS SO LONELY." + "*" + "IT'S BEEN A WHILE SINCE" + "*" + "MOM. . .", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 3, "OH," + "*" + "GOSH." + "*" + "I'M SO SORRY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "IT'S OK." + "*" + "I DON'T REALLY REMEMBER HER ALL" + "*" + "THAT WELL ANYMORE." + "*" + "I JUST WANT HIM TO BE HAPPY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU'RE A SWEET GIRL, YANA.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Same four bands as NormalLoop. Chat reaches it only on the first non-event chat in
    /// GREVENFEL.
    /// </summary>
    void Greet()
    {
        if (DICE >= 75)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE YOU DOING DOWN HERE BY" + "*" + "YOURSELF, NOBLE WARRIOR?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I STAND ON THE BOUNDRY BETWEEN" + "*" + "LIGHT AND DARK TO NOBLY HOLD THE" + "*" + "LINE 'TIL MY LAST BREATH!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH," + "*" + "YES, OF COURSE." + "*" + "AN ADMIRABLE EFFORT!", "BELLE", 8));
        }
        else
        if (DICE >= 50)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HYAH!" + "*" + "YA!" + "*" + "TORYAH!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "YOUR SWORD MOVEMENTS ACTUALLY" + "*" + "LOOK PRETTY GREAT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "REALLY?! DAD SAID IF I BEAT" + "*" + "HIM ONE DAY,HE'LL LET ME" + "*" + "ATTEND THE KNIGHT ACADEMY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "YOU HAVE TO WIN" + "*" + "AGAINST BARAX?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH, WHY?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "I'LL BE CHEERING FOR YOU.", "BELLE", 8));
        }
        else
        if (DICE >= 25)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ARE YOU, MISS BELLE?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT DO YOU MEAN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU AREN'T A KNIGHT OR A MAGE," + "*" + "RIGHT?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "PLUS," + "*" + "YOU ARE WEARING SUPER COOL" + "*" + "CLOTHES!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH THESE?" + "*" + "I USED TO BE AN ACROBAT IN THE" + "*" + "CARNIVAL.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY DID YOU STOP?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 3, "OH. . . IT'S COMPLICATED.", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "HAVE YOU MET MS. CLAIRE?" + "*" + "SHE'S REALLY SWEET." + "*" + "SHE GIVES ME FREE SNACKS!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "AW, THAT'S REALLY NICE OF HER.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I TRIED TO GET DAD TO GO ON A" + "*" + "DATE WITH HER, BUT HE HAS NO" + "*" + "IDEA WHAT HE'S DOING.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "OH DEAR. . ." + "*" + "YANA, YOU CAN'T TRY TO GET" + "*" + "YOUR DAD TO DATE PEOPLE" + "*" + "BECAUSE THEY GIVE YOU TREATS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DUH!" + "*" + "BUT IT'S A GOOD REASON.", NameString, 7));
        }

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Standalone scene with another speaker. It clears the buffer itself and ignores POS_STATE,
    /// DICE and quest state.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOLD IT RIGHT THERE," + "*" + "FUGITIVE!" + "*" + "I, LADY YANA, WILL STOP" + "*" + "YOU!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 0, ". . .", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(2, 4, "WHAT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU HEARD ME!" + "*" + "YOU'RE UNDER ARREST.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 0, "HA!" + "*" + "OH YEAH?" + "*" + "I DUNNO LITTLE KNIGHT." + "*" + "DIDN'T YOU HEAR?" + "*" + "I'M THE VILLAIN! BETTER RUN" + "*" + "AND GET BACK UP.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "BUT YOU'LL STAY RIGHT HERE," + "*" + "RIGHT?" + "*" + "WHILE I GET BACKUP?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 0, "NOPE." + "*" + "DID YOU THINK CAPTURING A" + "*" + "VILLAIN WOULD BE THAT" + "*" + "EASY?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 2, "OF COURSE NOT!" + "*" + "PREPARE YOURSELF FOR" + "*" + "HYRAIN, VILLAIN!", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Records the meeting by writing STAGE0 before building the lines, so the next Chat skips
    /// Meet. In GREVENFEL that STAGE0 makes EventCheck true, and the next talk there fires
    /// NO_FRIENDS.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOLD, WANDERER!" + "*" + "WHAT BRINGS THEE TO MINE REALM?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "HAIL, NOBLE QUEEN," + "*" + "I AM BUT PASSING THROUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HMM. . ." + "*" + "I NOTE NOT ANY MALICE WITHIN" + "*" + "THINE HEART." + "*" + "WHAT IS THY NAME?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "BELLE, MY LADY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "I, LADY YANA," + "*" + "SHALL ALLOW YOU TO PASS.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANK YOU, MY LADY.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Only turns toward the player; no dialogue is queued.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();

    }

    /// <summary>
    /// Decides whether Chat in GREVENFEL calls FireEvent. It returns false while EVENTED; otherwise
    /// it returns true if quest 17 is at STAGE1 with dating-advice entry 11 uncollected, or if this
    /// quest is at STAGE0 or STAGE8. These conditions mirror the ones FireEvent acts on.
    /// </summary>
    public bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }
        else
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[11] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                return true;
            }

            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    return true;
                    
                case SaveSystem.Quest.STAGE8:
                    return true;
                    
                default:
                  

                    return false;
            }

        }

    }

    void FireEvent()
    {
        // With the player's quest helper option ON, the first child object is deactivated; with
        // OFF it is left alone. GetChild(0) needs at least one child.
        SaveSystem.TOGGLE Setting = GameMaster.GM.Save.PlayerOptions.QUEST_HELPER;

        switch (Setting)
        {
            case SaveSystem.TOGGLE.OFF:
                break;
            case SaveSystem.TOGGLE.ON:
                transform.GetChild(0).gameObject.SetActive(false);
                break;
        }

        // Dating advice is checked first. When it fires, EVENTED blocks the quest-stage event
        // below until a later chat. For example, with quest 17 at STAGE1, advice uncollected and
        // this quest at STAGE0, this chat plays DATING_ADVICE and marks it collected, and the next
        // chat plays NO_FRIENDS.
        if(E_STATE == EVENT_STATUS.OPEN)
        {
            if(GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[11] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Marking the entry collected makes this condition false afterward, so the advice
                // scene plays once.
                GameMaster.GM.Save.Data.DATING_ADVICE[11] = SaveSystem.COLLECTABLE.COLLECTED;
                DATING_ADVICE();
            }
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        // Advancing to STAGE1 makes EventCheck false for this quest afterward, so
                        // NO_FRIENDS plays once.
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                        NO_FRIENDS();
                        break;
                    }
                case SaveSystem.Quest.STAGE8:
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        // The stage is left at STAGE8, so EventCheck keeps returning true, and
                        // later chats here replay BIRTHDAY while the stage stays there.
                        BIRTHDAY();
                        break;
                    }

            }
        }
        // Resetting here keeps the next Chat's EventCheck from being blocked; EVENTED only guards
        // the two blocks above within one call.
        E_STATE = EVENT_STATUS.OPEN;
    }

    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "DID DAD ASK YOU TO GET" + "*" + "HIM DATING ADVICE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "HOW DID YOU KNOW?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HE'S PREDICTABLE." + "*" + "JUST TELL HIM TO ASK MS. COAL" + "*" + "OUT ALREADY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 6, "COAL!?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DUH." + "*" + "COULDN'T YOU TELL?" + "*" + "HE CAN HARDLY KEEP HIS EYES" + "*" + "OFF HER.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "I NEVER NOTICED.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "WELL I, FOR ONE, LOOK FORWARD" + "*" + "TO THE WEDDING." + "*" + "I'VE NEVER BEEN TO ONE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU'RE A SCAMP, YOU KNOW THAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "DAD SAYS I'M LUCKY THAT I'M" + "*" + "CUTE.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    void BIRTHDAY()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU KNOW I'M GOING TO BE" + "*" + "THIRTEEN SOON?" + "*" + "I'LL BE OLD ENOUGH TO ATTEND" + "*" + "A KNIGHT ACADEMY!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL THAT'S EXCITING!" + "*" + "DO YOU KNOW WHICH ONE YOU WANT" + "*" + "TO ATTEND?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THE SAME ONE MOM AND DAD WENT" + "*" + "TO OF COURSE." + "*" + "BUT BEFORE THAT I GET ONE LAST" + "*" + "BIRTHDAY PARTY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "MAKING BIG PLANS FOR IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DAD'S TRYING TO PLAN A" + "*" + "SURPRISE PARTY." + "*" + "I HAVE TO PRETEND I DON'T" + "*" + "ALREADY KNOW.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "POOR GUY, TRYING TO PULL ONE" + "*" + "OVER ON YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "I'M TOO OBSERVANT." + "*" + "DAD SAYS IT'S MY SPECIAL EYES.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    void NO_FRIENDS()
    {
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S WRONG?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I DON'T THINK I HAVE ANYONE TO" + "*" + "INVITE TO MY BIRTHDAY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHY NOT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "MOST OF THE OTHER KIDS THINK" + "*" + "I'M CREEPY." + "*" + "I'M THE ONLY GAZEN MY AGE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "THEY DON'T BULLY YOU," + "*" + "DO THEY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "HA, AS IF!" + "*" + "I'D SHOW THEM WITH MY SWORD IF" + "*" + "THEY DID.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Clears the buffer and records the answer. Every Question value falls to the default case, so
    /// true sets QYes and false sets QNo, leaving the other flag unchanged.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            default:
                if (Yes)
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
    /// Chat handles GREVENFEL, CAMP and SCHOOL; SpawnCheck handles only TAVERN.
    /// </summary>
    public enum STATUS
    {
        GREVENFEL,
        TAVERN,
        CAMP,
        SCHOOL
    }

   public enum EVENT_STATUS
    {
       OPEN,
       EVENTED
    }
    


    /// <summary>
    /// Only TAVERN is handled. At STAGE8 it first calls GameMaster.GM.BIRTHDAY(), and both branches
    /// then deactivate the object, so a TAVERN instance ends Awake inactive. Other placements are
    /// left untouched.
    /// </summary>
    public void SpawnCheck()
    {
        switch (POS_STATE)
        {
            case YANA.STATUS.TAVERN:
                if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE8)
                {
                    GameMaster.GM.BIRTHDAY();
                    gameObject.SetActive(false);
                    return;
                }
                else
                {
                    gameObject.SetActive(false);
                }
                break;
        }
    }
}

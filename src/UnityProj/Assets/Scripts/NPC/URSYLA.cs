/*
 * Runs one NPC's conversations and decides whether the NPC is shown, based on saved quest stages.
 * Awake caches components and calls SpawnCheck, which may deactivate the object using this NPC's
 * own quest entry (ID) and other entries. Each Chat call clears the shared Chatter list. It then
 * picks one conversation from POS_STATE, the save data, the cached DICE roll and the Greeted and
 * Evented flags. Every conversation method appends lines to Chatter and passes the list to
 * GameMaster.GM.UI.InitiateChat. The event scenes also write new stages into the save data, which
 * changes what later Chat and SpawnCheck calls choose.
 */
#pragma warning disable 649
using System.Collections.Generic;
using UnityEngine;

public class URSYLA : MonoBehaviour
{
    Interactable Int;
    NPC NPCSettings;

    //QUEST ITEMS AND VARIABLES/////////////////
    #region QUESTITEMS
    int ID = 38;
    string NameString = "URSYLA";

    int QID = 0;

    /// <summary>
    /// Roll in 0..99, set only when Greeted is still false or when the city event fires. Every
    /// dialogue method splits it into three bands, so the same variant repeats on later talks until
    /// a new roll is made.
    /// </summary>
    int DICE = 0;

    //UI PARTS////////////////////////////
    public enum EVENT_STATUS { OPEN, EVENTED }
    /// <summary>
    /// POS_STATE is public, so it can be set from outside this class. Chat, EventCheck, SpawnCheck
    /// and OnEnable all branch on it.
    /// </summary>
    public enum STATUS { CITY, HEARTHINN }


    /// <summary>
    /// Shared line buffer. Chat, BONNIE_CHAT and Reply clear it. The conversation methods only
    /// append, so they rely on a clear beforehand; without one, lines from the previous
    /// conversation would be played again.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    /// <summary>
    /// Greeted and Evented are only ever set to true in this class. After the first greeting Chat
    /// goes to NormalLoop, and the city event can fire at most once per component instance,
    /// whatever E_STATE later holds.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    bool Evented;

    Animator Anim;
    Animator EmoteAnim;

    //QUESTION
    NPC.QuestionState Question;
    bool QYes;
    bool QNo;

    //ENUM STATES
    public STATUS POS_STATE;
    /// <summary>
    /// Stays OPEN until one event scene runs. FireEvent sets EVENTED before queuing the scene, and
    /// after that EventCheck returns false.
    /// </summary>
    public EVENT_STATUS E_STATE;
    #endregion

    //INITIALIZATION//////////////////////////////////////
    private void Awake()
    {
        // NPCSettings must be cached before Chat calls FacePlayer. SpawnCheck runs last, so it can
        // deactivate the object while Awake is still running.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }

    /// <summary>
    /// Re-sets the DATE trigger every time the object is enabled at the inn, not only when
    /// SpawnCheck runs during Awake.
    /// </summary>
    public void OnEnable()
    {
        Anim = GetComponent<Animator>();
        if (POS_STATE == STATUS.HEARTHINN)
        {
            GetComponent<Animator>().SetTrigger("DATE");
        }
    }

    //QUESTION
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Trace: with the own entry INACTIVE, Meet runs and sets STAGE0, so the next call skips Meet.
    /// In the city the order of precedence is event, then first greeting, then NormalLoop. At the
    /// inn there is no FacePlayer call, and every talk uses HEARTHINN_CHAT with the roll made on
    /// the first talk.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        switch (POS_STATE)
        {
            case STATUS.CITY:
                NPCSettings.FacePlayer();

                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE) //INACTIVE
                {
                    Meet();
                }
                else
                {
                    // The event takes precedence over the greeting. Greeted is also set, so the
                    // talk after the event goes straight to NormalLoop instead of greeting.
                    if (EventCheck() && !Evented)
                    {
                        Evented = true;
                        // Random.Range with int arguments excludes the upper bound, so DICE falls
                        // in 0..99.
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                        FireEvent();
                    }
                    else
                    {
                        if (!Greeted)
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
                }
                break;
            case STATUS.HEARTHINN:
                if (!Greeted)
                {
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                }
                HEARTHINN_CHAT();
                break;
        }
    }

    void HEARTHINN_CHAT()
    {
        // The bands are 66..99 (34 values), 33..65 (33) and 0..32 (33). For example, DICE 40 fails
        // the first test and passes >= 33, so the middle scene plays.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(19, 1, "OH, IT'S YOU.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DOES SHE WASTE YOUR TIME*AS WELL?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(19, 1, "CONSTANTLY.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(1, 2, "I WAS LITERALLY JUST*WALKING PAST AND YOU TWO*TALKED TO ME.", "BELLE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DELUSIONAL.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(19, 0, "TRAGIC.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(1, 2, "MORONS.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(19, 1, "WE STILL DIDN'T FIND HER.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SOME KNIGHT YOU ARE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(19, 1, "I'M A KNIGHT,*NOT A BLOODHOUND, ALRIGHT?", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(19, 0, "MAYBE YOU SHOULD AVOID*LOSING YOUR TITLE TO AN*ACTUAL CHILD NEXT TIME.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(ID, 1, "YOU WANNA DIE, MINNOW?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "GLAD TO SEE YOU TWO*GETTING ALONG.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH, IT'S YOU.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(19, 1, "COAL ASSIGNED ME TO*HELP URSYLA TRY AND*GET HER TITLE BACK FROM THE*LITTLE GIRL WHO BEAT HER.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(19, 1, "DUMB KID'S SOMEWHERE*IN THE SWAMPS,*BUT WE CAN'T FIND HER*ANYWHERE.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(1, 4, "GOOD LUCK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(19, 0, "THANKS.", "LYLE", 2));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS FOOD IS*UNACCEPTABLE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(20, 1, "THEN MAYBE YOU SHOULD*FIND SOMEWHERE ELSE*TO EAT.", "SARIAH", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I BEG YOUR PARDON?*AREN'T YOU SUPPOSED TO*OFFER TO CORRECT MY*DISPLEASURE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(20, 1, "LOOK, SUBTITLED OR*WHATEVER, WE DON'T PUT UP*WITH NONSENSE HERE.", "SARIAH", 6));
            Chatter.Add(UI.CreateSpeech(20, 1, "YOU CAN HAVE A GOOD TIME*OR GET OUT.", "SARIAH", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "UGH!*FINE.*I'LL HAVE WHATEVER IS*SWEET ON THE MENU.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU TWO HAVING A NICE*DATE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "A DATE?*WITH THIS. . .*KNIGHT?*PREPOSTEROUS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(19, 1, "LADY,*I WOULDN'T DATE YOU IF*YOU PAID ME.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU TWO SHOULD DO THIS*MORE OFTEN.*I'M REALLY ENJOYING IT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(19, 1, "BUZZ OFF, BELLE.", "LYLE", 2));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Public, but it appends without clearing, so it depends on Chat having cleared Chatter first.
    /// It reuses the DICE value from the greeting, so repeated talks give the same band.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "SO HOW DID YOU LOSE YOUR*TITLE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*I LOST A DUEL.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DON'T WORRY DEAR BUMPKIN.*THAT LITTLE GIRL WILL FACE*MY WRATH AS SOON AS I FIND*HER.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "LITTLE GIRL?*YOU LOST A DUEL TO A LITTLE*GIRL?!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "SHE WAS DIFFERENT, OK?*WHEN SHE FOUGHT IT FELT LIKE*SOMEONE OLDER. . .", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HER ANTLERS HADN'T EVEN GROWN*IN YET!*UGH, THIS IS THE WORST.*IF YOU EVER FIND THAT BRAT,*YOU LET ME KNOW.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HONESTLY, WHEN I BECOME A*TITLED AGAIN I WILL BE TAKING*THIS ISSUE DIRECTLY TO SIGRID.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT ISSUE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BODY ODOR, SWEAT AND DIRT.*CIVILIZED SOCIETY SHOULDN'T*SUFFER SUCH SMELLS AND THOSE*THAT CARRY THEM ARE CRIMINALS.*I SAY WE SHOULD SEND YOU LOT*STRAIGHT TO HYRAIN TO BE*REFORMED.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "WELL, THAT'S AN OPINION*ALRIGHT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "TAH-TAH, BUMPKIN.*DON'T FORGET TO BATHE.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "UGH!*AND NOW MY TEA IS COLD!*WHY MUST YOU ALWAYS DISTURB ME*AND MY TEA TIME?*TAKE A HINT, YOU CLASSLESS*BUMPKIN.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL GOLLY,*I JUST AIN'T SURE*WHAT YA MEAN THERE,*LIL' MISSY!*I JUST TAKE QUITE KINDLY TO*TALKIN' TO YA.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . . THAT WAS HORRIBLE.*PLEASE,*NEVER DO THAT AGAIN.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 8, "YEP.*AGREED.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Uses the DICE value Chat rolled just before calling it.
    /// </summary>
    void Greet()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO AGAIN, BUMPKIN.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "HELLO, TITLED.*OH WAIT, SORRY,*SUBTITLED, RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "DON'T TEST ME.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU DO KNOW THERE IS A*BATHHOUSE BELOW, YES?*YOU REEK OF SWEAT.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "PERHAPS YOU CAN'T AFFORD*ENTRY?*IN THE GOOD INTEREST OF*SOCIETY, I'D BE HAPPY TO MAKE A*DONATION TO THE CAUSE FOR*YOU, BUMPKIN.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHATEVER, URSYLA.", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "UGH,*THIS TEA ISN'T QUITE RIGHT.*THE NEW GIRL THEY HIRED IS*SUCH AN INCOMPETENT APE.*UNFORTUNATELY, I'LL HAVE TO*SEE HER FIRED, I THINK.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "HAVE YOU TRIED TALKING TO HER*ABOUT HOW SHE MESSES UP YOUR*TEA?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU WANT ME TO SPEAK TO THE*HELP?*", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "RIGHT,*SILLY ME.*I FORGOT WHO I WAS TALKING*TO.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Clears Chatter itself because it does not go through Chat.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "YOU NEED TO CHILL OUT LADY.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "EXCUSE ME?!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "ALL THAT PRIDE AND ANGER'S*NOT TAKING YOU ANYWHERE*GOOD.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU DISREPUTABLE UPSTART.*I'LL HAVE YOU KNOW-", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "DON'T CARE BYE.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    //QUEST OPENING AND TURN IN
    //STAGES
    //1ST MEET
    public void Meet()
    {
        // Writes STAGE0 before the lines play. The next Chat then no longer takes the INACTIVE
        // branch, and EventCheck can match STAGE0.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU THERE.*WHO ARE YOU?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ALL YOUR RUNNING ABOUT AND*JUMPING IS EXHAUSTING JUST TO*WATCH.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY, I'M BELLE.*WHO ARE YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHO AM I?*HA!*YOU MUST BE SOME POOR MINDLESS*LITTLE BUMPKIN.*I'M QUITE FAMOUS YOU KNOW.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I AM URSYLA, THE TITLED.*. . .*. . . SUBTITLED.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "NICE TO MEET YOU, URSYLA.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MMM.*I'M SURE.", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    //EVENT CHECK
    public bool EventCheck()
    {
        // Returns true only in the city, while E_STATE is OPEN, when one of three save conditions
        // holds. First: entry 14 is at STAGE1, entry 3 is complete, and this NPC's entry is at
        // STAGE0 or STAGE2. Second: entry 17 is at STAGE1 and dating advice 19 is uncollected.
        // Third: entry 21 is at STAGE4. FireEvent tests the same conditions, so a true result
        // always leads to one scene.
        if (POS_STATE == STATUS.CITY)
        {
            if (E_STATE == EVENT_STATUS.EVENTED)
            {
                return false;
            }
            else
            {
                if (GameMaster.GM.Save.Data.Quests[14] == SaveSystem.Quest.STAGE1 && URSYLA_CHECK())
                {
                    // Entry 38 equals ID, so this reads the NPC's own stage.
                    switch (GameMaster.GM.Save.Data.Quests[38])
                    {
                        case SaveSystem.Quest.STAGE0:
                            return true;
                        case SaveSystem.Quest.STAGE2:
                            return true;
                    }
                }

                if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[19] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    return true;
                }
                if(GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True only when quest entry 3 is QUESTCOMPLETE. Any other stage blocks the own-stage branch
    /// of EventCheck.
    /// </summary>
    bool URSYLA_CHECK()
    {
        if (GameMaster.GM.Save.Data.Quests[3] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Tests the three conditions in priority order: entry 21, then dating advice, then the own
    /// stage. Each branch sets EVENTED before its scene, and each later block checks OPEN again, so
    /// at most one scene is queued per call. The last block skips the entry 14 and URSYLA_CHECK
    /// tests because FireEvent is only called after EventCheck returned true. Example: with entry
    /// 21 at STAGE4 and the own stage at STAGE0, only SHIFT_COVERAGE plays, and the STAGE0 scene
    /// does not follow in this instance because E_STATE stays EVENTED.
    /// </summary>
    void FireEvent()
    {
        //UI STUFF
        switch (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER)
        {
            case SaveSystem.TOGGLE.OFF:
                break;
            case SaveSystem.TOGGLE.ON:
                transform.GetChild(0).gameObject.SetActive(false);
                break;
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Moving entry 21 from STAGE4 to STAGE5 stops EventCheck from matching it again.
                GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE5;
                SHIFT_COVERAGE();
            }
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[19] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Marking advice 19 COLLECTED means the second condition can never match again.
                GameMaster.GM.Save.Data.DATING_ADVICE[19] = SaveSystem.COLLECTABLE.COLLECTED;
                DATING_ADVICE();
            }
        }


        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[38])
            {
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    PAINTED();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    REPAINTED();
                    break;
            }
        }
    }

    private void PAINTED()
    {
        // Moves the own stage from STAGE0 to STAGE1. EventCheck matches STAGE0 and STAGE2 but not
        // STAGE1, so no own-stage event fires again until the entry reaches STAGE2.
        GameMaster.GM.Save.Data.Quests[38] = SaveSystem.Quest.STAGE1;

        Chatter.Add(UI.CreateSpeech(38, 0, "UGH!*CLYDE,*WHAT HAVE YOU DONE TO*YOUR ARMOR?", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(14, 2, "WHAT DID I DO?*I DIDN'T DO ANYTHING!*YOU THINK I WANTED TO*LOOK LIKE THIS?", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "HA,*THAT'S A GOOD LOOK FOR*YOU CLYDE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(14, 2, "THIS ISN'T FUNNY BELLE!", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "I MEAN. . .*IT KINDA IS.*WHAT IS THAT,*SPRAY PAINT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(14, 2, "YEAH.*GEE.*I WONDER WHO WE KNOW THAT*USES THAT!*DID YOU TELL BONNIE TO*DO THIS?", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT?*NO!*I HAD NOTHING TO DO WITH*IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(38, 0, "RUN ALONG,*BUMPKIN.*WE DON'T HAVE TIME FOR*YOUR PETTY JEALOUSY.*CLYDE,*COME ALONG.*LET'S SEE IF WE CAN GET*SOMEONE TO REMOVE THIS*GARISH PAINT.", "URSYLA", 6));


        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    private void REPAINTED()
    {
        // STAGE3 makes SpawnCheck hide the object in both placements the next time it runs.
        GameMaster.GM.Save.Data.Quests[38] = SaveSystem.Quest.STAGE3;

        Chatter.Add(UI.CreateSpeech(14, 2, "SHE DID IT AGAIN!", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(38, 0, "THE NERVE OF THAT MISCREANT!*THE UNMITIGATED GALL!", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "CLYDE!*WHY DID YOU SEND ME YOUR*BILL?*FORGET YOUR ADDRESS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(38, 0, "THIS IS ALL YOUR FAULT!", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "GET OVER YOURSELF!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(14, 2, "YOU KNOW WHAT?*FORGET THIS STUPID ISLAND!*I HAVEN'T HAD A SINGLE*DAY OF PEACE SINCE I GOT*BACK HERE!", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(38, 0, "WHAT ABOUT ME?", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(14, 2, "WE'RE DONE.*I CAN'T TAKE ANYMORE OF*YOUR OVER-INFLATED EGO.", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(38, 0, "OVER-INFLATED?*HOW DARE YOU!*I'M A-", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(14, 2, "A SUBTITLED WHO LOST TO*A CHILD!*I HAVEN'T HEARD THE END*OF IT SINCE I MET YOU!", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(38, 0, "SHE CAUGHT ME OFF GUARD!*I COULD GET IT BACK*EASILY!*JUST YOU WAIT!*I'LL FIND HER!", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(14, 2, "DO WHATEVER YOU LIKE,*I'M GOING TO GO PACK.", "CLYDE", 4));

        GameMaster.GM.UI.InitiateChat(Chatter);

    }

    private void SHIFT_COVERAGE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ARE YOU RUNNING AROUND FOR*NOW?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I ASKED WHAT ARE YOU DOING,*BUMPKIN.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "TRYING TO FIND A GUY TO COVER*HAWK'S GUARDIAN SHIFT AT THE*HEARTHINN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "UH,*EXCUSE ME,*WHY AREN'T YOU ASKING ME?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "I DIDN'T REALIZE YOU WERE A*GUY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?*THAT'S NOT WHAT I MEAN,*YOU BUMPKIN.*I CAN DO A GUARDIAN JOB.*TO HAVE A SUBTITLED GUARDING*YOUR PLACE WOULD BE ONLY*OUTDONE BY A TITLED THEMSELVES.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "OH.*YEAH, BUT-", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "NO 'BUTS' ABOUT IT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I SHALL TAKE THIS SHIFT AND*SHOW THEM THE FOOLISHNESS OF*USING A LOWLY MAN AS A*GUARDIAN.*RUN ALONG NOW, YOUR PART IN*THIS IS DONE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "IF YOU'RE SURE. . .", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 7, "I'M GOING TO REGRET THIS. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH?*WHAT MIGHT THAT BE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND OF MINE IS GOING*TO TRY DATING AGAIN AND*ASKED ME IF I COULD POKE*AROUND FOR ADVICE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW SAD FOR YOU!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HE'S THINKING OF DATING AND*YOU ARE SO FAR OFF HIS RADAR*HE ASKS YOU TO PREPARE HIM*FOR OTHERS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "OK, THANKS FOR NOTHING URSYLA.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    //QUESTION ANSWER
    public void Reply(bool Yes)
    {
        // The answer is kept only as the QYes or QNo flag. QuestionReset clears both flags.
        Chatter.Clear();
        switch (Question)
        {

        }
        if (Yes)
            QYes = true;
        else
            QNo = true;
    }

    /// <summary>
    /// The city copy is hidden when the own stage is STAGE3, STAGE4, STAGE5 or QUESTCOMPLETE. The
    /// inn copy first sets the DATE trigger. It is then hidden when the own stage is INACTIVE,
    /// STAGE3 to STAGE5 or QUESTCOMPLETE. Otherwise it is hidden when entry 19 or 17 is complete.
    /// Example: with the own stage at STAGE1 and entry 17 complete, the city copy stays and the inn
    /// copy hides.
    /// </summary>
    public void SpawnCheck()
    {
        if (POS_STATE == STATUS.CITY)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE3:
                    gameObject.SetActive(false);
                    break;
                case SaveSystem.Quest.STAGE4:
                    gameObject.SetActive(false);
                    break;
                case SaveSystem.Quest.STAGE5:
                    gameObject.SetActive(false);
                    break;
            }

            if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE) //QUEST COMPLETE
            {
                gameObject.SetActive(false);

            }
        }
        else
        {
            // The trigger is set before any return, so it is requested even when the object is
            // about to be hidden.
            GetComponent<Animator>().SetTrigger("DATE");
            switch(GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.INACTIVE: //INACTIVE
                    gameObject.SetActive(false);
                    // Returning here skips the entry 19 and 17 tests, since the object is already
                    // hidden.
                    return;
                case SaveSystem.Quest.QUESTCOMPLETE:
                    gameObject.SetActive(false);
                    return;
                case SaveSystem.Quest.STAGE3:
                    gameObject.SetActive(false);
                    return;
                case SaveSystem.Quest.STAGE4:
                    gameObject.SetActive(false);
                    return;
                case SaveSystem.Quest.STAGE5:
                    gameObject.SetActive(false);
                    return;
            }


            // Reached only when the own stage matched none of the cases above. Entry 19 is tested
            // before entry 17, but either one being complete hides the object.
            if (GameMaster.GM.Save.Data.Quests[19] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                gameObject.SetActive(false);
            }
            else if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                gameObject.SetActive(false);
            }
        }
    }
}

/*
 * Runs one NPC's conversations. Each talk builds a list of speech lines, hands it to the shared UI
 * chat, then centres the camera on this NPC. Chat picks the script from saved quest progress. An
 * INACTIVE entry at this NPC's ID plays the introduction and sets STAGE0. Quest 16 at STAGE6 plays
 * the blessing exchange, which moves it on so the check stops matching. Otherwise a dice roll made
 * at the first greeting picks one of three idle exchanges. Awake hides the object while quest 41
 * is INACTIVE, and BONNIE_CHAT plays a fixed exchange with a second speaker.
 */
using UnityEngine;
using System.Collections.Generic;

public class OATHBIND : MonoBehaviour
{
    /// <summary>
    /// Serves as both the quest-array index and the speaker id for CreateSpeech. Meet and BLESSING
    /// pass the literal 41 and SpawnCheck tests index 41 directly, so these must change together.
    /// </summary>
    int ID = 41;
    string NameString = "OATHBIND";
    Interactable Int;
    NPC NPCSettings;
    List<UI.Speech> Chatter = new List<UI.Speech>();
    int QID;
    public enum EVENT_STATUS : int
    {
        OPEN, EVENTED
    }
    public EVENT_STATUS E_STATE;
    /// <summary>
    /// Holds a value in 0..99, since Random.Range with int bounds excludes the upper bound. It is
    /// rolled once, on the first talk after the introduction, and kept for the component's
    /// lifetime, so NormalLoop repeats the same branch on every later talk.
    /// </summary>
    int DICE;
    bool Greeted = false;
    bool GenericSaid = false;
    bool Evented = false;
    Animator Anim, EmoteAnim;
    enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special }
    NPC.QuestionState Question;
    bool QYes, QNo;

    /// <summary>
    /// SpawnCheck runs last, after the components are cached, so the object may be deactivated
    /// straight after Awake. Nothing in this class reactivates it.
    /// </summary>
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }

    /// <summary>
    /// Ignores quest state and dice. It clears Chatter itself, starts the chat with no question
    /// prompt, then points the camera at this NPC just as Chat does.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        // LINE 01
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOOO!*IS THAT HOLLOW WHIMSY?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(2, 7, "IS THAT WHAT?", "BONNIE", 6));
        // LINE 03
        Chatter.Add(UI.CreateSpeech(ID, 0, "THE SCYTHE.*THAT'S TOTALLY*HOLLOW WHIMSY.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(2, 8, "OK?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOLD UP.*ARE YOU WIELDING THAT*WITHOUT KNOWING ANYTHING*ABOUT IT? ", NameString, 4));
        Chatter.Add(UI.CreateSpeech(2, 7, "YOU GUNNA TELL ME OR WHAT?", "BONNIE", 6));
        // LINE 07
        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T KNOW HOW TO EXPLAIN*IT!*ITS SO COOL THOUGH.*DON'T YOU KNOW ABOUT IT'S*ORIGINAL WIELDER PENBROOK?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PENBROOK WAS A SWEEPING*CAROUSEL OF DEATH!*DIDN'T MATTER HOW MUCH WAS*IN THE WAY OF THAT BLADE,*IT ALWAYS SOMEHOW FOUND A WAY.", NameString, 4));
        // LINE 09
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOT EVEN TO MENTION ALL HER*MINIONS.*SHE'D HARVEST SOULS AND*WITH EVERY GRAVEN SHE KILLED*ANOTHER SOLDIER WAS AT HER*SIDE.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PENBROOK FOUND SUCH JOY IN*BATTLE.*SHE JUST BOILED OVER WITH*GIGGLING AS SHE SLAUGHTERED*GRAVEN.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 4));
        // LINE 11
        Chatter.Add(UI.CreateSpeech(ID, 0, "THOUGH SHE DID KILL A LOT OF*CIVILIANS. . .", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW THAT I THINK ABOUT IT. . .*SHE WAS KINDA AWFUL.", NameString, 4));
        // LINE 12
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 4));
        Chatter.Add(UI.CreateSpeech(2, 8, "WHAT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SO CAN I HOLD IT?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(2, 0, "NO.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE NOT COOL AT ALL.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(2, 8, "WHY DON'T TO GO BACK TO*SLEEP?", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Moves the camera target to this NPC and switches the camera to its OATHBIND state. Every
        // talk path does this after InitiateChat.
        GameMaster.GM.PC.CAM_TAR.position = this.transform.position;
        GameMaster.GM.MainCamera.STATE = CameraControl.CAMERASTATE.OATHBIND;
    }

    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Chatter is cleared here because Meet, BLESSING and NormalLoop only append. The INACTIVE test
    /// comes first, so the introduction plays before any dice roll or event.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            Meet();
            GameMaster.GM.PC.CAM_TAR.position = this.transform.position;
            GameMaster.GM.MainCamera.STATE = CameraControl.CAMERASTATE.OATHBIND;
            // The early return skips the dice roll, so DICE is fixed on the first talk after the
            // introduction.
            return;
        }
        else if (!Greeted)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
        }

        // The event takes precedence over idle lines. BLESSING moves quest 16 past STAGE6, so the
        // event plays once and later talks fall through to NormalLoop.
        if (EventCheck() == true) FireEvent();
        else NormalLoop();

        GameMaster.GM.PC.CAM_TAR.position = this.transform.position;
        GameMaster.GM.MainCamera.STATE = CameraControl.CAMERASTATE.OATHBIND;
    }

    /// <summary>
    /// Splits DICE into three bands: 66..99 (34 values) gives the longest exchange, 33..65 the
    /// health check, and 0..32 the question about telling others. For example, DICE 40 fails the
    /// first test and passes the second.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            // LINE 01
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO I GUESS IT'S JUST THE THREE*OF US NOW.*I CAN'T BELIEVE SO MANY OF THE*OTHERS DIDN'T MAKE IT.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT DO YOU MEAN?", "BELLE", 8));
            // LINE 03
            Chatter.Add(UI.CreateSpeech(ID, 0, "I DROPPED OUT PRETTY EARLY*DURING THE WAR.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HOPED THOSE SWORDS WOULD TURN*THE TIDE AND SAVE MY*SISTERS. . .", NameString, 4));
            Chatter.Add(UI.CreateSpeech(ID, 0, "LOOKS LIKE IT DIDN'T DO MUCH.", NameString, 4));
            // LINE 05
            Chatter.Add(UI.CreateSpeech(1, 4, "THE WORLD SURVIVED COLORGRAVE.*YOUR SACRIFICE WASN'T USELESS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HA!*THANKS FOR THE PAT ON THE*BACK.", NameString, 4));
        }
        else if (DICE >= 33)
        {
            // LINE 01
            Chatter.Add(UI.CreateSpeech(1, 0, "HOW ARE YOU FEELING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "STILL A BIT WOOZY.*A FEW DAYS IN THE SUN AND*I'M SURE I'LL BE BACK TO*NORMAL IN NO TIME.", NameString, 4));
        }
        else
        {
            // LINE 01
            Chatter.Add(UI.CreateSpeech(1, 5, "SHOULD I, UH. . .*TELL SOMEONE THAT YOU'RE*HERE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HECK NO.*I DON'T WANT THE PEOPLE TO SEE*ME LIKE THIS.*GOTTA COLLECT MYSELF FIRST.*I GOT A REPUTATION TO WORRY*ABOUT.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH, RIGHT.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Writing STAGE0 to this NPC's quest entry is what makes the next Chat skip the introduction.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(41, 0, "I'M BACK?*HA!*NICE WORK.*FINALLY!", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHO ARE YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "WHO AM I?*WHO AM I?!", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(41, 0, "DO YOU MEAN YOU GATHERED UP*ALL THOSE BLADES AND DIDN'T*HAVE A CLUE?", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 7, "ARE YOU. . .*REALLY OATHBIND?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "NO,*I'M LOREBRIGHT.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "OH.*THAT'S SURPRISING.*WHY DIDN'T YOU TURN INTO*BOOKS OR SOMETHING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "A LITTLE THICK,*HUH?*I AM OATHBIND, YOU GOON.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(41, 0, "WOO. . . LITTLE WOOZY.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(41, 0, "WHO'D HAVE THOUGHT BEING*SEVENTY SEVEN SWORDS FOR A*COUPLE CENTURIES WOULD BE SO*TIRING?", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELCOME BACK, OATHBIND.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "THANKS.*I'LL BE UP AND ABOUT IN NO*TIME.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(41, 0, "THEN I'LL GO KICK MY*SISTER'S DOOR IN.", "OATHBIND", 4));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Returns true only while quest 16 is exactly STAGE6; any earlier or later stage gives false.
    /// </summary>
    public bool EventCheck()
    {
        if (GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.STAGE6) return true;
        
        return false;
    }

    /// <summary>
    /// Hides the child at index 1, so the hierarchy needs at least two children. It then re-tests
    /// the EventCheck condition before playing BLESSING.
    /// </summary>
    void FireEvent()
    {
        this.transform.GetChild(1).gameObject.SetActive(false);
        
        if (GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.STAGE6) BLESSING();
    }

    /// <summary>
    /// Quest 16 advances to STAGE7 before the lines are queued, which is what stops EventCheck from
    /// matching again.
    /// </summary>
    public void BLESSING()
    {
        GameMaster.GM.Save.Data.Quests[16] = SaveSystem.Quest.STAGE7;
        Chatter.Add(UI.CreateSpeech(41, 0, "HEY!*BELLE, RIGHT?*HOW'S IT GOIN'?", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "I NEED TO ASK A FAVOR.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "HIT ME.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "SOME FRIENDS AND I ARE WORKING*ON SOME-", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "HOLD UP.*TOO MUCH INFORMATION.*WHAT DO YOU NEED?", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "YOUR BLESSING FOR-", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "YEAH, SURE, HERE YOU GO.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 6, "BUT I DIDN'T EVEN EXPLAIN-", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "DON'T CARE.*I OWE YOU ONE, RIGHT?*WE'LL JUST CALL IT EVEN.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU SURE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "ACTUALLY, YOU'RE RIGHT.*I'VE CHANGED MY MIND.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 6, "WAIT, WHY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "I'M JUST MESSING WITH YOU!*HERE'S MY BLESSING.*GOOD LUCK.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANK YOU SO MUCH!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "YEAH, FOR SURE.*NOW WE'RE SQUARE.", "OATHBIND", 4));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }


    /// <summary>
    /// Clears Chatter and records the answer. A second call with the opposite answer leaves both
    /// flags true until QuestionReset runs.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Yes == true) QYes = true;
        else QNo = true;
    }

    /// <summary>
    /// Only called from Awake, so the object is hidden or kept based on quest 41 as it stands when
    /// the component wakes.
    /// </summary>
    public void SpawnCheck()
    {
        if (GameMaster.GM.Save.Data.Quests[41] == SaveSystem.Quest.INACTIVE)
        {
            this.gameObject.SetActive(false);
        }
    }
}

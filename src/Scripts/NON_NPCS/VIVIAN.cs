/*
 * Drives one non-player character whose placement (POS_STATE) and saved quest stages decide
 * whether it appears, how it looks and what it says. Awake caches components and calls SpawnCheck,
 * which removes, moves or re-animates the instance for its placement. Chat and BONNIE_CHAT clear
 * the shared Chatter list and branch on placement and on stages in GameMaster.GM.Save.Data, often
 * writing the next stage first. They then call a builder that appends speech lines and passes
 * Chatter to UI.InitiateChat. Longer scenes run as coroutines that hold cutscene mode and wait for
 * UI.Typer to return to INACTIVE between chats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VIVIAN : MonoBehaviour
{
    private Interactable Int;
    /// <summary>
    /// NPC component on the same object; Chat and ReactEmote use it to turn the character toward
    /// the player.
    /// </summary>
    private NPC NPCSettings;
    /// <summary>
    /// ID serves both as this character's index into Save.Data.Quests and as the first argument of
    /// UI.CreateSpeech for her own lines. GATE_TALK, OPEN_GATE and SpawnCheck also use the literal
    /// 3, which equals it, so a change to one has to be made to the others too.
    /// </summary>
    int ID = 3;
    string NameString = "VIVIAN";

    int QID;
    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so DICE is 0 to 99. It is rolled
    /// on the first greeting of a placement and on every SWAMP event, and kept otherwise. Repeated
    /// talks therefore replay the same NormalLoop or SHOP_LOOP variant for the life of this
    /// component.
    /// </summary>
    int DICE;
    /// <summary>
    /// Greeted records that DICE has been rolled; Evented limits the STONE placement to one
    /// FireEvent for the life of this component.
    /// </summary>
    bool Greeted,GenericSaid,Evented;
    Animator Anim,EmoteAnim;


    /// <summary>
    /// Which of the character's placements this instance represents. Chat, EventCheck and
    /// SpawnCheck all branch on it.
    /// </summary>
    public enum STATUS
    {
        SWAMP,
        STONE,
        CRYPT_GATE,
        SHOP,
        BACKROOM,
    }
    /// <summary>
    /// Public, so each placed copy carries its own serialized value.
    /// </summary>
    public STATUS POS_STATE;



    /// <summary>
    /// FireEvent sets EVENTED while it picks a scene and resets it to OPEN on both of its exits, so
    /// after FireEvent the state is OPEN again. A value left at EVENTED from elsewhere, such as the
    /// inspector, makes EventCheck return false for SWAMP, STONE and CRYPT_GATE.
    /// </summary>
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED,
    }
    public EVENT_STATUS E_STATE;

    private enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special,
    }


    /// <summary>
    /// SpawnCheck reads Anim, so the component lookups must come first. SpawnCheck may deactivate
    /// this object during Awake. Within this class it is called only from here, so stage changes
    /// made while the instance is active do not re-apply it.
    /// </summary>
    void Awake()
    {
        Int = this.GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }

    /// <summary>
    /// Shared buffer for every dialogue builder. Chat, BONNIE_CHAT and Reply clear it, the builders
    /// only append, and the coroutines clear it again only after UI.Typer is back to INACTIVE. A
    /// builder called without an earlier Clear would send along lines left from the previous chat.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    NPC.QuestionState Question;
    
    /// <summary>
    /// Clears both reply flags. Reply only ever sets one of them.
    /// </summary>
    void QuestionReset() { QYes = false; QNo = false; }

    /// <summary>
    /// Entry point for talking to this character. After clearing Chatter it branches on POS_STATE
    /// and quest stages. Several branches write a new stage before the dialogue, so the next talk
    /// already takes the following branch.
    /// </summary>
    public void Chat()
    { 
        Chatter.Clear();
        switch(POS_STATE) {
            case STATUS.SWAMP:
                // This switch has only a default arm, so every value of quest slot 16 takes the
                // same SWAMP path.
                switch(GameMaster.GM.Save.Data.Quests[16]) {
                    default:
                        // Order of checks: the note while the own quest is LOCKED wins over the
                        // slot-38 boss scene, which wins over events and small talk.
                        if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED) {
                            VIVIAN_NOTE();
                        } else if(GameMaster.GM.Save.Data.Quests[38] == SaveSystem.Quest.STAGE4) {
                            // The flag is written before the coroutine starts, so the full
                            // URSYLA_FIGHT scene plays once and every later talk in this state
                            // goes straight to URSYLA_SKIP.
                            if(GameMaster.GM.Save.Data.NON_NPC_QUESTS[10] == SaveSystem.Quest.QUESTCOMPLETE) {
                                StartCoroutine(URSYLA_SKIP());
                            } else {
                                GameMaster.GM.Save.Data.NON_NPC_QUESTS[10] = SaveSystem.Quest.QUESTCOMPLETE;
                                StartCoroutine(URSYLA_FIGHT());
                            }
                        } else {
                            NPCSettings.FacePlayer();
                            // An event re-rolls DICE each time, so small talk after an event may
                            // use a different variant.
                            if(EventCheck()) {
                                DICE = UnityEngine.Random.Range(0,100);
                                Greeted = true;
                                FireEvent();
                            } else {
                                if(!Greeted) {
                                    DICE = UnityEngine.Random.Range(0,100);
                                    Greeted = true;
                                    NormalLoop();
                                } else {
                                    // A repeat greeting reopens E_STATE and replays the variant
                                    // chosen by the DICE already rolled.
                                    E_STATE = EVENT_STATUS.OPEN;
                                    NormalLoop();
                                }
                            }

                        }
                        break;
                }
                break;
            // BACKROOM progress uses quest slot 16, not this character's own slot. STAGE5 and
            // STAGE7 are advanced before their dialogue, so POWER_NEEDED and LET_US_GO each play
            // once, and later talks get ANY_LUCK or the STAGE8 exchange. Unlisted stages queue no
            // dialogue; SpawnCheck deactivates this placement for exactly those stages.
            case STATUS.BACKROOM:
                switch(GameMaster.GM.Save.Data.Quests[16]) {
                    case SaveSystem.Quest.STAGE5:
                        GameMaster.GM.Save.Data.Quests[16] = SaveSystem.Quest.STAGE6;
                        POWER_NEEDED();
                        break;
                    case SaveSystem.Quest.STAGE6:
                        ANY_LUCK();
                        break;
                    case SaveSystem.Quest.STAGE7:
                        GameMaster.GM.Save.Data.Quests[16] = SaveSystem.Quest.STAGE8;
                        LET_US_GO();
                        break;
                    case SaveSystem.Quest.STAGE8:
                        // The STAGE8 lines are built inline and the stage is left unchanged, so
                        // they repeat on every talk at STAGE8.
                        Chatter.Add(UI.CreateSpeech(1,0,"HOW LONG DO YOU THINK IT WILL*TAKE TO GET READY?","BELLE",8));
                        Chatter.Add(UI.CreateSpeech(ID,3,"DEPENDS.",NameString,7));
                        Chatter.Add(UI.CreateSpeech(1,5,"ON WHAT?","BELLE",8));
                        Chatter.Add(UI.CreateSpeech(ID,3,"HOW MUCH YOU DISTRACT ME!",NameString,7));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    // STAGE9, STAGE10 and QUESTCOMPLETE all share GO_ON_THEN.
                    case SaveSystem.Quest.STAGE9:
                        GO_ON_THEN();
                        break;
                    case SaveSystem.Quest.STAGE10:
                        GO_ON_THEN();
                        break;
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        GO_ON_THEN();
                        break;
                }
                break;
            // EventCheck returns false for SHOP, so this placement only rolls DICE once and plays
            // SHOP_LOOP.
            case STATUS.SHOP:
                if(!Greeted) {
                    DICE = UnityEngine.Random.Range(0,100);
                    Greeted = true;
                }
                SHOP_LOOP();
                break;
            // SpawnCheck keeps the STONE instance only if the own quest was LOCKED at Awake, so
            // STAGE0 and later are reached only after DESTONE has run on this same instance.
            // Evented then allows a single FireEvent.
            case STATUS.STONE:
                switch(GameMaster.GM.Save.Data.Quests[ID]) {
                    case SaveSystem.Quest.LOCKED:
                        StartCoroutine(DESTONE());
                        break;
                    case SaveSystem.Quest.STAGE0:
                        POST_STONE();
                        break;
                    default:
                        if(!Greeted) {
                            DICE = UnityEngine.Random.Range(0,100);
                            Greeted = true;
                        }
                        if(EventCheck() && !Evented) {
                            Evented = true;
                            FireEvent();
                        } else {
                            NormalLoop();
                        }
                        break;
                }
                break;
            // Every gate behaviour, including the rose threshold, lives in GATE_TALK and
            // OPEN_GATE.
            case STATUS.CRYPT_GATE:
                GATE_TALK();
                break;
        }


    }

    /// <summary>
    /// Short path into the slot-38 boss fight once its scene has been seen. It switches on cutscene
    /// mode and calls ScreenTransition(true), then waits a second. It then moves the player to a
    /// fixed point, forces a room check, starts the music and spawns the boss. Finally it calls
    /// ScreenTransition(false) and waits again before releasing cutscene mode.
    /// </summary>
    IEnumerator URSYLA_SKIP()
    {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.UI.ScreenTransition(true);
        yield return new WaitForSeconds(1.0f);
        GameMaster.GM.PC.transform.position = new Vector3(-142,256,0);
        GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
        GameMaster.GM.BGM.PlayTune(72);
        // Resources.Load finds the prefab by path at run time. The new instance is parented under
        // the active room's ACTIVE_Obs object rather than left at the scene root.
        Instantiate(Resources.Load<GameObject>("BOSSES/URSYLA"),new Vector3(32,250,0),this.transform.rotation).transform.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;

        GameMaster.GM.UI.ScreenTransition(false);
        yield return new WaitForSeconds(1.0f);

        GameMaster.GM.CUTSCENE(false);
    }

    /// <summary>
    /// First-time version of the boss scene. Two CG images are each followed by their own chat. The
    /// player is moved while the first image is up, and the boss is spawned at the same position
    /// URSYLA_SKIP uses.
    /// </summary>
    IEnumerator URSYLA_FIGHT()
    {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.UI.ScreenTransition(true);
        yield return new WaitForSeconds(1.0f);
        GameMaster.GM.CG.INITIATE(113,Vector2.up*24,COLOR_CONTROL.CG_STATE.STAGE1);

        GameMaster.GM.UI.ScreenTransition(false);
        yield return new WaitForSeconds(1.0f);
        GameMaster.GM.PC.transform.position = new Vector3(-142,256,0);
        GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(38,2,"COME OUT,*YOU LITTLE WITCH!*I WANT MY TITLE BACK!","URSYLA",6));
        Chatter.Add(UI.CreateSpeech(1,6,"URSYLA?*WHAT ARE YOU DOING HERE?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(38,1,"I FINALLY FOUND WHERE SHE*LIVES. . .*THAT LITTLE WITCH THAT*STOLE MY TITLE.*YOU SHOULD GO HOME,*BUMPKIN.*THIS IS BETWEEN THE TWO OF*US AND I'M GOING*TO END HER.","URSYLA",6));
        Chatter.Add(UI.CreateSpeech(1,2,". . .*I'M NOT GOING TO LET YOU*TOUCH VIVIAN.","BELLE",8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

        // Each chat is waited out frame by frame until UI.Typer reports INACTIVE. Only then is
        // Chatter cleared and refilled, so the second batch is not built while the first is still
        // in use.
        while(GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        Chatter.Clear();
        GameMaster.GM.BGM.PlayTune(72);
        GameMaster.GM.CG.INITIATE(114,Vector2.up*24,COLOR_CONTROL.CG_STATE.STAGE1);

        Chatter.Add(UI.CreateSpeech(38,2,"SO YOU KNEW HER!?*ALL THIS TIME YOU KNEW AND*YOU HID HER FROM ME?*YOU,*AN UNGIFTED,*WOULD STAND IN THE WAY OF*MY TITLE AND THE*NEW DAWN?!","URSYLA",6));
        Chatter.Add(UI.CreateSpeech(1,10,"YEAH.*I WOULD.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(38,2,"HOPE IT'S WORTH LOSING YOUR*HEAD OVER!","URSYLA",6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while(GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

        // CLOSE_CG runs after ScreenTransition(true) and its one-second wait, and the boss is
        // spawned before the screen transitions back.
        GameMaster.GM.UI.ScreenTransition(true);
        yield return new WaitForSeconds(1.0f);
        GameMaster.GM.CG.CLOSE_CG();
        Instantiate(Resources.Load<GameObject>("BOSSES/URSYLA"),new Vector3(32,250,0),this.transform.rotation).transform.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;

        GameMaster.GM.UI.ScreenTransition(false);
        yield return new WaitForSeconds(1.0f);

        GameMaster.GM.CUTSCENE(false);
    }

    /// <summary>
    /// Alternative dialogue whose replies are spoken as BONNIE. For STONE it follows Chat's stage
    /// split: LOCKED starts DESTONE, and STAGE0 and later get fixed lines. Every other placement
    /// ignores POS_STATE and only checks whether the own quest is LOCKED, then shows either the
    /// note text or the complaint lines.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        if(POS_STATE == STATUS.STONE) {
            switch(GameMaster.GM.Save.Data.Quests[ID]) {
                case SaveSystem.Quest.LOCKED:
                    StartCoroutine(DESTONE());
                    break;
                case SaveSystem.Quest.STAGE0:
                    Chatter.Add(UI.CreateSpeech(2,9,"SOO. . .*YOU EAT GRASS OFTEN?","BONNIE",6));
                    Chatter.Add(UI.CreateSpeech(ID,1,"IF YOU WANT TO TRY IT I'D*BE HAPPY TO OBLIDGE.",NameString,7));
                    Chatter.Add(UI.CreateSpeech(2,0,"YOU SURE TALK BIG.","BONNIE",6));
                    Chatter.Add(UI.CreateSpeech(ID,1,"I'M TRYING TO THINK!",NameString,7));
                    Chatter.Add(UI.CreateSpeech(2,7,"ABOUT THE BENEFITS OF*BEING A HERBIVORE?","BONNIE",6));
                    Chatter.Add(UI.CreateSpeech(ID,1,"NO!*WHAT THOSE GRAVEN WERE*AFTER YOU ABSOLUTE*PEST!",NameString,7));
                    Chatter.Add(UI.CreateSpeech(ID,1,"ONE OF THEM USES ILLUSIONS.*THAT'S INCREDIBLY TRICKY*MAGIC BUT THEY COMBINED IT.",NameString,7));
                    Chatter.Add(UI.CreateSpeech(ID,1,"THEY MADE REAL OBJECTS SOMEHOW*MIXED AMONG THEIR*ILLUSIONS.",NameString,7));
                    Chatter.Add(UI.CreateSpeech(ID,1,"IF THEY HAD WANTED TO KILL*ME I'D PROBABLY BE DEAD.",NameString,7));
                    Chatter.Add(UI.CreateSpeech(2,0,"AND INSTEAD HERE YOU ARE*FACE FIRST IN THE DIRT*ALIVE AND WELL.","BONNIE",6));
                    Chatter.Add(UI.CreateSpeech(ID,1,"GO AWAAAY.",NameString,7));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    break;
                // Used for every stage after STAGE0; the same lines are repeated in the non-STONE
                // branch below.
                default:
                    Chatter.Add(UI.CreateSpeech(ID,2,"CAN YOU NOT BE HERE?",NameString,7));
                    Chatter.Add(UI.CreateSpeech(2,8,"WHAT'S YOUR PROBLEM?","BONNIE",6));
                    Chatter.Add(UI.CreateSpeech(ID,3,"YOU STOLE AN ARTIFACT FROM*THE GRAVE.*YOU HAVE A TARGET ON YOUR*BACK BIG ENOUGH THAT*APPARENTLY HYRAIN IS ON*ITS WAY.",NameString,7));
                    Chatter.Add(UI.CreateSpeech(ID,0,"YOU ARE THE DEFINITION OF A*TROUBLE MAGNET, AND I GOT MY*OWN PROBLEMS THANK YOU.",NameString,7));
                    Chatter.Add(UI.CreateSpeech(2,0,"OH YEAH?*WHAT'S A KID LIKE YOU GOT TO*WORRY ABOUT?","BONNIE",6));
                    Chatter.Add(UI.CreateSpeech(ID,3,"OH!*I DUNNO.*LEMME THINK.*PRANKED A SCALE AND GOT*CURSED INTO BEING A CHILD.",NameString,7));
                    Chatter.Add(UI.CreateSpeech(ID,3,"I COUNTERSPELLED SOME DUMB*WITCH, AND ACCIDENTALLY BECAME*A TITLED.",NameString,7));
                    Chatter.Add(UI.CreateSpeech(ID,3,"SOME GRAVEN,*WHO I STILL NEED TO GO DEAL*WITH,*TURNED ME INTO STONE TO SAVE*ME FOR LATER FOR WHO*KNOWS WHAT.",NameString,7));
                    Chatter.Add(UI.CreateSpeech(ID,3,"AND THEN YOU WON'T LEAVE*ME ALONE.",NameString,7));
                    Chatter.Add(UI.CreateSpeech(2,0,"YOU GOT HECK OF A MOUTH,*FOR A BRAT.","BONNIE",6));
                    Chatter.Add(UI.CreateSpeech(ID,5,"BEAT IT!",NameString,7));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    break;                    
            }
        } else {
            // Outside the STONE placement the note text is shown only while the own quest is
            // LOCKED.
            if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED) {
                Chatter.Add(UI.CreateSpeech(0,0,"OUT INVESTIGATING ALL THE*UGLY NEW GROWTH IN THE SWAMP.*IF YOU'RE THAT STINKIN'*GARDENER, I'M COMING FOR YOU.*EVERYONE ELSE, GO AWAY!","",0));
                Chatter.Add(UI.CreateSpeech(2,0,"SOUNDS LIKE MOONSHINE MADE*A NEW FRIEND.","BONNIE",6));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            } else {
                Chatter.Add(UI.CreateSpeech(ID,2,"CAN YOU NOT BE HERE?",NameString,7));
                Chatter.Add(UI.CreateSpeech(2,8,"WHAT'S YOUR PROBLEM?","BONNIE",6));
                Chatter.Add(UI.CreateSpeech(ID,3,"YOU STOLE AN ARTIFACT FROM*THE GRAVE.*YOU HAVE A TARGET ON YOUR*BACK BIG ENOUGH THAT*APPARENTLY HYRAIN IS ON*ITS WAY.",NameString,7));
                Chatter.Add(UI.CreateSpeech(ID,0,"YOU ARE THE DEFINITION OF A*TROUBLE MAGNET, AND I GOT MY*OWN PROBLEMS THANK YOU.",NameString,7));
                Chatter.Add(UI.CreateSpeech(2,0,"OH YEAH?*WHAT'S A KID LIKE YOU GOT TO*WORRY ABOUT?","BONNIE",6));
                Chatter.Add(UI.CreateSpeech(ID,3,"OH!*I DUNNO.*LEMME THINK.*PRANKED A SCALE AND GOT*CURSED INTO BEING A CHILD.",NameString,7));
                Chatter.Add(UI.CreateSpeech(ID,3,"I COUNTERSPELLED SOME DUMB*WITCH, AND ACCIDENTALLY BECAME*A TITLED.",NameString,7));
                Chatter.Add(UI.CreateSpeech(ID,3,"SOME GRAVEN,*WHO I STILL NEED TO GO DEAL*WITH,*TURNED ME INTO STONE TO SAVE*ME FOR LATER FOR WHO*KNOWS WHAT.",NameString,7));
                Chatter.Add(UI.CreateSpeech(ID,3,"AND THEN YOU WON'T LEAVE*ME ALONE.",NameString,7));
                Chatter.Add(UI.CreateSpeech(2,0,"YOU GOT HECK OF A MOUTH,*FOR A BRAT.","BONNIE",6));
                Chatter.Add(UI.CreateSpeech(ID,5,"BEAT IT!",NameString,7));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            }
        }
    }
    /// <summary>
    /// Used while the own quest is LOCKED in SWAMP, the same case where SpawnCheck sets the NOTE
    /// animation. The first line uses speaker 0 and an empty name rather than ID and NameString.
    /// </summary>
    void VIVIAN_NOTE()
    {
        Chatter.Add(UI.CreateSpeech(0,0,"OUT INVESTIGATING ALL THE*UGLY NEW GROWTH IN THE SWAMP.*IF YOU'RE THAT STINKIN'*GARDENER, I'M COMING FOR YOU.*EVERYONE ELSE, GO AWAY!","",0));
        Chatter.Add(UI.CreateSpeech(1,7,"WELL. . .*SHE SEEMS FRIENDLY.*MUST BE SOMEWHERE DEEPER IN*THE SWAMP.","BELLE",8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Picks one of three scripts from DICE: 66 to 99 (34 values) the first, 33 to 65 the second, 0
    /// to 32 the third. Example: DICE 40 fails the first test and passes DICE &gt;= 33, so the
    /// middle script plays.
    /// </summary>
    void SHOP_LOOP()
    {
        if(DICE >= 66) {
            Chatter.Add(UI.CreateSpeech(ID,3,"THIS WOMAN IS SO TIRESOME,*THINKING SHE CAN TRICK ME*LIKE I'M SOME STUPID CHILD.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,7,". . . AREN'T YOU A CHILD?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"UGH!*HAVEN'T WE BEEN OVER THIS?*LOOK, I NEED TO GET GOING*BEFORE ANYONE SEES ME.",NameString,7));
        } else if(DICE >= 33) {
            Chatter.Add(UI.CreateSpeech(ID,2,"WHEN I GET MY MAGIC BACK, I'M*GOING TO RUN THIS SWINDLER OUT*OF BUSINESS.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,5,"GET YOUR MAGIC BACK?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"I'M A LOREN AND I'M UNDERAGE.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,7,"RIGHT,*BUT TO GET IT BACK YOU HAD TO*HAVE HAD IT BEFORE.","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,". . .*THIS IS TEMPORARY.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,4,"WELL, OF COURSE!*WE ALL GROW UP!*DON'T WORRY, YOU'LL BE GROWN*UP BEFORE YOU KNOW IT!","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"I HATE YOU.",NameString,7));
        } else {
            Chatter.Add(UI.CreateSpeech(ID,0,"WHAT DO YOU THINK?*ANYTHING WORTH EATING?",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,4,"YOU COULD TRY SOMETHING FROM*CLAIRE.*EVERYTHING SHE MAKES IS GREAT.","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"WHAT IS WITH YOU AND JUMPING*INTO PEOPLES CONVERSATIONS?!",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,0,"WHO WERE YOU TALKING TO?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,0,". . . NO ONE.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,5,". . .","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,". . .",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,7,". . .","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"WHAT?",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,0,"ARE YOU OK?*DO YOU NEED ME TO GET*SOMEONE?*YOUR PARENTS, MAYBE?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,5,"QUIT PATRONIZING ME!*I'M NOT A DARN CHILD!",NameString,7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Four bands of 25 values each: 75 to 99, 50 to 74, 25 to 49 and 0 to 24. Example: DICE 60
    /// fails the first test and takes the second script. Being public, it appends to Chatter as-is
    /// and relies on the caller having cleared it.
    /// </summary>
    public void NormalLoop()
    {
        if(DICE >= 75) {
            Chatter.Add(UI.CreateSpeech(1,0,"AREN'T YOU A LITTLE YOUNG*TO LIVE OUT HERE ALL ALONE?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,5,"DON'T EVEN GET ME STARTED!",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,5,"WHERE ARE YOUR PARENTS?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,". . .*I'M NOT TALKING ABOUT THIS.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,7,"SERIOUSLY,*WHAT ARE YOU DOING ALL THE*WAY OUT HERE ALONE?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,0,"I'M NOT ALONE.*PLUS, I'M OLD ENOUGH TO LIVE*ON MY OWN, ALRIGHT?",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,7,"BUT. . .*AREN'T YOU LIKE. . .*TWELVE?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"NEVER ASK A LADY HER AGE.*DON'T YOU KNOW IT'S RUDE?",NameString,7));
        } else if(DICE >= 50) {
            Chatter.Add(UI.CreateSpeech(ID,2,"I'LL MAKE HER PAY. . .*ONE OF THESE DAYS. . .",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,5,"WHO?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,5,"YOU!*IF YOU KEEP SNEAKING UP*ON ME!",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,6,"BUT I WASN'T SNEAKING!","BELLE",8));
            Chatter.Add(UI.CreateSpeech(1,5,"WHO ARE YOU SO UPSET ABOUT?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"THE PERSON WHO MADE ME*INTO THIS. . .*THIS SASSY LOST CHILD.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,0,"YOU SHOULDN'T BE MAD AT*YOUR MOTHER.*HAVE YOU THOUGHT ABOUT*TALKING TO HER?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,5,"WHAT?*I DON'T MEAN LIKE THAT,*BELL-FOR-BRAINS!*MAGIC!",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,6,"OHHH.*WAIT,*YOU CAN TURN PEOPLE INTO*CHILDREN WITH MAGIC?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"APPARENTLY!",NameString,7));
        } else if(DICE >= 25) {
            Chatter.Add(UI.CreateSpeech(ID,0,"OH GREAT,*IT'S YOU.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,4,"WELL, THAT SURE MAKES ME*FEEL WELCOME.","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"NO, SERIOUSLY.*I WAS WORRIED IT WAS THAT*TITLED AGAIN.",NameString,7));
            Chatter.Add(UI.CreateSpeech(ID,0,"OH, BUT I GUESS IT'S*'SUBTITLED' NOW.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,5,"WHY IS A SUBTITLED LOOKING*FOR YOU?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,4,"ACCIDENTALLY TOOK HER TITLE.*SHE'S A BIT MIFFED ABOUT THE*WHOLE THING.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,6,"WAIT, YOU EXPECT ME TO*BELIEVE YOU ARE A TITLED?!","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"I DON'T CARE WHAT YOU BELIEVE.*THAT HAUGHTY WITCH WON'T LEAVE*ME ALONE!",NameString,7));
        } else {
            Chatter.Add(UI.CreateSpeech(ID,2,"SO?*LOOK, JUST BECAUSE OF THE*BELL WE CAN'T KNOW FOR*SURE.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,0,"KNOW WHAT FOR SURE?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,5,"DO YOU EVEN KNOCK!",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,5,"YOU'RE OUTSIDE.","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"I'D SAY I NEED TO PUT A*BELL ON YOU, BUT THAT'D BE*REDUNDANT.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,7,"WHO WERE YOU TALKING TO*BEFORE?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"NO ONE.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,5,"SO TO YOURSELF?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,"NO.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,7,"BUT YOU JUST SAID YOU WEREN'T*TALKING TO SOMEONE.","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,". . .*IT'S MY NAP TIME.*GOODNIGHT.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,6,"OH,*OK!*SORRY, SLEEP WELL.","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,3,". . . UGH. . .",NameString,7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Sends Chatter as it stands, without adding or clearing any lines.
    /// </summary>
    void Greet()
    {
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Only turns the character toward the player through NPC.FacePlayer.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Decides whether Chat runs FireEvent instead of small talk. SHOP never has events, and
    /// BACKROOM has one until quest slot 16 is QUESTCOMPLETE. Other placements check in order.
    /// EVENTED blocks everything, and the dating-advice step (slot 17 at STAGE1 with
    /// DATING_ADVICE[1] still 0) wins next. Otherwise, and only once slot 2 is not LOCKED, the own
    /// stage decides.
    /// </summary>
    public bool EventCheck()
    {
        switch(POS_STATE) {
            case STATUS.SHOP:
                return false;
            case STATUS.BACKROOM:
                if(GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.QUESTCOMPLETE) {
                    return false;
                }else{
                    return true;
                }
            default:
                if(E_STATE == EVENT_STATUS.EVENTED) {
                    return false;
                } else {
                    if(GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1) {
                        if(GameMaster.GM.Save.Data.DATING_ADVICE[1] == 0) {
                            return true;
                        }
                    }
                    if(GameMaster.GM.Save.Data.Quests[2] != SaveSystem.Quest.LOCKED) {
                        // Own stages STAGE0 to STAGE3 and STAGE5 to STAGE7 return true. LOCKED,
                        // STAGE4, STAGE8 and values without a case return false. QUESTCOMPLETE
                        // returns true only while slot 16 is at STAGE4, the point at which
                        // FireEvent moves it to STAGE5. Keep this list in step with FireEvent's
                        // switch.
                        switch(GameMaster.GM.Save.Data.Quests[ID]) {
                            default:
                                break;
                            case SaveSystem.Quest.LOCKED:
                                break;
                            case SaveSystem.Quest.STAGE0:
                                return true;
                            case SaveSystem.Quest.STAGE1:
                                return true;
                            case SaveSystem.Quest.STAGE2:
                                return true;
                            case SaveSystem.Quest.STAGE3:
                                return true;
                            case SaveSystem.Quest.STAGE4:
                                break;
                            case SaveSystem.Quest.STAGE5:
                                return true;
                            case SaveSystem.Quest.STAGE6:
                                return true;
                            case SaveSystem.Quest.STAGE7:
                                return true;
                            case SaveSystem.Quest.STAGE8:
                                break;
                            case SaveSystem.Quest.QUESTCOMPLETE:
                                if(GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.STAGE4) {
                                    return true;
                                }
                                break;
                        }
                    }

                    return false;
                }
        }
    }

    /// <summary>
    /// Plays the scene that matches the current checks and advances quest stages. The dating-advice
    /// step has priority and returns early. Otherwise the own quest stage selects a scene, usually
    /// writing the next stage before the lines are queued so a repeat talk moves on.
    /// </summary>
    void FireEvent()
    {
        // With the quest helper option ON the first child object is deactivated; OFF and any other
        // value leave it alone.
        switch(GameMaster.GM.Save.PlayerOptions.QUEST_HELPER) {
            case SaveSystem.TOGGLE.OFF:
                break;
            case SaveSystem.TOGGLE.ON:
                this.transform.GetChild(0).gameObject.SetActive(false);
                break;
            default:
                break;
        }

        if(E_STATE == EVENT_STATUS.OPEN) {
            if(GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1) {
                // DATING_ADVICE[1] is marked COLLECTED before the lines are built, so EventCheck's
                // dating test fails on later talks and the own quest stages take over.
                if(GameMaster.GM.Save.Data.DATING_ADVICE[1] == 0) {
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[1] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                    E_STATE = EVENT_STATUS.OPEN;
                    return;
                }
            }
            // Each handled case sets EVENTED before writing a stage or building lines.
            switch(GameMaster.GM.Save.Data.Quests[ID]) {
                default:
                    break;
                case SaveSystem.Quest.LOCKED:
                    break;
                // STAGE1 is written before QUEST_START, which may overwrite it at once. Example:
                // with COLLECTION[19] collected and ROSE_COUNT 75 it ends at STAGE4; collected
                // with 40 roses it ends at STAGE3; not collected it stays at STAGE1.
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    QUEST_START();
                    break;
                // With COLLECTION[19] collected the stage moves to STAGE3, and CRYSTAL_TURN_IN
                // raises it to STAGE4 if 70 roses are held. Otherwise the stage stays and only the
                // reminder plays.
                case SaveSystem.Quest.STAGE1:
                    if(GameMaster.GM.Save.Data.COLLECTION[19] == SaveSystem.COLLECTABLE.COLLECTED) {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                        CRYSTAL_TURN_IN();
                    } else {
                        E_STATE = EVENT_STATUS.EVENTED;
                        CRYSTAL_NEEDED();
                    }
                    break;
                case SaveSystem.Quest.STAGE2:
                    break;
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // 70 is the rose threshold also used in QUEST_START and CRYSTAL_TURN_IN and
                    // quoted in the spoken lines, so change them together.
                    if(GameMaster.GM.Save.ROSE_COUNT() >= 70) {
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
                        RETURN_ROSES();
                    } else {
                        ROSE_WAIT();
                    }
                    break;
                case SaveSystem.Quest.STAGE4:
                    break;
                // STAGE5 and STAGE6 play their lines without changing any stage.
                case SaveSystem.Quest.STAGE5:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GO_IN();
                    break;
                case SaveSystem.Quest.STAGE6:
                    E_STATE = EVENT_STATUS.EVENTED;
                    AWKAWRD();
                    break;
                case SaveSystem.Quest.STAGE7:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // QUESTCOMPLETE is written before ROSE_OVER, so the next talk falls to the
                    // QUESTCOMPLETE case below.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                    ROSE_OVER();
                    break;
                // After the own quest is complete, talking here moves quest slot 16 from STAGE4 to
                // STAGE5. That is the first stage for which SpawnCheck keeps the BACKROOM
                // placement and Chat plays POWER_NEEDED there.
                case SaveSystem.Quest.QUESTCOMPLETE:
                    if(GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.STAGE4) {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[16] = SaveSystem.Quest.STAGE5;
                        HELP_REQUEST();
                    }
                    break;
            }
        }

        // Reached after every case, so E_STATE ends OPEN whatever ran.
        E_STATE = EVENT_STATUS.OPEN;
    }

    /// <summary>
    /// Reminder for own STAGE6; no stage is written.
    /// </summary>
    void AWKAWRD()
    {
        Chatter.Add(UI.CreateSpeech(ID,2,"YOU AREN'T CURSED?!*HUH.",NameString,7));
        Chatter.Add(UI.CreateSpeech(ID,2,"*SOOO. . .*ANYTHING ON THE OTHER SIDE OF*THAT PORTAL?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,2,"I'M WORKING ON IT.","BELLE",8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Lines for the STAGE7 step; FireEvent has already written QUESTCOMPLETE.
    /// </summary>
    void ROSE_OVER()
    {
        Chatter.Add(UI.CreateSpeech(1,2,"YOU KNEW, DIDN'T YOU?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,0,"KNEW WHAT?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"WHERE YOU WERE GOING TO SEND ME!*WHO JUST THREW ME OUT A WINDOW?!","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,4,"PFT!*HAHA!*SHE THREW YOU OUT A WINDOW?*THAT'S AMAZING.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,2,"THIS ISN'T FUNNY!","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,4,"IT'S ACTUALLY PRETTY HILARIOUS.*DON'T TAKE IT SO PERSONALLY.*WHAT'S A COUPLE ANGRY SCALES*BETWEEN FRIENDS?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,2,"YOU CAN TEST YOUR NEXT GATE*YOURSELF.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,4,"DON'T COME BACK TOO SOON!",NameString,7));        
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Lines only; FireEvent has already marked DATING_ADVICE[1] before calling this.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID,3,"WHAT ARE YOU DOING?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"OH, NOTHING.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,3,"JUST TELL ME.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"A FRIEND OF MINE ASKED ME TO*ASK AROUND FOR DATING*ADVICE.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,3,"DON'T.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"DON'T WHAT?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,3,"DON'T DATE.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"WHY?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"IF HE'S THIS SQUIRRELY IT'S*PROBABLY GOING TO BE A*DISASTER.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,7,"AND THIS WAS WHY I DIDN'T*WANT TO ASK YOU.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,0,"HAPPY TO HELP!",NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Explains the request. If COLLECTION[19] is already collected it goes straight on: with 70 or
    /// more roses it writes STAGE4 and uses the hand-over lines, and with fewer it writes STAGE3
    /// and asks for roses. If the item is not collected nothing extra is added and FireEvent's
    /// STAGE1 stands.
    /// </summary>
    void QUEST_START()
    {
        Chatter.Add(UI.CreateSpeech(ID,0,"HEARD YOU GOT REVENGE ON*THOSE GRAVEN FOR ME.*THANKS.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,5,"YOU'RE WELCOME?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"I STUDIED THAT GATE WHILE*YOU WERE GONE.",NameString,7));
        Chatter.Add(UI.CreateSpeech(ID,2,"DID YOU KNOW GATES AND*TELEPORTATION TECHNOLOGY ARE*BASICALLY LOST TO HISTORY?",NameString,7));
        Chatter.Add(UI.CreateSpeech(ID,2,"I THINK WITH MY STUDIES OF*THAT FUNCTIONING ONE, WE*COULD BUILD THE FIRST WORKING*MODERN GATE.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"THIS SOUNDS LIKE A BAD IDEA.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,4,"WHAT DO YOU MEAN!?*IF WE GET THIS WORKING,*THEN WHO CARES ABOUT THE SEAS?*WE JUST TELEPORT PAST THEM.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"FAIR.*HOW CAN I HELP?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"I'LL NEED A BIG CRYSTAL OR*ORB TO SIPHON MAGICAL*ENERGY INTO AND, UM. . .*I FIGURE 70 ARDEL ROSES TO*POWER THE THING.*JUST TO BE SAFE.",NameString,7));
        // Both writes happen before the single InitiateChat at the end, so the stage is already
        // saved in Data when the lines appear.
        if(GameMaster.GM.Save.Data.COLLECTION[19] == SaveSystem.COLLECTABLE.COLLECTED) {
            if(GameMaster.GM.Save.ROSE_COUNT() >= 70) {
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
                Chatter.Add(UI.CreateSpeech(1,5,"I'VE GOT THE ROSES.*WOULD THIS THING WORK AS THE*ORB?","BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID,4,"WHAT ARE YOU, SOME KINDA*HOARDER?*WHO JUST CARRIES ALL THAT*JUNK AROUND?",NameString,7));
                Chatter.Add(UI.CreateSpeech(1,2,"HEY!","BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID,0,"YOU JUST HAPPENED TO BUY IT*BY CHANCE, DIDN'T YOU?",NameString,7));
                Chatter.Add(UI.CreateSpeech(1,8,". . . NO. . .","BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID,2,"ANYWAYS, I'LL GET TO WORK*THROWING IT ALL TOGETHER.*I'LL SEND YOU A LETTER WHEN IT'S*READY FOR TESTING.",NameString,7));
            } else {
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                Chatter.Add(UI.CreateSpeech(1,5,"WOULD THIS THING WORK AS*THE ORB?","BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID,4,"WHO JUST CARRIES ALL THAT*JUNK AROUND?",NameString,7));
                Chatter.Add(UI.CreateSpeech(1,2,"HEY!","BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID,0,"YOU JUST HAPPENED TO BUY IT*BY CHANCE, DIDN'T YOU?",NameString,7));
                Chatter.Add(UI.CreateSpeech(1,8,". . . NO. . .","BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID,2,". . .*IT DOESN'T MATTER.*NOW WE JUST NEED 70 ROSES.",NameString,7));
            }
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }
    /// <summary>
    /// Lines for own STAGE5; no stage is written, so they repeat until the stage changes.
    /// </summary>
    void GO_IN()
    {
        Chatter.Add(UI.CreateSpeech(1,0,"DOES IT WORK?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"NO CLUE.*WAS WAITING ON YOU TO TEST*IT.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,5,"WHY ME?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,6,"WHAT EVER DO YOU MEAN?*I'M JUST AN INNOCENT WEAK*CHILD.",NameString,7));
        Chatter.Add(UI.CreateSpeech(ID,6,"YOU WOULDN'T WANT ME IN*HARM'S WAY WOULD YOU?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,7,". . .*I'LL BE RIGHT BACK.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,4,"SAFE TRAVELS!",NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Plays while own STAGE3 holds with fewer than 70 roses; the stage stays at STAGE3.
    /// </summary>
    void ROSE_WAIT()
    {
        Chatter.Add(UI.CreateSpeech(ID,2,"ANY LUCK WITH THOSE ROSES?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,5,"I DON'T HAVE 70 YET.*WHY DO YOU NEED THAT MANY*AGAIN?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,3,"DON'T YOU LISTEN WHEN PEOPLE*TALK TO YOU?",NameString,7));
        Chatter.Add(UI.CreateSpeech(ID,3,"I'M GOING TO USE THEIR MAGIC*TO POWER THE GATE, SINCE I*DON'T HAVE MY OWN.",NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Lines for the STAGE3 to STAGE4 step; FireEvent writes the stage before calling this.
    /// </summary>
    void RETURN_ROSES()
    {
        Chatter.Add(UI.CreateSpeech(ID,2,"FINALLY GET ALL THOSE ROSES*TOGETHER?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"HERE YOU GO.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"GREAT.*I'LL GET TO WORK THROWING IT*ALL TOGETHER.",NameString,7));
        Chatter.Add(UI.CreateSpeech(ID,2,"I'LL SEND YOU A LETTER WHEN IT'S*READY FOR TESTING.",NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Reminder for STAGE1 while COLLECTION[19] is not collected; the stage stays at STAGE1.
    /// </summary>
    void CRYSTAL_NEEDED()
    {
        Chatter.Add(UI.CreateSpeech(ID,0,"ANY LUCK FINDING A LARGE ORB*OR CRYSTAL?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"NOT YET.*I'M KEEPING AN EYE OUT.","BELLE",8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Called after FireEvent has written STAGE3. When ROSE_COUNT is 70 or more, the extra lines
    /// are added and STAGE4 is written after them, all before the single InitiateChat. Example:
    /// with 70 roses the quest reaches STAGE4 in this talk; with 69 it stays at STAGE3 and the next
    /// talk plays ROSE_WAIT.
    /// </summary>
    void CRYSTAL_TURN_IN()
    {
        Chatter.Add(UI.CreateSpeech(1,5,"THIS LOOK RIGHT?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"WHERE DID YOU EVEN GET THIS?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"IT WAS A PRIZE IN THE*PRIZEBOX.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"SERIOUSLY?*I DON'T TRUST THAT PRIZEMASTER.",NameString,7));
        Chatter.Add(UI.CreateSpeech(ID,2,"ANYWAY,*NOW WE WILL NEED 70 ROSES*AND I CAN COMPLETE THIS*THING.",NameString,7));
        // Same 70-rose threshold as FireEvent and QUEST_START.
        if(GameMaster.GM.Save.ROSE_COUNT() >= 70) {
            Chatter.Add(UI.CreateSpeech(1,5,"IS THIS ENOUGH?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,0,"OH!*PERFECT.*YOU'RE A LOT MORE USEFUL*THAN I EXPECTED.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,2,"HEY!","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,0,"THAT'S A COMPLIMENT.",NameString,7));
            Chatter.Add(UI.CreateSpeech(ID,2,"I'LL GET TO WORK THROWING IT*ALL TOGETHER.*I'LL SEND YOU A LETTER WHEN IT'S*READY FOR TESTING.",NameString,7));
            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// BACKROOM STAGE5 scene; Chat has already moved slot 16 to STAGE6. Lines with speaker 16 use
    /// the name JESS and the final argument 4.
    /// </summary>
    void POWER_NEEDED() 
    {
        Chatter.Add(UI.CreateSpeech(ID,4,"HAHAHAHAHAHA!",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,7,"IS SHE OK?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(16,1,"SHE'S BEEN LAUGHING LIKE THIS*FOR A WHILE.","JESS",4));
        Chatter.Add(UI.CreateSpeech(ID,4,"DO YOU TWO HAVE ANY IDEA*WHAT THIS IS?",NameString,7));
        Chatter.Add(UI.CreateSpeech(16,0,"MY ORIGINAL GUESS WAS A*TELEPORTATION GATE, BUT IT*SEEMS A BIT EXCESSIVE.","JESS",4));
        Chatter.Add(UI.CreateSpeech(16,0,"SO THEN I READ INTO THE MORE*THEORETICAL WORK OF THE*CRELONS.","JESS",4));
        Chatter.Add(UI.CreateSpeech(16,0,"GOING OFF YOUR REACTION TO IT,*I AM GUESSING MY SECOND*THEORY WAS CORRECT.","JESS",4));
        Chatter.Add(UI.CreateSpeech(1,5,"WHAT?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"THIS WAS CREATED BASED ON THE*MOST EXTREME OF THE CRELON'S*WORK - SOMETHING THAT BECAME A*BANNED FIELD OF STUDY.*THE THEORY OF CROSS-WORLD*TELEPORTATION!",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,". . . WE SHOULDN'T HAVE*BUILT THIS.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,4,"ARE YOU JOKING?*THIS IS AMAZING!",NameString,7));
        Chatter.Add(UI.CreateSpeech(ID,4,"NO WONDER WHOEVER IS*BUILDING THESE IS SO*SECRETIVE ABOUT IT. . .",NameString,7));
        Chatter.Add(UI.CreateSpeech(ID,4,"SIGRID WOULD HAVE MADE THEM*HER PRIMARY FOCUS IF SHE EVER*CAUGHT WIND!",NameString,7));
        Chatter.Add(UI.CreateSpeech(16,0,". . . DO YOU THINK WE CAN*MAKE IT WORK?","JESS",4));
        Chatter.Add(UI.CreateSpeech(1,6,"JESS!*DIDN'T YOU HEAR WHAT SHE*JUST SAID?!","BELLE",8));
        Chatter.Add(UI.CreateSpeech(16,0,"THIS IS THE CULMINATION OF A*FAMILY'S LEGACY THAT DIED*OUT BEFORE THEIR WORK COULD*BE FINISHED. . .*AREN'T YOU EVEN A LITTLE*CURIOUS?","JESS",4));
        Chatter.Add(UI.CreateSpeech(1,7,"NO,*NOT AT ALL.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,3,"DON'T BE SUCH A WET*BLANKET.*LOOK, ALL WE NEED IS ENOUGH*POWER TO KICK THIS THING ON.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,3,". . . HOW MANY ROSES?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"ROSES?*THAT'S NOT GUNNA CUT IT.*I'M TALKING divine power.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,4,"OH!*YEAH!*NO PROBLEM!","BELLE",8));
        Chatter.Add(UI.CreateSpeech(1,7,"LET ME JUST SEND ARMADEL*HERSELF A QUICK LETTER.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"EH.*A scale WOULD BE FINE.*YOU'VE RUN INTO AT LEAST ONE*RIGHT?*TRY AND TRICK'EM INTO GIVING*YOU THEIR blessing.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"I'M NOT TRICKING ANYONE.*I'LL JUST ASK THEM.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"YEAH, YEAH.*COME OVER HERE, JESS.*WE HAVE A LOT TO TALK ABOUT.",NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// BACKROOM STAGE6 reminder; the stage is left unchanged here.
    /// </summary>
    void ANY_LUCK()
    {
        Chatter.Add(UI.CreateSpeech(ID,2,"YOU TRICK ANY OF THOSE STUPID*SCALES YET?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"DO YOU HAVE ANY RESPECT?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,3,"NOT REALLY.*THAT'S EARNED.*THE ONLY SCALE I KNOW IS A*VINDICTIVE SHUT IN.*ONCE I BREAK THIS CURSE, I'M*GETTING SOME PAYBACK.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,5,"YOU WERE CURSED BY A SCALE?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,3,"NO ONE SAID THEY WERE PERFECT.*ENOUGH TALKING -*GO GET A blessing ALREADY!",NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// BACKROOM STAGE7 scene; Chat has already written STAGE8 to slot 16.
    /// </summary>
    void LET_US_GO()
    {
        Chatter.Add(UI.CreateSpeech(1,0,"HERE.*OATHBIND OWED ME A FAVOR.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,4,"WHO DO YOU NOT KNOW?*FINALLY, WE CAN START*PREPARING THIS MONSTER OF A*GATE!",NameString,7));
        Chatter.Add(UI.CreateSpeech(16,0,"I WISH THE CRELONS WERE*HERE TO SEE THIS -*THEIR THEORIES APPLIED AND*FINALLY TESTED.","JESS",4));
        Chatter.Add(UI.CreateSpeech(ID,2,"IN THEIR HONORABLE MEMORY*AND WHATEVER.*YEAH YEAH.",NameString,7));
        Chatter.Add(UI.CreateSpeech(ID,4,"*LET'S PUNCH A HOLE IN*REALITY ALREADY.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,". . . THAT SOUNDS REALLY BAD.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(16,1,"I MEAN, WORST CASE. . .*I GUESS THE GATE PULLS THE*WHOLE WORLD THROUGH AND TWO*WORLDS COLLIDE.","JESS",4));
        Chatter.Add(UI.CreateSpeech(1,6,"ARE YOU SERIOUS!?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(16,0,"IT'S JUST A THEORY.*AS FAR AS WE KNOW, THEIR*THEORIES HAVE NEVER BEEN*SUCCESSFULLY TESTED.*WE DON'T EVEN KNOW WHERE IT*WILL GO.","JESS",4));
        Chatter.Add(UI.CreateSpeech(ID,2,"I'LL START PREPARING IT.*WE'LL LET YOU KNOW WHEN IT'S*READY.",NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Shared by BACKROOM STAGE9, STAGE10 and QUESTCOMPLETE; no stage is written.
    /// </summary>
    void GO_ON_THEN()
    {
        Chatter.Add(UI.CreateSpeech(ID,4,"ISN'T IT BEAUTIFUL. . . ?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"ANY IDEA WHERE IT GOES?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"NOT A CLUE.*JESS IS TRYING TO FIGURE OUT*SOME SORTA EMERGENCY RECOVERY*THING.*SAFETY THIS, SAFETY THAT.*. . .",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,5,"WHAT?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,6,". . .",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,7,"WHAT?!","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,6,". . .",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,". . . YOU WANT ME TO JUST TEST*IT AND GO THROUGH ALREADY.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,4,"OBVIOUSLY.*THIRD TIME'S A CHARM, RIGHT?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,7,"IF I DIE, I'M HAUNTING YOU.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,0,"EH.*I'M ALREADY CURSED,*SO WHATEVER.",NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Lines for FireEvent's QUESTCOMPLETE case, after slot 16 has moved to STAGE5.
    /// </summary>
    void HELP_REQUEST()
    {
        Chatter.Add(UI.CreateSpeech(ID,0,"YOU AGAIN?*LOOK,*IT'S NOT MY FAULT WHERE THAT*GATE SENT YOU.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,2,"A FRIEND OF MINE IS BUILDING A*GATE AND NEEDS SOME EXPERT*HELP.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"ANOTHER GATE?*I'D HAVE FIGURED YOU'D BE*OVER THOSE AT THIS POINT.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,2,"JUST CAN'T SEEM TO KEEP AWAY.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,"WHERE IS THIS GATE?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"THE LIBRARY IN GREVENFEL.","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,3,"GREVENFEL?*EW.*WHY WOULD ANYONE WANT TO BE IN A CITY?",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,7,"WHO WOULD WANT TO BE IN A SWAMP?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,2,". . .*I'M NOT THE WEIRD ONE HERE!*WHATEVER.*I'LL SNEAK IN SOMEHOW.*SEE YOU THERE.",NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Answer flags set by Reply and cleared by QuestionReset.
    /// </summary>
    bool QYes,QNo;

    /// <summary>
    /// Clears Chatter first so any follow-up builder starts empty. Only the flag matching the
    /// answer is set, and the other keeps its value.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if(Yes) {
            QYes = true;
        } else {
            QNo = true;
        }
    }

    /// <summary>
    /// Un-stoning scene. Cutscene mode and the player lock are taken first and released only after
    /// the chat has finished. The own quest becomes STAGE0 only after the 1.7-second wait for the
    /// DESTONE animation and sound, so a Chat call before then would still see LOCKED. Lines are
    /// appended without clearing Chatter, relying on Chat or BONNIE_CHAT having done so.
    /// </summary>
    IEnumerator DESTONE()
    {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.PC.CutsceneLock(true);

        // The DESTONE trigger and sound start together, and the wait below covers them before any
        // dialogue.
        Anim.SetTrigger("DESTONE");
        GameMaster.GM.PC.PlaySFX(13);
        yield return new WaitForSeconds(1.7f);

        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        // Lines are added only for BELLE and BONNIE; any other active character adds none.
        switch(GameMaster.GM.PC.ACTIVE_CHARACTER) {
            case PlayerCharacter.CHARACTER.BELLE:
                Chatter.Add(UI.CreateSpeech(ID,1,"MPH MM MMHMM.",NameString,7));
                Chatter.Add(UI.CreateSpeech(1,7,"ARE YOU OK?","BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID,1,"I'M GOOD.*THANKS.",NameString,7));
                Chatter.Add(UI.CreateSpeech(1,5,"NEED HELP GETTING UP?","BELLE",8));
                if(GameMaster.GM.Save.Data.LEVELS[19].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE) {
                    // When LEVELS[19] is complete, NON_NPC_QUESTS[3] is set to STAGE0; GATE_TALK
                    // and OPEN_GATE test that value to play the rose explanation once.
                    GameMaster.GM.Save.Data.NON_NPC_QUESTS[3] = SaveSystem.Quest.STAGE0;
                    Chatter.Add(UI.CreateSpeech(ID,1,"NO.*I'M FINE.*I'M TRYING TO THINK WHERE*THOSE STUPID GRAVEN WOULD*HAVE GONE.",NameString,7));
                    Chatter.Add(UI.CreateSpeech(1,2,"GRAVEN?*TWO OF THEM TOOK MY FRIEND*THROUGH A PORTAL.","BELLE",8));
                    Chatter.Add(UI.CreateSpeech(ID,1,"WHERE?",NameString,7));
                    Chatter.Add(UI.CreateSpeech(1,5,"EAST OF HERE IN SOME OLD*LIBRARY BASEMENT THING?","BELLE",8));
                    Chatter.Add(UI.CreateSpeech(ID,1,"I'LL MEET YOU THERE.",NameString,7));
                    Chatter.Add(UI.CreateSpeech(1,6,"MEET ME THERE?*YOU'RE JUST A KID!*YOU CAN'T GO THERE.","BELLE",8));
                    Chatter.Add(UI.CreateSpeech(ID,1,"BYE!",NameString,7));
                } else {
                    Chatter.Add(UI.CreateSpeech(ID,1,"GO AWAY.*LET ME SULK IN PEACE.",NameString,7));
                }
                break;
            case PlayerCharacter.CHARACTER.BONNIE:
                Chatter.Add(UI.CreateSpeech(2,0,"NICE FACEPLANT","BONNIE",6));
                Chatter.Add(UI.CreateSpeech(ID,1,"BEAT IT.",NameString,7));
                break;
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while(GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        // Achievement 7 is granted here unless already recorded as completed, and achievement 14
        // also needs RESCUE_CHECK to pass. Both run after the chat ends and before cutscene mode
        // is released.
        if(GameMaster.GM.Save.OverallData.ACHIEVEMENTS[7] != SaveSystem.ACHIEVEMENT.COMPLETED) {
            GameMaster.GM.GrantAchievement(7);
        }
        if(GameMaster.GM.Save.OverallData.ACHIEVEMENTS[14] != SaveSystem.ACHIEVEMENT.COMPLETED) {
            if(GameMaster.GM.Save.RESCUE_CHECK()) {
                GameMaster.GM.GrantAchievement(14);
            }
        }
        GameMaster.GM.CUTSCENE(false);
        GameMaster.GM.PC.CutsceneLock(false);
    }

    /// <summary>
    /// Own STAGE0 small talk for the STONE placement; no stage is written.
    /// </summary>
    void POST_STONE()
    {
        Chatter.Add(UI.CreateSpeech(1,5,"DO YOU NEED ME TO GET YOUR*PARENTS?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,1,"GO AWAAAAY.",NameString,7));
        Chatter.Add(UI.CreateSpeech(1,0,"OK OK.*I'LL COME BACK LATER TO*CHECK ON YOU OK?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID,1,"I WON'T BE HERE.",NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Needs 30 roses by ROSE_COUNT. At 30 or more it starts OPEN_GATE if quest slot 42 is LOCKED,
    /// and plays a pep-talk line otherwise. Below 30, the explanation plays once while
    /// NON_NPC_QUESTS[3] is STAGE0, then a short reminder. Example: a first talk with 10 roses
    /// plays the explanation, and returning with 35 goes to OPEN_GATE, which then uses its short
    /// opener.
    /// </summary>
    void GATE_TALK()
    {
        if(GameMaster.GM.Save.ROSE_COUNT() >= 30) {
            // GATE_TALK never writes slot 42, so the pep-talk line appears only once that slot is
            // no longer LOCKED.
            switch(GameMaster.GM.Save.Data.Quests[42]) {
                case SaveSystem.Quest.LOCKED:
                StartCoroutine(OPEN_GATE());
                break;
                default:
                    Chatter.Add(UI.CreateSpeech(ID,0,"WHAT?*YOU WANT A PEP TALK?*I DIDN'T OPEN THAT GATE FOR*FUN.*GET IN THERE!",NameString,7));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    break;
            }
        } else {
            if(GameMaster.GM.Save.Data.NON_NPC_QUESTS[3] == SaveSystem.Quest.STAGE0) {
                // The flag flips before the lines are queued, so the explanation is shown at most
                // once.
                GameMaster.GM.Save.Data.NON_NPC_QUESTS[3] = SaveSystem.Quest.QUESTCOMPLETE;
                // These lines use the literal 3 and "VIVIAN" in place of ID and NameString; the
                // values are the same.
                Chatter.Add(UI.CreateSpeech(3,2,"THAT'S IT!*HEY, YOU GOT ANY ardel roses?","VIVIAN",7));
                Chatter.Add(UI.CreateSpeech(1,5,"WHAT?","BELLE",8));
                Chatter.Add(UI.CreateSpeech(3,2,"YA KNOW - RED, MAGIC*ABSORBING ROSES.*WITH EH. . .*THIRTY?*I THINK I COULD REPOWER THIS*THING AND THEN YOU COULD CHASE*AFTER THEM.","VIVIAN",7));
                Chatter.Add(UI.CreateSpeech(1,0,"THIRTY ROSES?*I'LL BE RIGHT BACK.","BELLE",8));
                Chatter.Add(UI.CreateSpeech(3,3,"ardel roses!*NOT NORMAL ONES!","VIVIAN",7));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            } else {
                Chatter.Add(UI.CreateSpeech(ID,3,"I CAN'T DO ANYTHING WITHOUT*MAGIC.*I NEED 30 ROSES REMEMBER?",NameString,7));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            }
        }
    }
    /// <summary>
    /// Runs the gate opening under cutscene mode. If the explanation was never given (flag still
    /// STAGE0), it marks it done and plays it with a reply that the roses are in hand; otherwise it
    /// plays one short line. After that chat ends it activates the gate, waits one second and plays
    /// a closing chat before releasing cutscene mode.
    /// </summary>
    IEnumerator OPEN_GATE()
    {
        GameMaster.GM.CUTSCENE(true);
        // Appends to Chatter without clearing it, relying on Chat having done so.
        if(GameMaster.GM.Save.Data.NON_NPC_QUESTS[3] == SaveSystem.Quest.STAGE0) {
            GameMaster.GM.Save.Data.NON_NPC_QUESTS[3] = SaveSystem.Quest.QUESTCOMPLETE;
            Chatter.Add(UI.CreateSpeech(3,2,"THAT'S IT!*HEY, YOU GOT ANY ardel roses?","VIVIAN",7));
            Chatter.Add(UI.CreateSpeech(1,5,"WHAT?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(3,2,"YA KNOW - RED, MAGIC*ABSORBING ROSES.*WITH EH. . .*THIRTY?*I THINK I COULD REPOWER THIS*THING AND THEN YOU COULD CHASE*AFTER THEM.","VIVIAN",7));
            Chatter.Add(UI.CreateSpeech(1,5,"THIRTY ROSES?*IS THIS ENOUGH?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(3,0,"NICE WORK!*CHECK THIS OUT.","VIVIAN",7));
        } else {
            Chatter.Add(UI.CreateSpeech(ID,0,"IS THAT ALL THE ROSES?*NICE WORK!*CHECK THIS OUT.",NameString,7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while(GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        // Looks up ASTRAL_GATE on this object's parent, so the character must be placed as a child
        // of the gate object.
        this.transform.parent.gameObject.GetComponent<ASTRAL_GATE>().ACTIVATE();
        yield return new WaitForSeconds(1.0f);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID,4,"PRETTY AWESOME, HUH?*IMAGINE WHAT I CAN DO WHEN*I CAN CAST MAGIC AGAIN.",NameString,7));
        Chatter.Add(UI.CreateSpeech(ID,4,"GOOD LUCK, THOUGH.*NO WAY OF KNOWING WHAT*WAITS ON THE OTHER SIDE.",NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while(GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        GameMaster.GM.CUTSCENE(false);
    }

    /// <summary>
    /// Sets up the instance for its placement from the saved quest stages. STONE shows the STONE
    /// animation while the own quest is LOCKED and is removed otherwise. SHOP and CRYPT_GATE are
    /// present only once it is not LOCKED. SWAMP picks an animation, facing or position. BACKROOM
    /// stays only for slot 16 stages STAGE5 to STAGE10 and QUESTCOMPLETE.
    /// </summary>
    public void SpawnCheck()
    {
        switch(POS_STATE) {
            case STATUS.STONE:
                if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED) {
                    Anim.SetTrigger("STONE");
                } else {
                    this.gameObject.SetActive(false);
                }
                break;
            case STATUS.SHOP:
                if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED) {
                    this.gameObject.SetActive(false);
                }
                break;
            case STATUS.SWAMP:
                // SWAMP cases in order: LOCKED shows NOTE unflipped; slot 38 at STAGE4 with BELLE
                // active shows DOOR flipped, and with another character active changes nothing.
                // Otherwise own stages STAGE1 to STAGE4 move the character to (184,-56,0), and
                // other stages keep the position set in the scene.
                if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED) {
                    Anim.SetTrigger("NOTE");
                    this.GetComponent<SpriteRenderer>().flipX = false;
                } else {
                    if(GameMaster.GM.Save.Data.Quests[38] == SaveSystem.Quest.STAGE4) {
                        if(GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE) {
                            Anim.SetTrigger("DOOR");
                            this.GetComponent<SpriteRenderer>().flipX = true;
                        }
                    } else {
                        // Quests[3] is the same slot as Quests[ID].
                        switch(GameMaster.GM.Save.Data.Quests[3]) {
                            default:
                                break;
                            case SaveSystem.Quest.STAGE1:
                                this.transform.position = new Vector3(184,-56,0);
                                break;
                            case SaveSystem.Quest.STAGE2:
                                this.transform.position = new Vector3(184,-56,0);
                                break;
                            case SaveSystem.Quest.STAGE3:
                                this.transform.position = new Vector3(184,-56,0);
                                break;
                            case SaveSystem.Quest.STAGE4:
                                this.transform.position = new Vector3(184,-56,0);

                                break;
                        }
                    }
                }
                break;
            case STATUS.CRYPT_GATE:
                // Both outcomes are set explicitly, so the CRYPT_GATE instance is active exactly
                // when the own quest is not LOCKED.
                if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED) {
                    this.gameObject.SetActive(false);
                } else {
                    this.gameObject.SetActive(true);
                }
                break;
            case STATUS.BACKROOM:
                // Only the default arm deactivates. The listed stages are empty cases that leave
                // the object as it is, matching the stages Chat's BACKROOM switch handles.
                switch(GameMaster.GM.Save.Data.Quests[16]) {
                    default:
                        this.gameObject.SetActive(false);
                        break;
                    case SaveSystem.Quest.STAGE5:

                        break;
                    case SaveSystem.Quest.STAGE6:

                        break;
                    case SaveSystem.Quest.STAGE7:

                        break;
                    case SaveSystem.Quest.STAGE8:

                        break;
                    case SaveSystem.Quest.STAGE9:
                        break;
                    case SaveSystem.Quest.STAGE10:
                        break;
                    case SaveSystem.Quest.QUESTCOMPLETE:

                        break;
                }

                break;

        }

    }
}

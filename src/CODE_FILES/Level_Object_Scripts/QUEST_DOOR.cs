/*
 * Runs a quest door that talks when touched and opens once its requirement is met. Awake opens
 * some doors straight away when the save already records their quest flag or ticket. TOUCH, while
 * the door is CLOSED, builds a dialogue list from ID, the active character and OPEN_CHECK, then
 * passes it to the UI chat. A passing check sets STATUS to OPEN_DELAY, and FixedUpdate calls OPEN
 * on the first tick the game state is INGAME. OPEN plays the open animation and either records the
 * door's quest or charges coins, and later touches enter the door through LEVEL_DOOR.
 */
using UnityEngine;
using UnityEngine.Rendering;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

/// <summary>
/// Needs an Animator on this object, an Animator on its first child, and a LEVEL_DOOR component on
/// this object once the door is open.
/// </summary>
public class QUEST_DOOR : MonoBehaviour
{
    /// <summary>
    /// Set per instance. It picks the save entry Awake reads, the requirement in OPEN_CHECK, the
    /// dialogue in TOUCH and the save change in OPEN.
    /// </summary>
    public WHICH ID;

    /// <summary>
    /// Starts as CLOSED, the enum's default. It only moves forward, from CLOSED to OPEN_DELAY to
    /// OPEN, or from CLOSED straight to OPEN from Awake. Nothing sets it back to CLOSED.
    /// </summary>
    private STATE STATUS;
    /// <summary>
    /// Counts the fixed ticks left before the next blink. It starts at 0, so the first INGAME tick
    /// while closed blinks at once.
    /// </summary>
    private int BLINK_COUNTER;
    /// <summary>
    /// ANIM takes the door's OPEN and BLINK triggers. EYES, on child 0, takes the LEFT and RIGHT
    /// bools that aim the eyes.
    /// </summary>
    private Animator ANIM, EYES;

    /// <summary>
    /// One list is reused for every conversation. TOUCH clears it before each closed-door chat, so
    /// lines never pile up across touches.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    /// <summary>
    /// OPEN_DELAY means the requirement passed during TOUCH but OPEN has not run yet.
    /// </summary>
    private enum STATE
    {
        CLOSED,
        OPEN,
        OPEN_DELAY
    }
    public enum WHICH
    {
        OPTIONS_DOOR,
        COIN_DOOR,
        MUSIC_DOOR,
        BONNIE_DOOR,
        MOURN_DOOR,
        GRAVE_DOOR,
        FORGE_DOOR,
        COLORGRAVE1,
        COLORGRAVE2,
        COLORGRAVE3
    }

    /// <summary>
    /// Awake caches both animators before anything else uses them, so child 0 must already exist
    /// with an Animator. Only OPTIONS_DOOR, COIN_DOOR, MUSIC_DOOR, BONNIE_DOOR, GRAVE_DOOR and
    /// MOURN_DOOR have a case here. FORGE_DOOR and the three COLORGRAVE doors start closed on every
    /// load.
    /// </summary>
    void Awake()
    {
        ANIM = GetComponent<Animator>();
        EYES = transform.GetChild(0).GetComponent<Animator>();

        switch(ID)
        {

            case WHICH.OPTIONS_DOOR:
                // Calling OPEN here writes back the same flag it just read. No coin charge can
                // happen on load, because OPEN only charges for COLORGRAVE IDs and those have no
                // case here.
                if(GameMaster.GM.Save.Data.NON_NPC_QUESTS[7] == SaveSystem.Quest.QUESTCOMPLETE)
                {
                    OPEN();
                }
                break;

            case WHICH.COIN_DOOR:

                if(GameMaster.GM.Save.Data.NON_NPC_QUESTS[5] == SaveSystem.Quest.QUESTCOMPLETE)
                {
                    OPEN();
                }

                break;

            case WHICH.MUSIC_DOOR:

                if(GameMaster.GM.Save.Data.NON_NPC_QUESTS[6] == SaveSystem.Quest.QUESTCOMPLETE)
                {
                    OPEN();
                }

                break;

            case WHICH.BONNIE_DOOR:

                // BONNIE_DOOR and GRAVE_DOOR read the TICKETS collectable array instead of a quest
                // flag.
                if(GameMaster.GM.Save.Data.TICKETS[8] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    OPEN();
                }

                break;

                case WHICH.GRAVE_DOOR:

                if(GameMaster.GM.Save.Data.TICKETS[6] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    OPEN();
                }

                break;

            case WHICH.MOURN_DOOR:

                if(GameMaster.GM.Save.Data.NON_NPC_QUESTS[9] == SaveSystem.Quest.QUESTCOMPLETE)
                {
                    OPEN();
                }

                break;

        }

    }

    /// <summary>
    /// All counts here are in physics ticks, not seconds. Once STATUS is OPEN nothing runs, so the
    /// eyes stop tracking and blinks stop.
    /// </summary>
    void FixedUpdate()
    {

        switch(STATUS)
        {

            case STATE.CLOSED:

                // Eye tracking and the blink countdown both pause while the game state is anything
                // other than INGAME.
                if(GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME)
                {

                    // Uses a 48-unit dead zone on either side of the door. With the door at x =
                    // 100, a player at x = 160 sets LEFT, a player at x = 40 sets RIGHT, and a
                    // player anywhere from 52 to 148 clears both bools.
                    if(GameMaster.GM.PC.transform.position.x > transform.position.x + 48f)
                    {
                        EYES.SetBool("RIGHT", false);
                        EYES.SetBool("LEFT", true);
                    }else if(GameMaster.GM.PC.transform.position.x < transform.position.x - 48f)
                    {
                        EYES.SetBool("RIGHT", true);
                        EYES.SetBool("LEFT", false);
                    }else
                    {
                        EYES.SetBool("RIGHT", false);
                        EYES.SetBool("LEFT", false);
                    }

                    // The integer Random.Range excludes its upper bound, so the wait between
                    // blinks is 200 to 299 ticks.
                    if(BLINK_COUNTER > 0)
                    {
                        BLINK_COUNTER -= 1;
                    }else
                    {
                        BLINK_COUNTER = UnityEngine.Random.Range(200, 300);
                        ANIM.SetTrigger("BLINK");
                    }
                    
                }
                break;

            case STATE.OPEN_DELAY:

                // This waits for INGAME, so the door opens only when a tick sees that state after
                // the touch that passed the check.
                if(GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME)
                {

                    // OPEN sets STATUS to OPEN, so this case runs exactly once. That also keeps a
                    // COLORGRAVE door's coin charge to a single charge.
                    OPEN();

                }

                break;

        }

    }

    /// <summary>
    /// What a touch does depends on STATUS. CLOSED starts a conversation, OPEN enters the door, and
    /// OPEN_DELAY has no case, so touches during the delay are ignored.
    /// </summary>
    public void TOUCH()
    {

        switch (STATUS)
        {

            case STATE.CLOSED:

                Chatter.Clear();

                switch (ID)
                {
                    // The three COLORGRAVE doors ignore the active character, and their check is
                    // only a coin count of at least 100. The coins are taken later in OPEN, not
                    // here.
                    case WHICH.COLORGRAVE1:
                        if(OPEN_CHECK())
                        {
                            // STATUS changes before the chat starts. A second touch made while the
                            // dialogue is showing therefore cannot start another check.
                            STATUS = STATE.OPEN_DELAY;
                            Chatter.Add(UI.CreateSpeech(2,0,"KNOCK KNOCK.*CHOW TIME.","BONNIE",6));
                            Chatter.Add(UI.CreateSpeech(0,0,"YOU'RE THE BEST!","MATT",1));
                            Chatter.Add(UI.CreateSpeech(2,8,"OPEN UP.","BONNIE",6));
                            Chatter.Add(UI.CreateSpeech(0,0,"YES MA'AM!","MATT",1));
                        }else
                        {
                            Chatter.Add(UI.CreateSpeech(2,8,"OPEN UP.","BONNIE",6));
                            Chatter.Add(UI.CreateSpeech(0,0,"PLEASE,*I'M SO HUNGRY.","MATT",1));
                            Chatter.Add(UI.CreateSpeech(2,7,"I DON'T COOK.*MAGIC WORK?","BONNIE",6));
                            Chatter.Add(UI.CreateSpeech(0,0,"100 WILL DO PLEASE.","MATT",1));
                        }

                        break;

                    case WHICH.COLORGRAVE2:
                        if(OPEN_CHECK())
                        {
                            STATUS = STATE.OPEN_DELAY;
                            Chatter.Add(UI.CreateSpeech(2,0,"HERE.","BONNIE",6));
                            Chatter.Add(UI.CreateSpeech(0,0,"I APPRECIATE THE ENERGY.*BE CAREFUL.*YOU SHOULDN'T DRAW HER*IRE.","BHEST",1));
                            Chatter.Add(UI.CreateSpeech(2,0,"WHATEVER YOU SAY BUDDY.","BONNIE",6));
                        }else
                        {
                            Chatter.Add(UI.CreateSpeech(2,6,"YOU GOOD?","BONNIE",6));
                            Chatter.Add(UI.CreateSpeech(0,0,"I'M RUNNING A BIT LOW*ON ENERGY.*PERHAPS YOU COULD SPARE*SOME?","BHEST",1));
                            Chatter.Add(UI.CreateSpeech(2,7,"I GUESS I COULD GIVE YOU*SOME MAGIC.*HOW MUCH?","BONNIE",6));
                            Chatter.Add(UI.CreateSpeech(0,0,"MAYBE 100?*UNTIL YOUR RETURN I SHALL*REST.","BHEST",1));
                        }

                        break;

                    case WHICH.COLORGRAVE3:
                        if(OPEN_CHECK())
                        {
                            STATUS = STATE.OPEN_DELAY;

                            Chatter.Add(UI.CreateSpeech(0,0,"DID YOU BRING ME*MAGIC?","GALLERY",1));
                            Chatter.Add(UI.CreateSpeech(2,0,"YEAH, HERE.*OPEN UP.","BONNIE",6));
                            Chatter.Add(UI.CreateSpeech(0,0,"TREAD WITH CARE.","GALLERY",1));
                        }else
                        {
                            Chatter.Add(UI.CreateSpeech(2,7,"HIDING ANYTHING WORTH*SEEING?","BONNIE",6));
                            Chatter.Add(UI.CreateSpeech(0,0,"I SUPPOSE THAT WOULD*DEPEND ON THE EYE OF THE*BEHOLDER.*BUT I WON'T OPEN FOR*FREE.","GALLERY",1));
                            Chatter.Add(UI.CreateSpeech(2,8,"WHAT DO YOU WANT?","BONNIE",6));
                            Chatter.Add(UI.CreateSpeech(0,0,"BRING ME 100 MAGIC.*THEN YOU CAN BEHOLD WHAT*LIES BEYOND.","GALLERY",1));
                        }
                        
                        break;

                        // For OPTIONS_DOOR, MOURN_DOOR, COIN_DOOR, MUSIC_DOOR, GRAVE_DOOR and
                        // FORGE_DOOR, only the BELLE character ever reaches OPEN_CHECK. Any other
                        // character gets the refusal lines even when the requirement is already
                        // met.
                        case WHICH.OPTIONS_DOOR:

                            if(GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                            {

                                // Passes only when both option values in PlayerOptions equal -80
                                // (see OPEN_CHECK).
                                if(OPEN_CHECK())
                                {
                                    STATUS = STATE.OPEN_DELAY;

                                    Chatter.Add(UI.CreateSpeech(0,0,"QUIET.*SWEET,*BLISSFUL*SILENCE.*WHO CARES!*I'M IN A GOOD MOOD.*YOU MAY PASS AND I AM*GOING TO SLEEP!","MANT",1));
                                    Chatter.Add(UI.CreateSpeech(1,4,"SLEEP WELL!","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(0,0,"SHH!","MANT",1));

                                }else
                                {

                                    Chatter.Add(UI.CreateSpeech(0,0,"UGH!*WHY IS EVERYTHING SO*LOUD!?","MANT",1));
                                    Chatter.Add(UI.CreateSpeech(1,7,"ARE YOU OK?","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(0,0,"STOP TALKING!*CEASE!*AHHH!*I JUST WANT SOME PEACE AND*QUIET SO I CAN SLEEP!*IS THAT SO MUCH TO ASK?","MANT",1));
                                    Chatter.Add(UI.CreateSpeech(1,0,"I'LL SEE WHAT I CAN DO.","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(0,0,"MAKE LIKE A GRAVE AND BE*SILENT!","MANT",1));

                                }

                            }else
                            {
                                Chatter.Add(UI.CreateSpeech(0,0,"SHH!","MANT",1));
                                Chatter.Add(UI.CreateSpeech(2,7,"WHAT?","BONNIE",6));
                                Chatter.Add(UI.CreateSpeech(0,0,"SHH!*I'M TRYING TO SLEEP!","MANT",1));
                            }

                        break;

                    case WHICH.MOURN_DOOR:

                        if(GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                        {
                        
                            // Passes when the pocket item is SKULLED.
                            if(OPEN_CHECK())
                            {
                                STATUS = STATE.OPEN_DELAY;

                                Chatter.Add(UI.CreateSpeech(0,0,"A GRIM REMINDER OF MORTALITY*AND THE CRUELTY OF DEATH.*THIS WORLD IS MUCH KINDER*TO THE DEPARTED THAN THE OTHERS I HAVE VISITED, BUT*THERE ARE THOSE WHO HAVE SEEN*THE FACE OF DEATH, EVIL AND*INNOCENT ALIKE.","BARNE",1));
                            }else
                            {
                                    
                                Chatter.Add(UI.CreateSpeech(1,4,"HELLO.","BELLE",8));
                                Chatter.Add(UI.CreateSpeech(0,0,". . .","BARNE",1));
                                Chatter.Add(UI.CreateSpeech(1,0,"MIND IF I GO THROUGH?","BELLE",8));
                                Chatter.Add(UI.CreateSpeech(0,0,"BETWEEN THE MIND AND THE FACE*LIES A SYMBOL OF MISFORTUNE,","BARNE",1));
                                Chatter.Add(UI.CreateSpeech(0,0,"THOUGH THE PEOPLE OF THIS*WORLD FIND IT UNFAMILIAR.","BARNE",1));
                                Chatter.Add(UI.CreateSpeech(0,0,"TO SEE IT IS TO KNOW DEATH.*BRING IT TO ME.","BARNE",1));
                                Chatter.Add(UI.CreateSpeech(1,7,"UM.*WHAT?","BELLE",8));
                                Chatter.Add(UI.CreateSpeech(0,0,". . .","BARNE",1));
                            }
                            
                        }else
                        {
                            Chatter.Add(UI.CreateSpeech(2,7,"YOU ALIVE?","BONNIE",6));
                            Chatter.Add(UI.CreateSpeech(0,0,". . .","BARNE",1));
                            Chatter.Add(UI.CreateSpeech(2,8,"WHATEVER.","BONNIE",6));
                        }
                        
                        break;

                        case WHICH.COIN_DOOR:

                            if(GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                            {

                                // Passes only at exactly 730 coins.
                                if(OPEN_CHECK())
                                {
                                    STATUS = STATE.OPEN_DELAY;

                                    Chatter.Add(UI.CreateSpeech(0,0,"THE HANDS ARE COLLECTED.*YOU ARE INDEED WORTHY!*JUST AS EXPECTED.*I WILL OPEN NOW. HURRY!","TEN",1));
                                }else
                                {

                                    Chatter.Add(UI.CreateSpeech(1,4,"HELLO THERE.","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(1,7,"MAY I PASS?","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(0,0,"THE HANDS THAT YOU HOLD,*TOGETHER WILL SING.*IN NOTES CLOTHED BY GOLD,*A GATHERING YOU BRING.","TEN",1));
                                    Chatter.Add(UI.CreateSpeech(0,0,"SIX BATHS WITH NO WATER.*A CAKE OF THE SKY.*WOUNDS HEALED FROM THE*PLOTTER,*SO THAT YOU DON'T DIE.","TEN",1));
                                    Chatter.Add(UI.CreateSpeech(0,0,"IF YOU BRING THESE HANDS,*NOT ONE MORE OR ONE LESS,*THE CHALLENGE DISBANDS,*AND MY DOORS WILL EGRESS.","TEN",1));
                                    Chatter.Add(UI.CreateSpeech(1,4,"IS THAT SUPPOSED TO MEAN*SOMETHING?","BELLE",8));

                                }

                            }else
                            {

                                Chatter.Add(UI.CreateSpeech(2,7,"MIND LETTING ME THROUGH?","BONNIE",6));
                                Chatter.Add(UI.CreateSpeech(0,0,"YOU ARE NOT COUNTED.","TEN",1));

                            }
                            

                        break;

                        case WHICH.MUSIC_DOOR:


                            if(GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                            {
                            
                                // Passes when quest flag 11 is complete. No branch in this class
                                // sets that flag.
                                if(OPEN_CHECK())
                                {
                                    STATUS = STATE.OPEN_DELAY;
                                
                                    Chatter.Add(UI.CreateSpeech(0,0,"I SEE YOU THOUGHT IT THROUGH*AND SORTED IT.","PON",1));
                                    Chatter.Add(UI.CreateSpeech(0,0,"SHE'S LOOKING FORWARD TO*SEEING YOU.","PON",1));
                                }else
                                {
                                    Chatter.Add(UI.CreateSpeech(0,0,"NO.","PON",1));
                                    Chatter.Add(UI.CreateSpeech(1,7,"NO WHAT?","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(0,0,"I WON'T OPEN.","PON",1));
                                    Chatter.Add(UI.CreateSpeech(1,5,"WHY?","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(0,0,"YOU DON'T KNOW THE SPELL.","PON",1));
                                    Chatter.Add(UI.CreateSpeech(1,3,"I'M UNGIFTED.*I COULDN'T CAST SPELLS*ANYWAY.","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(0,0,"THEN I GUESS YOU BETTER*FIND A WAY TO CAST A*SPELL OR YOU AREN'T*GETTING THROUGH.","PON",1));
                                    Chatter.Add(UI.CreateSpeech(1,7,"WHY WOULD I CARE TO GET*THROUGH?","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(0,0,"SOMEONE LEFT YOU A PRESENT!","PON",1));
                                }
                            }else
                            {
                                Chatter.Add(UI.CreateSpeech(0,0,"NO.","PON",1));
                                Chatter.Add(UI.CreateSpeech(2,7,"WHAT?","BONNIE",6));
                                Chatter.Add(UI.CreateSpeech(0,0,"I WON'T OPEN FOR YOU.","PON",1));
                            }
                        

                        break;

                        case WHICH.BONNIE_DOOR:

                            // No character test here. OPEN_CHECK itself allows only BONNIE or
                            // RIOT, so other characters always get the lines below.
                            if(OPEN_CHECK())
                            {

                                STATUS = STATE.OPEN_DELAY;

                                Chatter.Add(UI.CreateSpeech(0,0,"WHAT-*MA-*MA- MA-*MA'AM.","KI",1));
                                Chatter.Add(UI.CreateSpeech(2,0,"OPEN UP DORK.","BONNIE",6));
                                Chatter.Add(UI.CreateSpeech(0,0,"OH!*YES OF COURSE, MA'AM.*WELCOME.*PLEASE TAKE A REWARD*BEFITTING THE BEST GIRL.","KI",1));
                            }else
                            {

                                Chatter.Add(UI.CreateSpeech(0,0,"YOU AREN'T MY TYPE.","KI",1));
                                Chatter.Add(UI.CreateSpeech(1,5,"EXCUSE ME?","BELLE",8));
                                Chatter.Add(UI.CreateSpeech(0,0,"LOOK, SOME PEOPLE JUST*AREN'T INTO THE WHOLE. . .*CLOWN THING.","KI",1));
                                Chatter.Add(UI.CreateSpeech(1,2,"I'M NOT A CLOWN!","BELLE",8));
                                Chatter.Add(UI.CreateSpeech(0,0,"COULD'A FOOLED ME.","KI",1));
                                Chatter.Add(UI.CreateSpeech(1,0,"SO CAN I COME THROUGH?","BELLE",8));
                                Chatter.Add(UI.CreateSpeech(0,0,"PSH.*NO.*I WAS TOLD TO ONLY LET THE*BEST GIRL THROUGH.*WHICH OBVIOUSLY ISN'T YOU.","KI",1));
                                Chatter.Add(UI.CreateSpeech(1,7,"CHIME, THINK YOU CAN EAT*THIS DOOR?","BELLE",8));
                                Chatter.Add(UI.CreateSpeech(0,0,"HEY!*NOT FUNNY!","KI",1));
                            }

                        break;

                        case WHICH.GRAVE_DOOR:

                        if(GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                        {

                            if(OPEN_CHECK())
                            {

                                STATUS = STATE.OPEN_DELAY;
                                

                                // OPEN_CHECK passes on either a non-null PC.Key or an ARCANE_KEY
                                // pocket item. This picks the dialogue for the pocket-item case,
                                // and the else branch covers a pass that came only from PC.Key.
                                if(GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.ARCANE_KEY)
                                {
                                    Chatter.Add(UI.CreateSpeech(0,0,"COULD IT BE?!*IS THAT REALLY MY KEY?","MOR",1));
                                    Chatter.Add(UI.CreateSpeech(1,0,"YES?","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(0,0,"HEY. . .*NO IT'S NOT!*THIS ONE'S NOT FRAGILE.","MOR",1));
                                    Chatter.Add(UI.CreateSpeech(1,7,"BUT IT'LL WORK RIGHT?","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(0,0,". . .*THE OTHERS BETTER NOT*NOTICE.","MOR",1));
                                    Chatter.Add(UI.CreateSpeech(1,4,"GOOD LUCK!","BELLE",8));
                                    
                                }else
                                {

                                    Chatter.Add(UI.CreateSpeech(0,0,"COULD IT BE?!*IS THAT REALLY MY KEY?","MOR",1));
                                    Chatter.Add(UI.CreateSpeech(1,4,"YEP!","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(0,0,"YOU'RE THE BEST!*MY HERO EVEN.*YOU EVEN TALK TO ME.*NOT LIKE THAT LAST GUY. . .","MOR",1));
                                    Chatter.Add(UI.CreateSpeech(1,7,"LAST GUY?","BELLE",8));
                                    Chatter.Add(UI.CreateSpeech(0,0,"ANYWAY!*GO ON THROUGH.","MOR",1));

                                }

                            }else
                            {

                                Chatter.Add(UI.CreateSpeech(0,0,"HEY!*YOU.","MOR",1));
                                Chatter.Add(UI.CreateSpeech(1,7,"ME?","BELLE",8));
                                Chatter.Add(UI.CreateSpeech(0,0,"YEAH YOU!*DON'T TELL ANYONE. . .*BUT CAN YOU DO ME A FAVOR?","MOR",1));
                                Chatter.Add(UI.CreateSpeech(1,0,"WHAT'S UP?","BELLE",8));
                                Chatter.Add(UI.CreateSpeech(0,0,"THIS LADY TOOK MY KEY AND*CHUCKED IT DOWN THE HALL.*CAN YOU GET IT FOR ME?*BE CAREFUL, IT'S REALLY*FRAGILE.","MOR",1));
                                Chatter.Add(UI.CreateSpeech(1,7,"YOUR KEY?","BELLE",8));
                                Chatter.Add(UI.CreateSpeech(0,0,"WELL DUH.*I'M A DOOR OF COURSE I*HAVE A KEY.*PLEASE,*HURRY!*IF THE OTHERS FIND OUT*I'LL NEVER LIVE IT DOWN.","MOR",1));

                            }
                        }else
                        {
                            Chatter.Add(UI.CreateSpeech(0,0,"YOU ARE NOT WHO I WAS TOLD*TO AWAIT.","MOR",1));
                            Chatter.Add(UI.CreateSpeech(2,8,"SO WHAT?*OPEN UP.","BONNIE",6));
                            Chatter.Add(UI.CreateSpeech(0,0,"YOU SHALL NOT PASS!","MOR",1));
                        }
                        break;

                    case WHICH.FORGE_DOOR:

                    if(GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                    {

                        // Passes when the pocket item is FORGE_ARMOR.
                        if(OPEN_CHECK())
                        {

                            STATUS = STATE.OPEN_DELAY;
                            
                            Chatter.Add(UI.CreateSpeech(0,0,"HAIL WARRIOR.*YOU MAY PASS, BUT TAKE*HEED, THE CHALLENGE BEYOND ME*SHALL TRULY TEST YOUR*METTLE.","ALEXAN",1));
                            Chatter.Add(UI.CreateSpeech(1,4,"FEAR NOT NOBLE SIR.*I AM PREPARED.","BELLE",8));

                        }else
                        {

                            Chatter.Add(UI.CreateSpeech(0,0,"YOU ARE NO WARRIOR.*WHY DO YOU TROUBLE ME SAVAGE?","ALEXAN",1));
                            Chatter.Add(UI.CreateSpeech(1,0,"HUH?*I'M AN ACROBAT.","BELLE",8));
                            Chatter.Add(UI.CreateSpeech(0,0,"IS THAT SOME SORT OF HUMAN*BAT THING?","ALEXAN",1));
                            Chatter.Add(UI.CreateSpeech(1,0,". . .*IT'S A SPECIAL SORT OF*WARRIOR.","BELLE",8));
                            Chatter.Add(UI.CreateSpeech(0,0,"SERIOUSLY?*I MEAN.*AH!*YES OF COURSE.*YOU MERELY WERE MUTTERING*SO I DIDN'T HEAR YOU RIGHT.*I KNEW THAT.*I KNOW ALL KINDS OF*WARRIORS.","ALEXAN",1));
                            Chatter.Add(UI.CreateSpeech(1,7,"SO. . .*CAN I GO THROUGH?","BELLE",8));
                            Chatter.Add(UI.CreateSpeech(0,0,"LOOK,*IF YOU CAN COME BACK*LOOKING LIKE A WARRIOR I*CAN LET YOU THROUGH.*MAYBE PUT SOME ARMOR ON*OR SOMETHING.*WE HAVE TO KEEP UP*APPEARENCES.*YOU KNOW?","ALEXAN",1));
                            Chatter.Add(UI.CreateSpeech(1,4,"OF COURSE.","BELLE",8));

                        }
                    }else
                    {
                        Chatter.Add(UI.CreateSpeech(2,0,"WANNA OPEN?","BONNIE",6));
                        Chatter.Add(UI.CreateSpeech(0,0,"NAY!*YOU ARE NO WARRIOR.*BEGONE MAGE!","ALEXAN",1));
                    }
                    break;
                }
                
                // Reached by every branch of the ID switch, whether the check passed or not. The
                // opening itself comes later from FixedUpdate, not from this chat call.
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

            break;
        
            case STATE.OPEN:

                // The component is looked up on each touch. If it is missing, GetComponent gives
                // null and the ENTER_DOOR call fails.
                GetComponent<LEVEL_DOOR>().ENTER_DOOR();

            break;

        }
        
    }

    /// <summary>
    /// Public and unguarded. Each call fires the OPEN trigger, forces STATUS to OPEN and applies
    /// the save change below. Awake and the OPEN_DELAY tick each call it at most once per object.
    /// </summary>
    public void OPEN()
    {

        ANIM.SetTrigger("OPEN");
        STATUS = STATE.OPEN;

        // OPTIONS_DOOR, COIN_DOOR, MUSIC_DOOR and MOURN_DOOR write the same flag Awake reads, so
        // they start open on later loads. BONNIE_DOOR and FORGE_DOOR have no case and change no
        // save data.
        switch(ID)
        {

            case WHICH.GRAVE_DOOR:
                GameMaster.GM.Save.Data.NON_NPC_QUESTS[12] = SaveSystem.Quest.QUESTCOMPLETE;
            break;

            case WHICH.OPTIONS_DOOR:
                GameMaster.GM.Save.Data.NON_NPC_QUESTS[7] = SaveSystem.Quest.QUESTCOMPLETE;
            break;

            case WHICH.COIN_DOOR:
                GameMaster.GM.Save.Data.NON_NPC_QUESTS[5] = SaveSystem.Quest.QUESTCOMPLETE;
            break;

            case WHICH.MUSIC_DOOR:
                GameMaster.GM.Save.Data.NON_NPC_QUESTS[6] = SaveSystem.Quest.QUESTCOMPLETE;
            break;

            case WHICH.MOURN_DOOR:
                GameMaster.GM.Save.Data.NON_NPC_QUESTS[9] = SaveSystem.Quest.QUESTCOMPLETE;
            break;

            // OPEN_CHECK only confirmed at least 100 coins at touch time. For example, 130 coins
            // become 30 here.
            case WHICH.COLORGRAVE1:
                GameMaster.GM.Save.ADDCOINS(-100);
            break;

            case WHICH.COLORGRAVE2:
                GameMaster.GM.Save.ADDCOINS(-100);
            break;

            case WHICH.COLORGRAVE3:
                GameMaster.GM.Save.ADDCOINS(-100);
            break;
        }

    }

    /// <summary>
    /// Returns true only when a case's own condition holds. Every case that fails breaks out to the
    /// final return false, and so does an ID with no case.
    /// </summary>
    private bool OPEN_CHECK()
    {

        switch(ID)
        {

            case WHICH.COLORGRAVE1:
                if(GameMaster.GM.Save.Data.COINS >= 100)
                {
                    return true;
                }
            break;

            case WHICH.COLORGRAVE2:
                if(GameMaster.GM.Save.Data.COINS >= 100)
                {
                    return true;
                }
            break;

            case WHICH.COLORGRAVE3:
                if(GameMaster.GM.Save.Data.COINS >= 100)
                {
                    return true;
                }
            break;

            case WHICH.OPTIONS_DOOR:
                // Both values must be exactly -80. Any other value in either field fails.
                if(GameMaster.GM.Save.PlayerOptions.SFX == -80 && GameMaster.GM.Save.PlayerOptions.OST == -80)
                {
                    return true;
                }
            break;

            case WHICH.COIN_DOOR:
                // Uses exact equality, so 729 and 731 both fail.
                if(GameMaster.GM.Save.Data.COINS == 730)
                {
                    return true;
                }
            break;

            case WHICH.MUSIC_DOOR:
                if(GameMaster.GM.Save.Data.NON_NPC_QUESTS[11] == SaveSystem.Quest.QUESTCOMPLETE)
                {
                    return true;
                }
            break;

            case WHICH.BONNIE_DOOR:

                // Only BONNIE and RIOT return true. Every other character falls to the break and
                // gets false.
                switch(GameMaster.GM.PC.ACTIVE_CHARACTER)
                {

                    case PlayerCharacter.CHARACTER.BONNIE:
                        return true;

                    case PlayerCharacter.CHARACTER.RIOT:
                        return true;

                }

            break;

            case WHICH.GRAVE_DOOR:

                // Either key source is enough. PC.Key is tested first, so a non-null Key passes
                // whatever the pocket holds.
                if(GameMaster.GM.PC.Key != null)
                {
                    return true;
                }

                if(GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.ARCANE_KEY)
                {
                    return true;
                }

            break;

            case WHICH.MOURN_DOOR:
                if(GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.SKULLED)
                {
                    return true;
                }
            break;

            case WHICH.FORGE_DOOR:
                if(GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.FORGE_ARMOR)
                {
                    return true;
                }
            break;

        }

        return false;
    }

}

/*
 * Runs a readable world object, such as a book, tablet, statue or inscription, whose behaviour is
 * chosen by the enum field B set in the inspector. When the component is enabled, the library
 * entries check the save data and show or hide themselves: most use a collected flag, and one uses
 * a quest stage. AskToRead puts one prompt speech in a list, queues a held question on the shared
 * GameMaster UI, and starts an INTERACT chat. Read puts the pages in a second list and starts a
 * chat with QuestionType.NULL. Both lists are reused fields, cleared at the start of each call,
 * and neither method calls the other.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One instance sits on each readable object, and all of its text is written here in code. Adding a
/// readable means adding an enum member and a matching case in both AskToRead and Read. It also
/// needs a case in OnEnable if its visibility should depend on the save.
/// </summary>
public class BOOK : MonoBehaviour
{
    /// <summary>
    /// Each member currently has a case in both AskToRead and Read. Unity stores an enum field in
    /// scenes and prefabs by its integer value. Inserting or reordering members therefore shifts
    /// what existing objects hold, so new members belong at the end. The save indices in OnEnable
    /// are written out by hand and are not derived from this order.
    /// </summary>
    public enum BOOKS
    {
        LIBRARY1,
        LIBRARY2,
        LIBRARY3,
        LIBRARY4,
        LIBRARY5,
        LIBRARY6,
        LIBRARY7,
        LIBRARY8,
        LIBRARY9,
        LIBRARY10,
        LIBRARY11,
        LIBRARY12,
        LIBRARY13,
        LIBRARY14,
        LIBRARY15,
        /// <summary>
        /// The BASEBOOK members have prompts and pages but no case in OnEnable, so this component
        /// never hides them. They stay as the scene placed them.
        /// </summary>
        BASEBOOK1,
        BASEBOOK2,
        BASEBOOK3,
        BASEBOOK4,
        BASEBOOK5,
        BASEBOOK6,
        BASEBOOK7,
        BASEBOOK8,
        /// <summary>
        /// TEMPLE_TABLET, TEMPLE_STATUE and WOOD_HINT differ from the books in two places. They
        /// queue their own held question in AskToRead, and their pages are built with
        /// UI.Create_ANCIENT_Speech in Read.
        /// </summary>
        TEMPLE_TABLET,
        TEMPLE_STATUE,
        /// <summary>
        /// Despite its LIBRARY prefix, this member is not backed by a slot in the BOOKS save array.
        /// Its visibility follows entry 16 of the Quests array instead (see OnEnable).
        /// </summary>
        LIBRARY16,
        /// <summary>
        /// The COLORGRAVE members, like the BASEBOOK ones, have no case in OnEnable, so their
        /// visibility is left to the scene.
        /// </summary>
        COLORGRAVE1,
        COLORGRAVE2,
        COLORGRAVE3,
        COLORGRAVE4,
        COLORGRAVE5,
        COLORGRAVE6,
        /// <summary>
        /// WOOD_HINT has the longest reading of the three non-book readables, at eight pages.
        /// </summary>
        WOOD_HINT,
        COLORGRAVE7
    };
    /// <summary>
    /// Holds the single prompt speech built by AskToRead. Read also empties it. The same list
    /// instance is handed to InitiateChat on each call, which is why it is cleared before being
    /// refilled rather than appended to.
    /// </summary>
    private List<UI.Speech> Ask = new List<UI.Speech>();
    /// <summary>
    /// Holds the pages built by Read, one UI.Speech per Add, in the order they are added. It is
    /// emptied at the start of each Read.
    /// </summary>
    private List<UI.Speech> Reading = new List<UI.Speech>();

    /// <summary>
    /// The only input the three methods switch on, so it fixes which save slot, prompt and pages
    /// this object uses.
    /// </summary>
    public BOOKS B;

    /// <summary>
    /// Runs each time the component or its GameObject becomes enabled, so visibility reflects the
    /// save as it stands at that moment. A save change made while the object stays enabled is not
    /// picked up until the object is disabled and enabled again. Only LIBRARY1 to LIBRARY16 have
    /// cases here, 16 of the 34 members. Every other member falls through the switch and keeps the
    /// colour and collider state the scene gave it. GameMaster.GM and its save data are read
    /// directly, so they must already exist.
    /// </summary>
    private void OnEnable()
    {
        switch (B)
        {
            case BOOKS.LIBRARY1:
                // LIBRARYn reads BOOKS[n - 1] for n from 1 to 15, so LIBRARY1 uses index 0 and
                // LIBRARY15 uses index 14. The array must therefore hold at least 15 entries. Only
                // COLLECTED shows the book; any other COLLECTABLE value hides it.
                if (GameMaster.GM.Save.Data.BOOKS[0] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    // A white tint leaves the sprite's own colours unchanged. Enabling the
                    // collider restores physics contact with the object.
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    // Color.clear has zero alpha, so the sprite becomes invisible while the
                    // GameObject stays active. The collider is switched off as well, so the hidden
                    // object can't be hit or triggered. Both branches set both values because an
                    // object can be re-enabled after the save has moved it in either direction.
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY2:
                if (GameMaster.GM.Save.Data.BOOKS[1] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY3:
                if (GameMaster.GM.Save.Data.BOOKS[2] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY4:
                if (GameMaster.GM.Save.Data.BOOKS[3] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY5:
                if (GameMaster.GM.Save.Data.BOOKS[4] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY6:
                if (GameMaster.GM.Save.Data.BOOKS[5] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY7:
                if (GameMaster.GM.Save.Data.BOOKS[6] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY8:
                if (GameMaster.GM.Save.Data.BOOKS[7] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY9:
                if (GameMaster.GM.Save.Data.BOOKS[8] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY10:
                if (GameMaster.GM.Save.Data.BOOKS[9] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY11:
                if (GameMaster.GM.Save.Data.BOOKS[10] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY12:
                if (GameMaster.GM.Save.Data.BOOKS[11] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY13:
                if (GameMaster.GM.Save.Data.BOOKS[12] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY14:
                if (GameMaster.GM.Save.Data.BOOKS[13] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            case BOOKS.LIBRARY15:
                // This is the last array-backed entry, reading index 14. The next member in
                // declaration order is BASEBOOK1, which has no case here. LIBRARY16 is handled
                // separately below.
                if (GameMaster.GM.Save.Data.BOOKS[14] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    this.GetComponent<SpriteRenderer>().color = Color.white;
                    this.GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    this.GetComponent<SpriteRenderer>().color = Color.clear;
                    this.GetComponent<Collider2D>().enabled = false;
                }
                break;
            // LIBRARY16 has no collected flag in this switch. Its visibility follows Quests[16],
            // so the Quests array must hold at least 17 entries.
            case BOOKS.LIBRARY16:
                switch (GameMaster.GM.Save.Data.Quests[16])
                {
                    // INACTIVE and STAGE0 both hide the book, so it appears only once quest 16 is
                    // past STAGE0. Every other Quest value reaches the default branch and shows
                    // it, including values not named here.
                    case SaveSystem.Quest.INACTIVE:
                        this.GetComponent<SpriteRenderer>().color = Color.clear;
                        this.GetComponent<Collider2D>().enabled = false;
                        break;
                    case SaveSystem.Quest.STAGE0:
                        this.GetComponent<SpriteRenderer>().color = Color.clear;
                        this.GetComponent<Collider2D>().enabled = false;
                        break;
                    default:
                        this.GetComponent<SpriteRenderer>().color = Color.white;
                        this.GetComponent<Collider2D>().enabled = true;
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Builds the prompt shown before reading. The first switch picks the single prompt line for
    /// each member. The second switch decides whether the generic book question is queued, which
    /// happens for every member except the three that queue their own in the first switch. Both
    /// switches write to GameMaster.GM.UI before InitiateChat runs, so the held question is already
    /// in place when the chat starts.
    /// </summary>
    public void AskToRead()
    {
        // Clearing first keeps a second call from showing the previous prompt line too. Every
        // member adds exactly one speech below, so Ask holds one entry when the switch ends.
        Ask.Clear();
        switch (B)
        {
            case BOOKS.COLORGRAVE7:

                // Prompts ending in 'WILL YOU READ IT?' carry the question inside the spoken line.
                // The default branch of the second switch still queues the separate held question
                // for them.
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'SETTLEMENT'.*WILL YOU READ IT?"));
                break;
            case BOOKS.COLORGRAVE1:
                // COLORGRAVE1 and LIBRARY1 show the same title in their prompts, but Read gives
                // them different pages, so the two members are not interchangeable.
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'UNGIFTED'.*WILL YOU READ IT?"));
                break;
            case BOOKS.COLORGRAVE2:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'THE ICE HEART'.*WILL YOU READ IT?"));
                break;
            case BOOKS.COLORGRAVE3:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'FOUNDRY'.*WILL YOU READ IT?"));
                break;
            case BOOKS.COLORGRAVE4:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'RESORTS'.*WILL YOU READ IT?"));
                break;
            case BOOKS.COLORGRAVE5:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'THE SPLINTER'.*WILL YOU READ IT?"));
                break;
            case BOOKS.COLORGRAVE6:
                Ask.Add(UI.CreateSpeech(0, 0, "IT LOOKS LIKE A PERSONAL*DIARY.*THERE'S AN ENTRY TITLED*'little sister'.*WILL YOU READ IT?"));
                break;
            case BOOKS.TEMPLE_TABLET:
                // The three non-book readables describe only the object in their prompt line. They
                // then set their own held question, 'WILL YOU TRY TO*READ IT?', here. The second
                // switch lists them with empty cases so this text survives.
                Ask.Add(UI.CreateSpeech(0, 0, "THERE IS AN ANCIENT TABLET."));
                // The flag and the question text are set together, and both are set on every call
                // instead of relying on values left by an earlier call.
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "WILL YOU TRY TO*READ IT?";
                break;
            case BOOKS.TEMPLE_STATUE:
                Ask.Add(UI.CreateSpeech(0, 0, "THE ANCIENT STATUE HAS A WORN*INSCRIPTION."));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "WILL YOU TRY TO*READ IT?";
                break;
            case BOOKS.WOOD_HINT:
                Ask.Add(UI.CreateSpeech(0, 0, "THERE\'S AN ANCIENT WIND WORN*INSCRIPTION."));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "WILL YOU TRY TO*READ IT?";
                break;
            case BOOKS.LIBRARY1:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'UNGIFTED'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY2:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'MOURN'S BANE'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY3:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'THE OATHBLADES'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY4:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'LIBRARIES OF LOREBRIGHT'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY5:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'ALL SCALES' DAY'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY6:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'TITLED'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY7:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'THE FIRST TITLED'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY8:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'THE WILDERNESS'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY9:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'MALICE'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY10:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'THE SCALE WAR'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY11:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'ARTIZANE'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY12:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'BLIND EVE'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY13:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'MAGIC EATERS'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY14:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'SIGRID'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY15:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'HYRAIN'.*WILL YOU READ IT?"));
                break;
            case BOOKS.LIBRARY16:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'ARCHWAYS'.*WILL YOU READ IT?"));
                break;
            // The seven 'CHILDREN OF THE SCALES' prompts repeat one prefix and differ only in the
            // name after it, so changing the shared wording means editing each of these cases.
            case BOOKS.BASEBOOK1:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE FORGEN'.*WILL YOU READ IT?"));
                break;
            case BOOKS.BASEBOOK2:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE HEARTHEN'.*WILL YOU READ IT?"));
                break;
            case BOOKS.BASEBOOK3:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE LOREN'.*WILL YOU READ IT?"));
                break;
            case BOOKS.BASEBOOK4:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE OATHEN'.*WILL YOU READ IT?"));
                break;
            case BOOKS.BASEBOOK5:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE MOURNLEN'.*WILL YOU READ IT?"));
                break;
            case BOOKS.BASEBOOK6:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE GAZEN'.*WILL YOU READ IT?"));
                break;
            case BOOKS.BASEBOOK7:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE GRAVEN'.*WILL YOU READ IT?"));
                break;
            case BOOKS.BASEBOOK8:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'GREVENFEL'.*WILL YOU READ IT?"));
                break;
        }
        // Only the three members that set their own question in the first switch are listed, each
        // with an empty case. A new non-book readable that queues its own question above must also
        // be added here, or the default branch will overwrite its question with the generic one.
        switch (B)
        {
            case BOOKS.TEMPLE_TABLET:
                break;
            case BOOKS.TEMPLE_STATUE:
                break;
            case BOOKS.WOOD_HINT:
                break;
            // Covers the other 31 members. The generic question replaces whatever HELD_QUESTION
            // held before, and the flag is raised again.
            default:
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "READ THE BOOK?";
                break;
        }

        // Passes QuestionType.INTERACT, whereas Read uses NULL, and passes the same Ask list
        // instance on every call.
        GameMaster.GM.UI.InitiateChat(Ask, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// Builds and starts the reading chat. It clears Ask as well, even though only Reading is
    /// filled here, so no stale prompt is left in this component after a read. Every enum member
    /// has a case below, so Reading is never empty for a current member. The cases add pages in
    /// reading order.
    /// </summary>
    public void Read()
    {
        Ask.Clear();
        Reading.Clear();
        // Case order here does not matter; only B selects a branch. The text cases can be
        // rearranged freely as long as each keeps its break.
        switch (B)
        {
            case BOOKS.COLORGRAVE7:
                // Each COLORGRAVE entry ends with a separate signature page. COLORGRAVE7 therefore
                // has five pages: four of text plus the signature.
                Reading.Add(UI.CreateSpeech(0, 0, "WHILE MANY DECRY THE IDEA*AS FORSAKING OUR HOME,*THE EXPERIMENTATION WITH A*SETTLEMENT IS POISED TO*BEGIN."));
                Reading.Add(UI.CreateSpeech(0, 0, "A FORGOTTEN CORNER OF ANOTHER*WORLD WHERE PEOPLE LESS*BATTLE-ABLE CAN LIVE AND*FLOURISH WHILE SUPPORTING*OUR EFFORTS HERE WITH*RESOURCES."));
                Reading.Add(UI.CreateSpeech(0, 0, "CERA AND SOME OTHERS ARE*GOING TO JOIN THE SETTLERS*TO PROTECT THEM WHILE THEY*ESTABLISH AND WE STABALIZE*THE TEAR BETWEEN US."));
                Reading.Add(UI.CreateSpeech(0, 0, "I HAVE HIGH HOPES FOR THIS*AND FAIL TO SEE THE PROBLEM.*VULHARA AND BERA ARE*INFURIATED AND FRANKLY I CAN*SCARCELY IMAGINE WHY."));
                Reading.Add(UI.CreateSpeech(0, 0, "-DUKE CRELON"));
                break;
            case BOOKS.COLORGRAVE1:
                // Five pages, again four of text followed by the signature. The UNGIFTED text here
                // differs from LIBRARY1's, although the prompt titles match.
                Reading.Add(UI.CreateSpeech(0, 0, "OUR INVESTIGATIONS HAVE BEEN*IMMENSELY FRUITFUL. . ."));
                Reading.Add(UI.CreateSpeech(0, 0, "IT SEEMS THAT SINCE OUR*ABSENCE FROM OUR HOME,*MAGES HAVE BEEN BORN FREE OF*THE GIFT OF THE SCALES AND*COMPLETELY FREE OF MAGIC."));
                Reading.Add(UI.CreateSpeech(0, 0, "UNLIKE THE NATURAL*PHENOMENON WHERE THE MALES*POSSESS MAGICAL ENERGY BUT*ARE UNABLE TO MAKE USE OF*IT,*THESE UNGIFTED HOWEVER ARE*ENTIRELY DEVOID OF THE*INTERNAL SPRING AND RIVERS*THROUGH WHICH THIS ENERGY*WOULD FLOW."));
                Reading.Add(UI.CreateSpeech(0, 0, "WHAT COULD BE CAUSING THIS*VARIATION REMAINS UNKNOWN*TO ME,*BUT MY CURIOSITY WILL*MOST CERTAINLY DRAW ME*TOWARD CONTINUING TO SEEK*ANSWERS."));
                Reading.Add(UI.CreateSpeech(0, 0, "-DUKE CRELON"));
                break;
            case BOOKS.COLORGRAVE2:
                // Six pages, the last being the signature. The page count comes only from the
                // number of Add calls, so splitting or merging text changes how many speeches the
                // chat receives.
                Reading.Add(UI.CreateSpeech(0, 0, "EVEN WITH THE COLOR REMOVED,*THE HEART REMAINS ALIVE*AND ACTIVE."));
                Reading.Add(UI.CreateSpeech(0, 0, "THE ENERGY IT EMITS IS BEST*COMPARED TO THAT OF THE*ROSES,*CALLED 'ardel roses' BY THE*MAGES,*WE GATHERED FROM OUR INITIAL*SCOUTING OF HOME."));
                Reading.Add(UI.CreateSpeech(0, 0, "THIS WOULD ALIGN WITH OUR*SUSPICION THAT THE HEART*DOES INDEED BELONG TO A*BEING OF EQUAL STRENGTH*TO ARMADEL,*HOWEVER,*I DO NOT THINK REVIVAL NOR*COMMUNICATION IS POSSIBLE*WITH THIS FRAGMENT OF*BEING ALONE."));
                Reading.Add(UI.CreateSpeech(0, 0, "IT LACKS ANY CONSCIOUSNESS*AND WOULD LEAD ME TO*BELIEVE THERE ARE A GREAT*MANY OTHER PIECES OUT*THERE. . ."));
                Reading.Add(UI.CreateSpeech(0, 0, "PERHAPS IF WE WERE ABLE*TO FIND THE REST OF WHAT*REMAINS. . . ?"));
                Reading.Add(UI.CreateSpeech(0, 0, "-DUKE CRELON"));
                break;
            case BOOKS.COLORGRAVE3:
                Reading.Add(UI.CreateSpeech(0, 0, "THE CITY OF FOUNDRY IS*TRULY A PLACE THAT LIVES*UP TO ITS LEGENDS."));
                Reading.Add(UI.CreateSpeech(0, 0, "A MOUTAIN HOLLOWED OUT BY*CRADLEFORGE HERSELF WITH*MINESHAFTS SPIDERING OUT*INTO THE LIMITLESS DEPTHS*BELOW,*THIS GREAT CITY OF ARTISANS*DRAWS SOME OF THE GREATEST*TALENT IN ALL OF LEDAMRA."));
                Reading.Add(UI.CreateSpeech(0, 0, "NOT ONLY IS IT A HOME OF*GREAT CREATORS BUT ALSO*WARRIORS,*AS IT PLAYS HOST TO ONE OF*THE MOST NOTORIOUS KNIGHT*ACADEMIES.*THERE THE KNIGHTS ARE*PAIRED WITH SMITHS WHO*THEN WORK TOGETHER TO*IMPROVE AND GROW."));
                Reading.Add(UI.CreateSpeech(0, 0, "THESE STUDENT RELATIONSHIPS*OFTEN BLOSSOM WELL INTO*THEIR PROFESSIONAL YEARS,*THE PAIRS CONTINUING TO*WORK TOGETHER TO AID IN*EACH OTHER'S GROWTH AND*PLAY TOWARDS EACH OTHER'S*STRENGTHS."));
                Reading.Add(UI.CreateSpeech(0, 0, "-DUKE CRELON"));
                break;
            case BOOKS.COLORGRAVE4:
                Reading.Add(UI.CreateSpeech(0, 0, "THE MAGES HAVE GONE TO*GREAT LENGTHS TO STAVE OFF*THE INFLUENCE OF MALICE."));
                Reading.Add(UI.CreateSpeech(0, 0, "ONE OF THE MORE EFFECTIVE*TOOLS IN THEIR ARSENAL ARE*THE USE OF RESORTS.*GETAWAYS TO CUT LOOSE,*ENJOY ONESELF,*AND HAVE NOT A CARE IN*THE WORLD."));
                Reading.Add(UI.CreateSpeech(0, 0, "IT IS MY BELIEF THAT THIS*'WEAPON' OF THEIRS CAN BE*EASILY TURNED AGAINST*THEM,*HOWEVER,*THANKS TO THEIR OVER*RELIANCE ON THE*DISTRACTION."));
                Reading.Add(UI.CreateSpeech(0, 0, "SHOULD WE TURN THEIR PLACES*OF JOY INTO ASH,*IT WILL UPSET THE BALANCE*OF THEIR CURRENT PEACE,*UNSETTLE THE POPULOUS,*AND UNDERMINE THE STATUS*QUO,*ENSURING A FAR EASIER*INVASION."));
                Reading.Add(UI.CreateSpeech(0, 0, "-DUKE CRELON"));
                break;
            case BOOKS.COLORGRAVE5:
                Reading.Add(UI.CreateSpeech(0, 0, "WHILE TECHNICALLY NOT*ALIVE,*THE SPLINTER PLAYS HOST TO*A GREAT DEAL OF ENERGY.*DESPITE BEING DRAINED OF*COLOR MANY TIMES,*IT REGENERATES THOSE COLORS*IN A MATTER OF MINUTES."));
                Reading.Add(UI.CreateSpeech(0, 0, "I WOULD MOST LIKEN IT TO*MALICE,*BUT WHILE INDEED MALICE*IS AT PLAY,*THERE IS A STRONG WILL AND*HATRED LINKED TO THIS*'SPLINTER' FROM WHATEVER ITS*ORIGIN MAY BE."));
                Reading.Add(UI.CreateSpeech(0, 0, "ANYONE IN CONTACT WITH THE*SPLINTER ARE ASSAULTED WITH*WAVES OF EMOTION AND NIGH*INDISCERNIBLE IMAGES."));
                Reading.Add(UI.CreateSpeech(0, 0, "SENTIENT THINGS ABLE TO*INVADE THE MIND AND EFFECT*EMOTION ARE RARE ENOUGH BUT*FOR SOMETHING I BELIEVE*INANIMATE?*IT LEAVES ME QUITE*CONCERNED."));
                Reading.Add(UI.CreateSpeech(0, 0, "I ADVISED THE IMMEDIATE*DESTRUCTION OF THIS OBJECT,*BUT OUR MOTHER HAS OTHER*PLANS FOR IT. . ."));
                Reading.Add(UI.CreateSpeech(0, 0, "-DUKE CRELON"));
                break;
            case BOOKS.COLORGRAVE6:
                // Six pages. This entry's signature page drops the title used on the other
                // COLORGRAVE signatures.
                Reading.Add(UI.CreateSpeech(0, 0, "FOR SO LONG I WAS THE*YOUNGEST.*I FOUND IT QUITE ANNOYING*HOW EVERYONE TREATED ME.*NOW THOUGH I THINK I*UNDERSTAND IT."));
                Reading.Add(UI.CreateSpeech(0, 0, "WITH RAVEN,*I FEEL A NEED TO PROTECT*HER. . .*TO CARE FOR HER AND TEACH*HER."));
                Reading.Add(UI.CreateSpeech(0, 0, "I DO THE SAME THINGS TO*HER THAT SO ANNOYED ME*WHEN DIRECTED MY WAY.*TO BE TREATED LIKE A*CHILD. . . "));
                Reading.Add(UI.CreateSpeech(0, 0, "I NEED TO GROW UP.*I'M MORE A THINKER THAN A*FIGHTER,*BUT WHAT IF SOMEONE WERE*TO COME HERE?*WHAT IF SHE WAS IN DANGER?*I HAVE TO FIND MY OWN WAY*TO FIGHT."));
                Reading.Add(UI.CreateSpeech(0, 0, "DON'T WORRY,*MY DEAR LITTLE SISTER.*I WILL BECOME A BETTER*BIG BROTHER."));
                Reading.Add(UI.CreateSpeech(0, 0, "-CRELON"));
                break;
            case BOOKS.WOOD_HINT:
                // These eight pages use UI.Create_ANCIENT_Speech with the same two leading zero
                // arguments as CreateSpeech. Only WOOD_HINT, TEMPLE_STATUE and TEMPLE_TABLET use
                // this factory; the other 31 members use CreateSpeech throughout.
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "TO REACH YOUR GOAL YOU MUST*WALK HER PATH,*THE PATH OF RADIS THE DEMON."));
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "LOOK TO THE SKY AND FOLLOW*THE SUN,*WHERE THE SUN FINDS REST*YOUR JOURNEY BEGINS."));
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "STEEL YOUR SPIRIT AND KNOW*YOUR PLACE,*DESPISE IT AND THE WORLD*THAT PUT YOU THERE SO THAT*YOU CAN RISE ABOVE."));
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "WITH COMING DEMON COMES*RISING SUN."));
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "ARE YOU LOOKING FORWARD*TO THE DAWN?*THE SUN WILL RISE AGAIN."));
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "ASCEND ABOVE THE TEMPTATIONS*TO TURN BACK AND FORGE AHEAD."));
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "LET NO DOUBT HOLD YOU NOR*THE DREAMERS MISGUIDE YOU. *SOMETIMES ONE CANNOT BE RIGHT*IN A WORLD SUCH AS THIS."));
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "REVEAL YOUR REFUTATIONS AND*STEP AGAIN AS YOUR LAST.*ONLY THEN CAN YOU RISE."));
                break;



            // TEMPLE_STATUE adds a single speech, so its reading chat receives a list with one
            // entry.
            case BOOKS.TEMPLE_STATUE:
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "BE EVER WATCHFUL OF THE SKIES,*FOR SHOULD HE COME ON*malevolent WINGS,*THERE IS NO HOPE."));
                break;
            case BOOKS.TEMPLE_TABLET:
                // TEMPLE_TABLET has two pages, both built with Create_ANCIENT_Speech like the
                // other two non-book readables.
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "THE SCALES WERE BORN.*EACH WAS GIVEN A GIFT FROM*THEIR MOTHER. EACH A GIFT*ESSENTIAL AGAINST WHAT*SHE HAD GROWN TO FEAR MOST -*malice."));
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "HAVING SEEN THE DANGERS IT*POSED-*NOT ONLY TO THE AFFLICTED,*BUT THOSE AROUND THEM-*SHE CAUTIONED HER*DAUGHTERS,*'BEWARE THE SEEDS OF MALICE*AND LET NOT THEM TAKE ROOT.*DO WHAT YOU MUST OR THIS*WORLD TOO COULD FALL.'"));
                break;
            // From here on, the LIBRARY and BASEBOOK members use plain CreateSpeech. Page counts
            // vary by entry: LIBRARY1 has three pages and LIBRARY7 has five.
            case BOOKS.LIBRARY1:
                Reading.Add(UI.CreateSpeech(0, 0, "AFTER THE WAR ENDED AND ORDER*HAD BEEN RESTORED TO LEDAMRA,*CHILDREN BORN WITHOUT THE*GIFTS OF THE SCALES BEGAN TO*APPEAR.*IT WAS FEARED THAT THEY WERE*ILL OMENS."));
                Reading.Add(UI.CreateSpeech(0, 0, "SIGNS THAT WITH OUR SCALES*LOST, ALL MAGIC IN THE WORLD*WOULD SOON DISAPPEAR AS*WELL."));
                Reading.Add(UI.CreateSpeech(0, 0, "MUCH TIME HAS PASSED,*HOWEVER,*AND BOTH UNGIFTED AND MAGIC*PERSIST.*IN RECENT TIMES IT HAS BECOME*LESS A POINT OF SUPERSTITION*AND MORE SO ONE OF CURIOUS*SCIENTIFIC INVESTIGATION."));
                break;
            case BOOKS.LIBRARY2:
                Reading.Add(UI.CreateSpeech(0, 0, "THE SAYING GOES:*NOBODY CAN THROW A PARTY LIKE*A MOURNLEN!"));
                Reading.Add(UI.CreateSpeech(0, 0, "ONCE A YEAR,*COMMUNITIES COME TOGETHER AND*BANISH THEIR SADNESS, PAIN,*AND ANGER TO PARTAKE IN A*CELEBRATION THAT LASTS FOR*SEVEN DAYS!"));
                Reading.Add(UI.CreateSpeech(0, 0, "EVEN OUTSIDE OF THIS HOLIDAY,*THE MOURNLEN KEEP THEIR*SCALE'S WISH IN THEIR HEART TO*BE BRINGERS OF JOY TO LEDAMRA."));
                break;
            case BOOKS.LIBRARY3:
                Reading.Add(UI.CreateSpeech(0, 0, "WHEN THE GRAVEN BEGAN TO*PREPARE FOR THEIR INVASION OF*THE MAINLAND AND ALL SEEMED*LOST,*A WEAKENED oathbind GATHERED*HER GREATEST WARRIORS TO HER*SIDE.*"));
                Reading.Add(UI.CreateSpeech(0, 0, "WITH THE LAST OF HER POWER,*SHE BROKE HERSELF INTO*seventy seven blades.*THE WARRIORS TOOK UP*THESE BLADES INFUSED*WITH THEIR DEITY'S POWER*AND FINALLY SLOWED THE*RELENTLESS ADVANCE OF*THE GRAVEN."));
                break;
            case BOOKS.LIBRARY4:
                Reading.Add(UI.CreateSpeech(0, 0, "HUGE TOWERING LIBRARIES ONCE*STOOD ALL ACROSS*hollore."));
                Reading.Add(UI.CreateSpeech(0, 0, "SCHOLARS AGGRESSIVELY COMPETED*TO BE ACCEPTED INTO THEM FOR*THE PRIVILEGE OF RESEARCH*AND SERVE UNDER THE SCALE*lorebright.*THIS ELITE GROUP WAS KNOWN*AS the order of the libram."));
                Reading.Add(UI.CreateSpeech(0, 0, "THOUGH LOREBRIGHT IS NO LONGER*WITH US,*MUCH OF THE KNOWLEDGE SHE*GATHERED STILL REMAINS.*WITH TIME,*THE ORDER'S NUMBERS HAVE*DWINDLED AND MANY LIBRARIES*HAVE BEEN ABANDONED.*OTHERS ARE LEFT TO THE CARE OF*ONLY A SINGLE SCHOLAR."));
                break;
            case BOOKS.LIBRARY5:
                Reading.Add(UI.CreateSpeech(0, 0, "all scales' day CELEBRATES AND*HONORS ALL THE SCALES.*IT IS SAID THAT THE SCALES*THEMSELVES ONCE GATHERED*TOGETHER FOR THIS CELEBRATION*WITH THEIR CHILDREN,*BUT NOW IT SERVES AS A DAY OF*REMEMBRANCE."));
                Reading.Add(UI.CreateSpeech(0, 0, "PEOPLE DON MASKS AND HOODED*ROBES TO HIDE THEMSELVES AND*GATHER TOGETHER TO LIGHT A*GRAND BONFIRE.*BEHIND THE SAFETY OF THEIR*DISGUISES,*THEY SPEAK WHAT WEIGHS ON*THEIR HEARTS TO HAVE THEM*BURN AWAY IN THE FIRE."));
                break;
            case BOOKS.LIBRARY6:
                Reading.Add(UI.CreateSpeech(0, 0, "THE titled ARE POWERFUL WARRIORS*AND MAGES WHOSE SKILLS ARE*RECOGNIZED BY THE ENTIRE*WORLD.*THERE ARE SEVEN SEATS,*EACH WITH ITS OWN HISTORY AND*POLITICAL INFLUENCE."));
                Reading.Add(UI.CreateSpeech(0, 0, "SOME SEATS CARRY WITH THEM AN*ELEMENT OF LEGEND,*SUCH AS THE THIRD SEAT -*KNOWN AS THE BLOODY SEAT -*THAT NONE HAVE HELD FOR MORE*THAN 20 YEARS BEFORE BEING*KILLED BY THEIR SUCCESSOR."));
                Reading.Add(UI.CreateSpeech(0, 0, "EACH TITLED HAS A MONIKER THAT*REFLECTS THEIR REPUTATION,*SUCH AS*sir toan 'the salamander',*BUT THEY ARE NOT THE ONLY ONES.*OTHER PEOPLE WHO HAVE EARNED*SUCH A REPUTATION ARE KNOWN*AS 'subtitled'."));
                Reading.Add(UI.CreateSpeech(0, 0, "SUCCESSION IS DETERMINED BY*COMBAT BETWEEN TITLED AND*SUBTITLED.*THIS IS ONE OF THE FEW*SANCTIONED INSTANCES OF FIGHTING*AND IT ENSURES THAT THE MOST*FIT TO MEET POTENTIAL THREATS*ARE LEADING THE PEOPLE OF THE*WORLD."));
                break;
            case BOOKS.LIBRARY7:
                Reading.Add(UI.CreateSpeech(0, 0, "IN THE YEARS DIRECTLY AFTER*THE WAR,*THE MOST POWERFUL OF INDIVIDUALS*CLASHED.*EACH WANTED TO SHAPE THE*WORLD TO SUIT THEIR IDEALS.*EVENTUALLY,*TWO SIDES WERE DRAWN.*ON THE SIDE OF ORDER AND*STRUCTURE FOUGHT*sigrid 'the enforcer',*zero 'the hero',*and magia 'the star'.*ON THE SIDE OF CHAOS AND*ANARCHY FOUGHT*radis 'the demon',*penbrook 'the clown',*hera 'the end',*and fluer 'the ashen'."));
                Reading.Add(UI.CreateSpeech(0, 0, "IN THE END,*SIGRID AND HER ALLIES MANAGED*TO OVERPOWER THEIR ENEMIES."));
                Reading.Add(UI.CreateSpeech(0, 0, "AS THEY REBUILT THE WAR-TORN*WORLD,*SIGRID GAVE SIX OF HER ALLIES*A POSITION OF POWER IN*RECOGNITION OF THEIR STRENGTH*AND LOYALTY."));
                Reading.Add(UI.CreateSpeech(0, 0, "THIS CAME TO BE KNOWN AS A*'title',*AND THE HOLDERS OF THE SEATS*THE 'titled'.*TO THIS DAY,*SIGRID RETAINS THE FIRST SEAT OF*THE TITLED."));
                Reading.Add(UI.CreateSpeech(0, 0, "NEITHER CHALLENGER NOR AGE HAS*CLAIMED IT FROM HER."));
                break;
            case BOOKS.LIBRARY8:
                Reading.Add(UI.CreateSpeech(0, 0, "WHILE THE MIDLANDS OF LEDAMRA*HAVE BECOME ORDERED AND*PEACEFUL UNDER sigrid's*GUIDANCE,*THE POLES OF BOTH NORTH AND*SOUTH ARE MORE OR LESS IGNORED*AND LEFT TO THEIR OWN DEVICES."));
                Reading.Add(UI.CreateSpeech(0, 0, "IN THE NORTH,*THEY SAY THAT OVERGROWN TITANIC*BEASTS AND TRIBES OF SAVAGE*HEARTHEN ROAM A TREACHEROUS*LANDSCAPE.*TO THE SOUTH LIES A VOLCANIC*WASTELAND.*IT IS RUMORED THAT A LONG*FORGOTTEN CLAN OF FORGEN STILL*LIVE THERE."));
                Reading.Add(UI.CreateSpeech(0, 0, "SIGRID LONG AGO DEEMED THESE*REGIONS TOO DANGEROUS TO*MAINTAIN ORDER IN AND RESTRICTS*TRAVEL TO THEM TO KEEP US SAFE*FROM THESE DANGERS."));
                break;
            case BOOKS.LIBRARY9:
                Reading.Add(UI.CreateSpeech(0, 0, "HAVE YOU EVER HELD HATE IN*YOUR HEART?*ALLOWED YOUR RAGE TO FESTER?"));
                Reading.Add(UI.CreateSpeech(0, 0, "FELT IT EATING AWAY AT YOUR*ENERGY AND MIND?*THE TEACHINGS AND CELEBRATIONS*OF THE SCALES NATURALLY TRY TO*TREAT THESE AFFLICTIONS OF*THE SPIRIT, BUT SOME ARE TOO*FAR GONE OR SIMPLY REFUSE TO*BE HELPED.*WITHIN THEM, THE SEEDS OF*malice TAKE ROOT.*IT TWISTS AND WARPS THEM."));
                Reading.Add(UI.CreateSpeech(0, 0, "SHOULD THEY CONTINUE IN THIS*WAY,*THEIR DESIRE TO HARM OTHERS*WILL BEGIN TO MANIFEST AND*EVENTUALLY THEY WILL BECOME*A malevolent - DANGEROUS*CREATURES THAT CAN EVEN*RIVAL THE SCALES IN POWER."));
                break;
            case BOOKS.LIBRARY10:
                Reading.Add(UI.CreateSpeech(0, 0, "A WAR OF SIX AGAINST ONE. . .*BY ALL ACCOUNTS,*THE rebelling scale SHOULD*HAVE BEEN SWIFTLY DEFEATED.*HOWEVER, THIS ONE SCALE AND*HER CHILDREN PROVED TO BE*MORE THAN ENOUGH OF A MATCH*AGAINST THE OTHER SIX.*ONE BY ONE THE SCALES FELL TO*THEIR VILE SISTER.*IF NOT FOR THE*masked dragon armadel,*I FEAR THAT WE WOULD HAVE*BEEN WIPED FROM THE FACE OF*LEDAMRA."));
                Reading.Add(UI.CreateSpeech(0, 0, "NOW AS I GROW OLD,*I CANNOT HELP BUT RECALL*SEEING THE DRAGON FLYING*THROUGH THE SKY,*NEVER TO BE SEEN AGAIN.*THE SCALES CALLED IT THEIR*MOTHER WHEN THEY WERE STILL*WITH US.*PERHAPS DESTROYING HER OWN*DAUGHTER WAS TOO MUCH FOR HER*TO BEAR. . ."));
                break;
            case BOOKS.LIBRARY11:
                Reading.Add(UI.CreateSpeech(0, 0, "EARLY ON THIS FORGEN HOLIDAY,*ALL OF THE COMMUNITY IS*CALLED TO JOIN IN THE REPAIR*AND CLEANING OF HOMES AND*PUBLIC SPACES.*MAGNIFICENT SMELLS FILL THE AIR*AS ARTISAN CHEFS PREPARE A*BANQUET FOR THE PEOPLE."));
                Reading.Add(UI.CreateSpeech(0, 0, "WHEN THE DAY'S WORK IS*FINISHED AND THE SUN BEGINS TO*SET, THE ARTISANS REVEAL*THEIR CREATIONS!"));
                Reading.Add(UI.CreateSpeech(0, 0, "MUSIC, ART, FOOD AND DRINK ARE*ALL BROUGHT AND SHARED AMONG*THE COMMUNITY,*STRENGTHENING THE BONDS THAT*CONNECT THEM TOGETHER!"));
                break;
            case BOOKS.LIBRARY12:
                Reading.Add(UI.CreateSpeech(0, 0, "BEFORE THE LAST HARVEST OF THE*YEAR,*A NIGHT OF VIGILANCE AND*MISCHIEF BEGINS.*AS SOON AS THE SUN SETS, ONE*MUST BE WATCHFUL,*AS HARMLESS PRANKS AND SCARES*AWAIT THEM ROUND EVERY CORNER!"));
                Reading.Add(UI.CreateSpeech(0, 0, "IN PRACTICE THE HOLIDAY IS ONE*THAT SEEMS EXCITING AND FULL*OF LIGHTHEARTED FUN,*BUT ITS TRUE PURPOSE IS A GRIM*PREPARATION FOR PEOPLE TO BE*WATCHFUL."));
                Reading.Add(UI.CreateSpeech(0, 0, "TO KNOW BEHIND ANY CORNER,*BEHIND ANY MASK,*malice COULD BE LURKING."));
                break;
            case BOOKS.LIBRARY13:
                Reading.Add(UI.CreateSpeech(0, 0, "NOT LONG AFTER THE SCALES WERE*GONE FROM THIS WORLD,*STRANGE CREATURES WERE NOTICED*LURKING IN THE RUINOUS*BATTLEFIELDS LEFT BY THE SCALE*WAR.*BEINGS WITH LIFE THAT BY ALL*MEANS SHOULDN'T HAVE IT."));
                Reading.Add(UI.CreateSpeech(0, 0, "RADIS THE DEMON CLAIMED THAT*THEY WERE MAGIC EATERS WHO*WOULD BRING FURTHER RUIN TO*LEDAMRA AND DISRUPT HER PLANS*OF LEADING THIS WORLD INTO A*NEW AGE OF MAGIC."));
                Reading.Add(UI.CreateSpeech(0, 0, "SHE AND HER FOLLOWERS HUNTED*THESE CREATURES INTO*EXTINCTION."));
                Reading.Add(UI.CreateSpeech(0, 0, "LITTLE MORE IS KNOWN OF THESE*BEINGS,*AS THEY WERE DESTROYED BEFORE*THEY COULD BE OBSERVED FURTHER,*BUT BY ALL ACCOUNTS THEY*SEEMED HARMLESS."));
                break;
            case BOOKS.LIBRARY14:
                Reading.Add(UI.CreateSpeech(0, 0, "THE FIRST SEAT OF THE titled*- ALSO KNOWN AS THE*'untouchable seat' -*HAS BEEN HELD BY ITS OWNER*SINCE ITS INCEPTION.*sigrid the enforcer HAS SERVED*THE PEOPLE OF LEDAMRA AS A*LEADER AND PROTECTOR,*RESHAPING IT INTO A FAR SAFER*AND PEACEFUL PLACE."));
                Reading.Add(UI.CreateSpeech(0, 0, "HER FIRST LAWS BANNED THE*PRACTICE AND RESEARCH OF*DANGEROUS MAGIC AND OF ALL*FIGHTING - WITH THE EXCEPTION*OF CHALLENGES AGAINST THE*TITLED AND SUBTITLED SO THAT*THE SEATS CAN CHANGE HANDS TO*THE MOST CAPABLE."));
                Reading.Add(UI.CreateSpeech(0, 0, "KNOWN BY FEW BUT REVERED BY*MANY,*WITHOUT SIGRID,*LEDAMRA WOULD NOT BE WHAT IT*IS TODAY."));
                break;
            case BOOKS.LIBRARY15:
                Reading.Add(UI.CreateSpeech(0, 0, "WHILE MOST FOLLOW OUR LAWS AND*LIVE PEACEFUL LIVES,*THERE WILL ALWAYS BE THOSE WHO*GIVE NO PAUSE IN CAUSING HARM*TO OTHERS -*BE IT FOR GREED,*ANGER, OR SIMPLY SOME*TWISTED DESIRE TO DO HARM.*SIGRID,*IN HER MERCY,*DOES NOT ALLOW FOR EXECUTIONS*AND INSTEAD HAS ALL THOSE*WHO CANNOT LIVE IN SOCIETY*BE SENT TO HER FLOATING*PRISON OF hyrain."));
                Reading.Add(UI.CreateSpeech(0, 0, "THE DEEPER INTO THE PRISON'S SIX*LEVELS YOU GO,*THE MORE SEVERE THE CRIMES OF*THOSE COMMITTED.*THE TOP TWO FLOORS ARE PETTY*THIEVES,*CHEATS,*AND BRAWLERS,*INCARCERATED ONLY UNTIL THEY*HAVE SHOWN THEY ARE READY*TO RETURN TO SOCIETY.*THOSE ON THE THIRD ARE SEEN AS*NIGH LOST CAUSES AND FEW*WILL EVER LEAVE.*THE PRISONERS OF THE FOURTH*LEVEL ARE LEFT TO BE*FORGOTTEN - THEIR KEYS*THROWN AWAY AS SOON AS THEY*ARE LOCKED UP."));
                Reading.Add(UI.CreateSpeech(0, 0, "THE FIFTH FLOOR IS SAID TO*HOUSE ONLY SIX PRISONERS,*ALL OF WHICH ARE ENCASED IN*CRYSTAL TO PREVENT ANY CHANCE OF*THEIR ESCAPE.*NOTHING IS KNOWN ABOUT THE SIXTH*LEVEL.*ITS VERY EXISTENCE IS ALMOST A*RUMOR.*SOME WHISPER THAT IT HOUSES*ONE SINGULAR PRISONER WHOSE*IDENTITY IS KNOWN ONLY BY sigrid*AND HER RIGHT HAND,*'the salamander' sir toan."));
                break;
            // Four pages. Unlike LIBRARY1 to LIBRARY15, whether this book is shown at all depends
            // on quest 16 rather than a collected flag (see OnEnable).
            case BOOKS.LIBRARY16:
                Reading.Add(UI.CreateSpeech(0, 0, "OUR WORLD'S HISTORY HAS LEFT*PLENTY OF RUINS BEHIND,*BE THEY FROM BEFORE THE WAR,*OR THE ABANDONED HOLLOW,*THERE IS PLENTY TO SEE*AND LEARN FROM OUR*ANCESTORS."));
                Reading.Add(UI.CreateSpeech(0, 0, "HOWEVER, THE MOST CRYPTIC*RUINS LEFT BEHIND THAT SEEM TO*STILL BE BUILT BY UNKNOWN*PARTIES ARE THE ARCHWAYS.*THESE STRUCTURES ARE BELIEVED*TO BE THE STUDY OF THE LOST ART OF*GATES."));
                Reading.Add(UI.CreateSpeech(0, 0, "WHILE THE ORDER OF THE LIBRAM*CERTAINLY IS DEEP IN STUDIES OF*ITS OWN ON THE SUBJECT, WHY*THESE OUTSIDE PARTIES SEEM TO*PURSUE THE SAME CAUSE AND*DESTROY THEIR FAILURES IS A*WORRYING AND CRYPTIC QUESTION."));
                Reading.Add(UI.CreateSpeech(0, 0, "BY DECREE OF SIGRID, ALL*ARCHWAYS ARE TO BE REPORTED TO*THE NEAREST KNIGHTS FOR*SAFETY REASONS AND PREPARATION*FOR COLLECTION BY THE ORDER OF*THE LIBRAM."));
                break;
            // BASEBOOK1 has two pages. The other BASEBOOK entries run from three to five, with
            // BASEBOOK8 the longest at five.
            case BOOKS.BASEBOOK1:
                Reading.Add(UI.CreateSpeech(0, 0, "THE forgen WERE FORGED BY*THE HANDS OF cradleforge TO*BE NURTURERS OF CIVILIZATION.*ARCHITECTS, CRAFTSMEN, AND*ARTISANS OF RENOWN, THE FORGEN*HAVE BEEN THE BACKBONE TO*THE DEVELOPMENT OF*SOCIETY SINCE AGES PAST."));
                Reading.Add(UI.CreateSpeech(0, 0, "WHILE NOT OFTEN PREDISPOSED TO*FIGHTING, THOSE WITH THE*DRIVE AND TALENT HAVE BECOME*TITANS OF THE BATTLEFIELD.*THE CRYSTALLINE 'SCALES' THAT*GROW ON THE FORGEN'S*BODIES PROVIDE SOME PROTECTION*FROM EXTREME TEMPERATURES AND*PHYSICAL HARM. VERY FEW OF THEM*FEAR THE BURN OF A STOVE OR*HEATED METAL!"));
                break;
            case BOOKS.BASEBOOK2:
                Reading.Add(UI.CreateSpeech(0, 0, "IT IS SAID THE MOTHER OF*THE SCALES SAW ONE TRAIT TO BE*OF UTMOST IMPORTANCE- empathy."));
                Reading.Add(UI.CreateSpeech(0, 0, "HER DAUGHTER hearthlove WAS*ENTRUSTED WITH THIS VALUE AND*IMPARTED IT TO HER*OWN CHILDREN, THE hearthen."));
                Reading.Add(UI.CreateSpeech(0, 0, "USING THEIR POWERFUL ABILITY*TO HEAR THE EMOTIONS OF*OTHERS, THE HEARTHEN HAVE*CEMENTED THEIR POSITION AS*THE GREATEST HOSTS AND*PROVIDERS IN THE WORLD,*BE IT A TAVERN KEEPER OR*A PHYSICIAN, THEY CAN PREEMPT*THE NEEDS OF THEIR GUESTS AND*ENSURE THEIR WELL BEING*WITHOUT BEING ASKED."));
                break;
            case BOOKS.BASEBOOK3:
                Reading.Add(UI.CreateSpeech(0, 0, "THE loren ARE 'AGELESS' BEINGS*THAT ARE INCREDIBLY GIFTED*WITH MAGIC, BUT ARE UNABLE TO*USE IT UNTIL THEY COME OF AGE*AND THEIR ANTLERS HAVE*GROWN IN."));
                Reading.Add(UI.CreateSpeech(0, 0, "LIKE ALL THE OTHER*RACES CREATED BY THE SCALES,*THE MEN ARE UNABLE TO MAKE USE*OF THEIR INHERENT MAGIC.*THE EARLY YEARS OF A LOREN'S*LIFE ARE SPENT DEEP IN*STUDY TO PREPARE THEMSELVES TO*BECOME SCHOLARS OR EDUCATORS."));
                Reading.Add(UI.CreateSpeech(0, 0, "THEIR SCALE, lorebright,*REPRESENTS KNOWLEDGE DRIVING*THEM TOWARDS THESE PATHS.*FEW OF THEM CHOSE THE LIFE AS*KNIGHTS OR COMBAT MAGES, BUT*THOSE THAT DO ARE DANGEROUS,*SEASONED VETERANS."));
                break;
            case BOOKS.BASEBOOK4:
                Reading.Add(UI.CreateSpeech(0, 0, "THE oathen ARE TOWERING*POWERHOUSES THAT DWARF THE*OTHER RACES IN BOTH*STATURE AND PHYSICAL*PERFORMANCE.*WHILE THEY MAY BE WEAKER*IN TERMS OF MAGICAL*APTITUDE, THEY MAKE UP FOR IT*WITH EXPLOSIVE BRUTE FORCE."));
                Reading.Add(UI.CreateSpeech(0, 0, "THE OATHEN ARE TAUGHT AT*A YOUNG AGE TO CONTROL THEIR*TEMPER, AS THEIR RAGE CAN*CAUSE THEM TO BECOME A*FRIGHTENING FORCE OF ELEMENTAL*FURY. WHAT THEIR SCALE oathbind*REPRESENTED HAS BEEN MUDDLED*AND CONFUSED WITH TIME.*SOME SAY IT WAS HONOR,*OTHERS SAY*IT WAS PROTECTION."));
                Reading.Add(UI.CreateSpeech(0, 0, "WHATEVER IT WAS,*THE OATHEN ARE A LOYAL AND*FORMIDABLE PEOPLE."));
                break;
            case BOOKS.BASEBOOK5:
                Reading.Add(UI.CreateSpeech(0, 0, "THE mournlen ARE AN ADAPTABLE*AND AMPHIBIOUS RACE THAT OFTEN*WORK ALONGSIDE OATHEN AS*INCREDIBLY CAPABLE COMBATANTS.*WITH THEIR NATURAL ABILITY TO*IMBUE MAGIC INTO OTHERS, OATHEN*OFTEN SEEK MOURNLEN COMRADES TO*SUPPORT THEM IN BATTLE.*THIS HAS HISTORICALLY*CREATED SOME OF*THE MOST FEARSOME DUOS*EVER SEEN."));
                Reading.Add(UI.CreateSpeech(0, 0, "THE MOURNLEN WERE CREATED*BY mournless TO REPRESENT HER*IDEAL OF JOY. GENERALLY*INDOMITABLE OF SPIRIT, THEY*ARE OFTEN SINGING, DANCING OR*CLOWNING AROUND."));
                Reading.Add(UI.CreateSpeech(0, 0, "WHILE ALL THE RACES*HAVE THEIR OWN FESTIVAL,*IT IS THE FESTIVAL OF THE*MOURNLEN THAT IS LOOKED TOWARD*WITH THE GREATEST ANTICIPATION.*NO ONE THROWS A PARTY LIKE*MOURNLEN DO!"));
                break;
            case BOOKS.BASEBOOK6:
                Reading.Add(UI.CreateSpeech(0, 0, "THE MOST ALIEN AND STRANGE OF*THE RACES CREATED BY THE SCALES*ARE, WITHOUT A DOUBT, THE RARELY*SEEN gazen. SO RARELY SEEN,*IN FACT, THAT THEY ARE OFTEN*TREATED WITH FEAR AND DISTRUST.*WHILE MANY OF THE OTHER RACES*BEGAN TO BRANCH OFF, CREATING*THEIR OWN STYLES AND CULTURES,*THE GAZEN RETAINED THE CULTURE*AND AESTHETICS OF THEIR*FOREBEARERS."));
                Reading.Add(UI.CreateSpeech(0, 0, "MANY BELIEVE THE REASON SO FEW*GAZEN WALK LEDAMRA IS THAT THE*MAJORITY OF THEM STILL LIVE ON*THE LAST REMAINING MOON.*CREATED BY blindgaze WITH*VIGILANCY IN MIND, THEIR EERIE*EYES ALLOW THEM TO SEE A*CORRUPTIVE FORCE KNOWN*AS malice IN THE HEARTS*OF OTHERS."));
                Reading.Add(UI.CreateSpeech(0, 0, "GUIDED BY ANCIENT*INSTRUCTIONS PASSED DOWN BY*THEIR SCALE, THEY KEEP*A CONSTANT WATCH OVER THE*WORLD AND THE STARS."));
                break;
            case BOOKS.BASEBOOK7:
                Reading.Add(UI.CreateSpeech(0, 0, "THE graven HAVE LONG SINCE*BEEN ERASED FROM THE FACE OF*THE LEDAMRA, ALONGSIDE THEIR*VILE creator scale."));
                Reading.Add(UI.CreateSpeech(0, 0, "THEIR rebellious mother,*WHEN TASKED WITH MAKING HER*RACE, REJECTED*THE IDEAS OF NORMALCY AND*STRUCTURE. CHANNELING THE*CREATIVITY WITH WHICH SHE WAS*ENDOWED, WILDLY DIFFERENT*CREATURES - ALL BELONGING TO*THE SAME MONSTROUS RACE - WERE*BROUGHT INTO BEING."));
                Reading.Add(UI.CreateSpeech(0, 0, "EACH GRAVEN WIELDED UNIQUE*TALENTS IN ADDITION TO*THEIR INNATE MAGICAL*ABILITY."));
                Reading.Add(UI.CreateSpeech(0, 0, "SUCH INCREDIBLE DIVERSITY*AND CAPACITY ALLOWED*THEM TO RAPIDLY SPREAD FROM*THEIR HOMELAND UNTIL THEIR*ADVANCE WAS PUT TO*AN END.*NOW THE GRAVEN'S HOMELAND*HAS BECOME THE RESTING*PLACE OF THE DEAD,*AND THEIR MARK ON*THE WORLD IS BUT A FAINT*MEMORY IN THE*MINDS OF THE LOREN WHO*LIVED THROUGH THE WARS OF THE*DISTANT PAST."));
                break;
            // Five pages, the most among the BASEBOOK entries.
            case BOOKS.BASEBOOK8:
                Reading.Add(UI.CreateSpeech(0, 0, "BEFORE THE WAR OF SCALES,*A GRAND CITY OF THE LOREN WAS*BUILT ON THESE LANDS.*LIVING ALONGSIDE THEIR GRAVEN*NEIGHBORS,*THIS CITY AND ITS LIBRARIES GREW*TO A SIZE THAT EARNED IT THE*REPUTATION AS THE CAPITAL OF*THE WORLD,*AND IF NOT THAT,*CERTAINLY THE CAPITAL OF ALL*KNOWLEDGE."));
                Reading.Add(UI.CreateSpeech(0, 0, "IT WAS HERE,*HOWEVER,*THAT THE VILE GRAVEN WOULD MAKE*THEIR FIRST STRIKE.*grevenkrel -*A MONSTROUS CREATURE*- TURNED THE CITY INTO A CRATER*WITH A SINGLE STRIKE,*AND LEVELED ALL ELSE AROUND*IT."));
                Reading.Add(UI.CreateSpeech(0, 0, "IF NOT FOR sigrid,*WHO WENT TO MEET THE GIANT IN*BATTLE,*HIS DESTRUCTIVE MIGHT WOULD*HAVE LAID LOW ALL OF*CIVILIZATION."));
                Reading.Add(UI.CreateSpeech(0, 0, "*SHE STRUCK HIM DOWN, AND HIS*BOILING BLOOD SEEPED INTO THE*GROUND."));
                Reading.Add(UI.CreateSpeech(0, 0, "THE PLACE BECAME KNOWN AS*grevenfel,*WHERE A CITY ONCE AGAIN STANDS*TODAY."));


                break;
        }
        // Starts the reading chat with QuestionType.NULL. Unlike AskToRead, this method does not
        // touch QUE_QUESTION_TEXT or HELD_QUESTION, so it does not reset whatever they last held.
        GameMaster.GM.UI.InitiateChat(Reading, UI.QuestionType.NULL);
    }
}

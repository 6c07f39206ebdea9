/*
 * Runs a six-round elemental card match as a state machine ticked in FixedUpdate. BEGIN_GAME locks
 * the wider game, shows the board and calls DEAL. The opponent then waits a random number of
 * ticks, plays a random remaining card, and control passes to the UI until PLAYER_PLAY is called
 * with the chosen card. Each played card glides to its table spot, the opponent's card flips,
 * ROUND_OVER scores the pair, and both cards slide to a pile before NEXT_ROUND begins the next
 * round. GAME_STATE, DEL and the two chosen-card fields carry each step to the next, and GAME_OVER
 * restores the adventure state and pays out coins and dialogue by the challenger's seat.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using static UI;
using Random = UnityEngine.Random;
using PrELEMENT = ELEMENTAL_CARD.ELEMENT;


public class CARD_GAME : MonoBehaviour
{
    /// <summary>
    /// Score sprites, filled by UPDATE_SCORE from a UI sprite lookup keyed by the score's text.
    /// </summary>
    public SpriteRenderer PLAYER_SCORE_DISP,ENEMY_SCORE_DISP;
    public GameObject BOARD;
    private int ENEMY_SCORE, PLAYER_SCORE;
    public List <ELEMENTAL_CARD> PLAYER_HAND,
        ENEMY_HAND;
    /// <summary>
    /// Table spots by index: 0 is where the opponent's card lands, 1 the player's, 2 the pile for
    /// an opponent win, 3 the pile for a player win, and 4 the gathering point for SHUFFLE_IN, so
    /// the list needs at least five entries.
    /// </summary>
    public List <Transform> POSITIONS;
    public FAKE_PORTRAIT ENEMY, PLAYER;

    /// <summary>
    /// Indices into ENEMY_HAND of cards not yet played this match; ENEMY_PLAY draws from and
    /// removes from it, so each opponent card is played at most once per deal.
    /// </summary>
    List <int> ENEMY_CARDS = new ();
    /// <summary>
    /// Scratch pool of two cards per element that SET_ENEMY_HAND deals out without replacement.
    /// </summary>
    List<PrELEMENT> SHUFFLER = new ();

    private ELEMENTAL_CARD ENEMY_CARD, PLAYER_CARD;
    private enum STATUS {
        NULL, PLAYER_PLAY, ENEMY_PLAY,
        PLAYER_WIN, ENEMY_WIN, POST_GAME,
        ENEMY_THINK, PLAYER_THINK, SHUFFLE_IN,  SHUFFLE_OUT, TIE
    };
    private STATUS GAME_STATE;
    /// <summary>
    /// DEL counts down the current wait in FixedUpdate ticks, DICE holds the latest random index,
    /// and ROUND starts at 1 and is bumped once per scored round.
    /// </summary>
    private int DEL, DICE, ROUND;
    private RaycastHit2D Ray;
    private LayerMask UIHit;
    /// <summary>
    /// Offset from this object to the start point of PLAYER_TURN's raycast.
    /// </summary>
    private Vector3 SEL_OFFSET;
    List<Speech> Chatter = new ();
    CARD_PLAYER GAMER;

    /// <summary>
    /// Initialises every card once and hides the board until BEGIN_GAME shows it.
    /// </summary>
    private void Awake()
    {
        UIHit = LayerMask.GetMask("UI"); 

        SEL_OFFSET = new (-95, -64, 0);

        foreach (ELEMENTAL_CARD CARD in ENEMY_HAND)
        {
            CARD.INITIATE();
        }

        foreach (ELEMENTAL_CARD CARD in PLAYER_HAND)
        {
            CARD.INITIATE();
        }

        BOARD.SetActive(false);
    }

    /// <summary>
    /// Clears leftover end-of-match dialogue so Chatter holds only this match's line, sets faces by
    /// seat, locks the wider game, returns cards to their origins and then deals.
    /// </summary>
    public void BEGIN_GAME ( CARD_PLAYER G )
    {
        GAME_STATE = STATUS.NULL;
        PLAYER.LOAD_FACE( 1 );
        switch ( G.SEAT )
        {
            case CARD_PLAYER.POSITIONS.DANA: ENEMY.LOAD_FACE( 39 ); break;
            case CARD_PLAYER.POSITIONS.MADISON: ENEMY.LOAD_FACE( 40 ); break;
            default: break;
        }
        Chatter.Clear();
        GAMER = G;
        GameMaster.GM.UI.ACTIVITY = UI.GAME_ACTIVITY.CARDS; // the activity that the EXIT button reads and QUIT ends
        GameMaster.GM.UI.STATUS = UISTATE.ARCADE_LOCK;
        GameMaster.GM.GAME_STATE_CHANGE( GameMaster.STATE.LOCKED );
        foreach (ELEMENTAL_CARD CARD in ENEMY_HAND)
        {
            CARD.transform.localPosition = CARD.ORIGIN;
        }

        foreach (ELEMENTAL_CARD CARD in PLAYER_HAND)
        {
            CARD.transform.localPosition = CARD.ORIGIN;
            // PLAYER_PLAY switches off a played card's collider; turning it back on makes the
            // whole hand selectable again for a new match.
            CARD.GetComponent<Collider2D>().enabled = true;
        }
        BOARD.SetActive(true);

        PLAYER.GET_HAPPY();

        switch ( G.SEAT )
        {
            case CARD_PLAYER.POSITIONS.DANA: ENEMY.GET_SAD(); break;
            case CARD_PLAYER.POSITIONS.MADISON: ENEMY.GET_HAPPY(); break;
            default: break;
        }

        DEAL();
    }

    /// <summary>
    /// Resets round and scores and deals a shuffled opponent hand and a fixed player hand of two
    /// fire, two water and two leaf. It then arms the first think delay of 25 to 59 ticks, since
    /// the integer Random.Range excludes its upper bound.
    /// </summary>
    public void DEAL ()
    {
        ROUND = 1;

        ENEMY_SCORE = 0;
        PLAYER_SCORE = 0;

        UPDATE_SCORE();
        SET_ENEMY_HAND ();

        PLAYER_HAND[0].GetComponent<ELEMENTAL_CARD>().SET_VALUE ( PrELEMENT.FIRE );
        PLAYER_HAND[1].GetComponent<ELEMENTAL_CARD>().SET_VALUE ( PrELEMENT.FIRE );
        PLAYER_HAND[2].GetComponent<ELEMENTAL_CARD>().SET_VALUE(PrELEMENT.WATER);
        PLAYER_HAND[3].GetComponent<ELEMENTAL_CARD>().SET_VALUE(PrELEMENT.WATER);
        PLAYER_HAND[4].GetComponent<ELEMENTAL_CARD>().SET_VALUE(PrELEMENT.LEAF);
        PLAYER_HAND[5].GetComponent<ELEMENTAL_CARD>().SET_VALUE(PrELEMENT.LEAF);

        DEL = Random.Range(25,60);

        GAME_STATE = STATUS.ENEMY_THINK;
    }

    /// <summary>
    /// Refills the unplayed list with 0 to 5 and deals six opponent cards from a pool of two per
    /// element without replacement, so the hand always holds two of each in random order. For
    /// example, DICE 3 from FIRE,FIRE,LEAF,LEAF,WATER,WATER gives card 0 a LEAF and leaves five to
    /// draw from. ENEMY_HAND needs six cards.
    /// </summary>
    void SET_ENEMY_HAND ()
    {
        ENEMY_CARDS.Clear();
        ENEMY_CARDS.Add(0);
        ENEMY_CARDS.Add(1);
        ENEMY_CARDS.Add(2);
        ENEMY_CARDS.Add(3);
        ENEMY_CARDS.Add(4);
        ENEMY_CARDS.Add(5);

        SHUFFLER.Clear();
        SHUFFLER.Add(PrELEMENT.FIRE);
        SHUFFLER.Add(PrELEMENT.FIRE);
        SHUFFLER.Add(PrELEMENT.LEAF);
        SHUFFLER.Add(PrELEMENT.LEAF);
        SHUFFLER.Add(PrELEMENT.WATER);
        SHUFFLER.Add(PrELEMENT.WATER);

        DICE = Random.Range(0, SHUFFLER.Count);
        ENEMY_HAND[0].SET_ENEMY(SHUFFLER[DICE]);
        SHUFFLER.RemoveAt(DICE);

        DICE = Random.Range(0, SHUFFLER.Count);
        ENEMY_HAND[1].SET_ENEMY(SHUFFLER[DICE]);
        SHUFFLER.RemoveAt(DICE);

        DICE = Random.Range(0, SHUFFLER.Count);
        ENEMY_HAND[2].SET_ENEMY(SHUFFLER[DICE]);
        SHUFFLER.RemoveAt(DICE);


        DICE = Random.Range(0, SHUFFLER.Count);
        ENEMY_HAND[3].SET_ENEMY(SHUFFLER[DICE]);
        SHUFFLER.RemoveAt(DICE);


        DICE = Random.Range(0, SHUFFLER.Count);
        ENEMY_HAND[4].SET_ENEMY(SHUFFLER[DICE]);
        SHUFFLER.RemoveAt(DICE);


        DICE = Random.Range(0, SHUFFLER.Count);
        ENEMY_HAND[5].SET_ENEMY(SHUFFLER[DICE]);
        SHUFFLER.RemoveAt(DICE);
    }

    /// <summary>
    /// Advances one fixed tick of the phase GAME_STATE names. MoveTowards never overshoots its
    /// target, and the arrival checks use Unity's Vector3 equality, which tolerates tiny float
    /// differences.
    /// </summary>
    private void FixedUpdate()
    {
        switch ( GAME_STATE )
        {
            // Draws every card toward POSITIONS[4] by up to 4 units a tick until DEL runs out. It
            // then reshuffles the opponent hand and spends 25 ticks sending the cards home.
            case STATUS.SHUFFLE_IN:

                foreach ( ELEMENTAL_CARD CARD in ENEMY_HAND )
                {
                    CARD.transform.position = Vector3.MoveTowards
                        ( CARD.transform.position, POSITIONS[4].position, 4);
                }

                foreach ( ELEMENTAL_CARD CARD in PLAYER_HAND )
                {
                    CARD.transform.position = Vector3.MoveTowards
                        ( CARD.transform.position, POSITIONS[4].position, 4 );
                    CARD.transform.position = MotherBrain.MB.PixelLock( CARD.transform.position ) ; 
                }

                DEL--;
                
                if ( DEL <= 0 )
                {
                    SET_ENEMY_HAND ();
                    DEL = 25;
                    GAME_STATE = STATUS.SHUFFLE_OUT;
                }

                break;

            case STATUS.SHUFFLE_OUT:
                // Cards return in local space, the same space BEGIN_GAME resets them in.
                foreach ( ELEMENTAL_CARD CARD in ENEMY_HAND )
                {
                    CARD.transform.localPosition = Vector3.MoveTowards
                        ( CARD.transform.localPosition, CARD.ORIGIN, 4);
                }

                foreach ( ELEMENTAL_CARD CARD in PLAYER_HAND )
                {
                    CARD.transform.localPosition = Vector3.MoveTowards
                        ( CARD.transform.localPosition, CARD.ORIGIN, 4 );
                }

                DEL--;

                if ( DEL <= 0 )
                {
                    DEL = Random.Range(25, 60);
                    GAME_STATE = STATUS.ENEMY_THINK;
                }

                break;

            // Counts down the think delay; ENEMY_PLAY changes the state, so it runs once per wait.
            case STATUS.ENEMY_THINK:

                DEL--;

                if ( DEL <= 0 )
                { ENEMY_PLAY(); }
                break;

            // Holds both cards face up for the 80 ticks set when the player's card arrived, then
            // scores the round.
            case STATUS.POST_GAME:

                DEL--;

                if ( DEL <= 0 )
                { ROUND_OVER(); }

               break;

            // Slides the chosen card toward POSITIONS[1] by TimeMulti*4 units a tick, snapped to
            // pixels. On arrival it flips the opponent's card and starts the 80-tick reveal.
            case STATUS.PLAYER_PLAY:
                if ( PLAYER_CARD.transform.position == POSITIONS[1].position )
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX( 72 );
                    DEL = 80;
                    ENEMY_CARD.FLIP();
                    GAME_STATE = STATUS.POST_GAME;
                }
                else
                {
                    PLAYER_CARD.transform.position = Vector3.MoveTowards
                    ( PLAYER_CARD.transform.position, POSITIONS[1].position,
                    GameMaster.GM.TimeMulti * 4);

                    PLAYER_CARD.transform.position =  MotherBrain.MB.PixelLock
                        ( PLAYER_CARD.transform.position );
                }
                break;

            case STATUS.ENEMY_PLAY:
                if (ENEMY_CARD.transform.position == POSITIONS[0].position)
                {
                    // The state leaves ENEMY_PLAY before PLAYER_TURN runs, so this branch doesn't
                    // fire again while the UI holds control.
                    GAME_STATE = STATUS.PLAYER_THINK;
                    PLAYER_TURN();

                }
                else
                {
                    ENEMY_CARD.transform.position = Vector3.MoveTowards
                        ( ENEMY_CARD.transform.position, POSITIONS[0].position,
                        GameMaster.GM.TimeMulti * 4);

                    ENEMY_CARD.transform.position =  MotherBrain.MB.PixelLock
                        ( ENEMY_CARD.transform.position );
                }
                break;

            // Both cards go to pile 2, and NEXT_ROUND runs only once both have arrived.
            case STATUS.ENEMY_WIN:
                if ( ENEMY_CARD.transform.position == POSITIONS[2].position &&
                    PLAYER_CARD.transform.position == POSITIONS[2].position )
                {
                    NEXT_ROUND ();
                }
                else
                {
                    ENEMY_CARD.transform.position = Vector3.MoveTowards
                        ( ENEMY_CARD.transform.position, POSITIONS[2].position,
                        GameMaster.GM.TimeMulti * 4);

                    PLAYER_CARD.transform.position = Vector3.MoveTowards
                        ( PLAYER_CARD.transform.position, POSITIONS[2].position,
                        GameMaster.GM.TimeMulti * 4 );

                    ENEMY_CARD.transform.position = MotherBrain.MB.PixelLock
                        (ENEMY_CARD.transform.position );
                    PLAYER_CARD.transform.position = MotherBrain.MB.PixelLock
                        ( PLAYER_CARD.transform.position );
                }
                break;

            // Both cards go to pile 3, and NEXT_ROUND waits until both are there.
            case STATUS.PLAYER_WIN:
                if (ENEMY_CARD.transform.position == POSITIONS[3].position &&
                    PLAYER_CARD.transform.position == POSITIONS[3].position)
                {
                    NEXT_ROUND ();
                }
                else
                {
                    ENEMY_CARD.transform.position = Vector3.MoveTowards
                        ( ENEMY_CARD.transform.position, POSITIONS[3].position,
                        GameMaster.GM.TimeMulti * 4);

                    PLAYER_CARD.transform.position = Vector3.MoveTowards
                        ( PLAYER_CARD.transform.position, POSITIONS[3].position, 
                        GameMaster.GM.TimeMulti * 4);
                    ENEMY_CARD.transform.position = MotherBrain.MB.PixelLock
                        ( ENEMY_CARD.transform.position );
                    PLAYER_CARD.transform.position = MotherBrain.MB.PixelLock
                        ( PLAYER_CARD.transform.position );
                }
                break;

            // On a tie each card goes to its owner's pile, the opponent's to 2 and the player's to
            // 3.
            case STATUS.TIE:
                if ( ENEMY_CARD.transform.position == POSITIONS[2].position &&
                    PLAYER_CARD.transform.position == POSITIONS[3].position )
                {
                    NEXT_ROUND();
                }
                else
                {
                    ENEMY_CARD.transform.position = Vector3.MoveTowards
                        ( ENEMY_CARD.transform.position, POSITIONS[2].position,
                        GameMaster.GM.TimeMulti * 4);

                    PLAYER_CARD.transform.position = Vector3.MoveTowards
                        ( PLAYER_CARD.transform.position, POSITIONS[3].position,
                        GameMaster.GM.TimeMulti * 4);

                    ENEMY_CARD.transform.position = MotherBrain.MB.PixelLock
                        ( ENEMY_CARD.transform.position);
                    PLAYER_CARD.transform.position = MotherBrain.MB.PixelLock
                        ( PLAYER_CARD.transform.position);
                }
                break;

            default: 
                // NULL || PLAYER_THINK
                break;

        }
    }

    /// <summary>
    /// Picks a random unplayed opponent card: with [0,2,5] left and DICE 1, card 2 is played and
    /// [0,5] remain. It then sets the state whose FixedUpdate branch slides that card out.
    /// </summary>
    void ENEMY_PLAY  ()
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(75);

        DICE = Random.Range(0, (ENEMY_CARDS.Count));

        ENEMY_CARD = ENEMY_HAND[ENEMY_CARDS[DICE]].GetComponent<ELEMENTAL_CARD>();
        ENEMY_CARDS.RemoveAt(DICE);

        GAME_STATE = STATUS.ENEMY_PLAY;
    }

    /// <summary>
    /// Casts a 600-unit ray rightward on the UI layer from SEL_OFFSET relative to this object. A
    /// hit is read as a UIButton, which is selected before the UI takes control to pick a card. If
    /// nothing is hit, the match ends at once.
    /// </summary>
    void PLAYER_TURN ()
    {
        Ray = Physics2D.Raycast((Vector2)(transform.position + SEL_OFFSET), Vector2.right, 600, UIHit);
        if (Ray.collider != null)
        {
            GameMaster.GM.LoadSFX(0);
            GameMaster.GM.UI.SELECT_BUTTON(Ray.collider.gameObject.GetComponent<UIButton>());
            GameMaster.GM.UI.STATUS = UISTATE.CARD_GAME;
            GameMaster.GM.GAME_STATE_CHANGE( GameMaster.STATE.UI );
        }
        else
        { GAME_OVER(); }
    }

    /// <summary>
    /// Takes the card the player picked and disables its collider, so it can't be picked again or
    /// hit by later raycasts this match. It then locks the UI while the card moves.
    /// </summary>
    public void PLAYER_PLAY ( ELEMENTAL_CARD E )
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(75);

        PLAYER_CARD = E;   
        E.GetComponent<Collider2D>().enabled = false;

        GAME_STATE = STATUS.PLAYER_PLAY;
        GameMaster.GM.UI.STATUS = UISTATE.LOCKED;
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
    }

    /// <summary>
    /// Looks up a sprite by the score's string form; scores run from 0 to 6, so each of those
    /// values needs a matching sprite.
    /// </summary>
    void UPDATE_SCORE ()
    {
        PLAYER_SCORE_DISP.sprite = GameMaster.GM.UI.PullSprite
            ( PLAYER_SCORE.ToString() );
        ENEMY_SCORE_DISP.sprite = GameMaster.GM.UI.PullSprite
            ( ENEMY_SCORE.ToString() );
    }


    /// <summary>
    /// Scores the revealed pair: fire beats leaf, leaf beats water, water beats fire, and equal
    /// elements tie. ROUND is incremented first, so after the sixth round it reads 7 and NEXT_ROUND
    /// ends the match. The helper that runs sets the pile state FixedUpdate animates next.
    /// </summary>
    private void ROUND_OVER ()
    {
        MotherBrain.MB.PLAY_ENEMY_SFX( 75 );
        ROUND++;
        GAME_STATE = STATUS.NULL;

        switch ( PLAYER_CARD.ACTIVE_ELEMENT )
        {
            case ELEMENTAL_CARD.ELEMENT.FIRE:

                switch ( ENEMY_CARD.ACTIVE_ELEMENT )
                {
                    case ELEMENTAL_CARD.ELEMENT.FIRE: ROUND_TIE(); break;
                    case ELEMENTAL_CARD.ELEMENT.LEAF: PLAYER_ROUND(); break;
                    case ELEMENTAL_CARD.ELEMENT.WATER: ENEMY_ROUND(); break;
                }

                break;
            case ELEMENTAL_CARD.ELEMENT.LEAF:

                switch ( ENEMY_CARD.ACTIVE_ELEMENT )
                {
                    case ELEMENTAL_CARD.ELEMENT.FIRE: ENEMY_ROUND(); break;
                    case ELEMENTAL_CARD.ELEMENT.LEAF: ROUND_TIE(); break;
                    case ELEMENTAL_CARD.ELEMENT.WATER: PLAYER_ROUND(); break;
                }
                break;
            case ELEMENTAL_CARD.ELEMENT.WATER:

                switch ( ENEMY_CARD.ACTIVE_ELEMENT )
                {
                    case ELEMENTAL_CARD.ELEMENT.FIRE: PLAYER_ROUND(); break;
                    case ELEMENTAL_CARD.ELEMENT.LEAF: ENEMY_ROUND(); break;
                    case ELEMENTAL_CARD.ELEMENT.WATER: ROUND_TIE(); break;
                }
                break;
        }

        UPDATE_SCORE ();
    }

    /// <summary>
    /// Gives the player the point and sends both cards to pile 3.
    /// </summary>
    private void PLAYER_ROUND () 
    {
        GameMaster.GM.LoadSFX(112);
        ENEMY.GET_SAD();
        PLAYER.GET_HAPPY();
        PLAYER_SCORE++;
        GAME_STATE = STATUS.PLAYER_WIN;
    }

    /// <summary>
    /// Gives the opponent the point and sends both cards to pile 2.
    /// </summary>
    private void ENEMY_ROUND () 
    {
        GameMaster.GM.LoadSFX(113);
        ENEMY.GET_HAPPY();
        PLAYER.GET_SAD();
        ENEMY_SCORE++;
        GAME_STATE = STATUS.ENEMY_WIN;
    }

    private void ROUND_TIE () 
    {
        GAME_STATE = STATUS.TIE;
    }

    /// <summary>
    /// Ends the match once ROUND passes 6; otherwise it re-arms a 25-to-59-tick wait before the
    /// opponent plays again.
    /// </summary>
    private void NEXT_ROUND ()
    {
        if (ROUND > 6)
        {
            GAME_STATE = STATUS.NULL;
            GAME_OVER();
        }
        else
        {
            DEL = Random.Range(25,60);
            GAME_STATE = STATUS.ENEMY_THINK;
        }
    }

    /// <summary>
    /// QUIT runs first, hiding the board and returning to adventure mode before the result chat
    /// opens. The outcome then comes from the scores, and equal scores such as 3-3, or 0-0 after
    /// six ties, count as a tie.
    /// </summary>
    void GAME_OVER ()
    {
        QUIT();
        if ( PLAYER_SCORE > ENEMY_SCORE )
        {
            PLAYER_WINS();
        }
        else
        {
            if ( PLAYER_SCORE < ENEMY_SCORE ) { ENEMY_WINS(); }
            else                              { TIE_GAME();   }
        }
    }

    /// <summary>
    /// Grants an achievement and pays by seat. DANA's seat pays 50, refunding CHALLENGE's 50 fee
    /// for a net of zero, and MADISON's pays 200 against a 100 fee, a net gain of 100.
    /// </summary>
    void PLAYER_WINS ()
    {
        GameMaster.GM.GrantAchievement(37);

        switch ( GAMER.SEAT )
        {
            case CARD_PLAYER.POSITIONS.DANA:
                GameMaster.GM.Save.ADDCOINS(50);
                Chatter.Add(CreateSpeech
                    (39, 0, "WOW WELL PLAYED!",
                     "DANA", 6));
                GameMaster.GM.UI.InitiateChat( Chatter, QuestionType.NULL );
                break;
            case CARD_PLAYER.POSITIONS.MADISON:
                GameMaster.GM.Save.ADDCOINS(200);
                Chatter.Add(CreateSpeech
                    (40, 0, "OH COME ON YOU WON?",
                     "MADDISON", 5));
                GameMaster.GM.UI.InitiateChat( Chatter, QuestionType.NULL );
                break;
            default: break;
        }
    }

    /// <summary>
    /// Pays nothing, so the entry fee taken by CHALLENGE stays lost.
    /// </summary>
    void ENEMY_WINS ()
    {
        switch ( GAMER.SEAT )
        {
            case CARD_PLAYER.POSITIONS.DANA:
                Chatter.Add(CreateSpeech
                    (39, 0, "OH NO.*BETTER LUCK NEXT TIME.",
                     "DANA", 6));
                GameMaster.GM.UI.InitiateChat( Chatter, QuestionType.NULL );
                break;
            case CARD_PLAYER.POSITIONS.MADISON:
                Chatter.Add(CreateSpeech
                    (40, 0, "HA HA!*GOOD GAME IDIOT.",
                     "MADDISON", 5));
                GameMaster.GM.UI.InitiateChat( Chatter, QuestionType.NULL );
                break;
            default: break;
        }
    }

    /// <summary>
    /// Pays back exactly the seat's entry fee, 50 or 100 coins.
    /// </summary>
    void TIE_GAME ()
    {
        switch ( GAMER.SEAT )
        {
            case CARD_PLAYER.POSITIONS.DANA:
                GameMaster.GM.Save.ADDCOINS(50);
                Chatter.Add(CreateSpeech
                    (39, 0, "HOW WONDERFUL NEITHER OF US*LOST!*" +
                    "WE GET OUR ENTRY COST BACK!",
                     "DANA", 6));
                GameMaster.GM.UI.InitiateChat( Chatter, QuestionType.NULL );
                break;
            case CARD_PLAYER.POSITIONS.MADISON:
                GameMaster.GM.Save.ADDCOINS(100);
                Chatter.Add(CreateSpeech
                    (40, 0, "GREAT A TIE.*SO WE'RE BOTH LOSERS.*" +
                    "GUESS WE BOTH GET OUR MONEY*BACK.",
                     "MADDISON", 5));
                GameMaster.GM.UI.InitiateChat( Chatter, QuestionType.NULL );
                break;
            default: break;
        }
    }

    /// <summary>
    /// Sets NULL so FixedUpdate stops acting, restores the adventure activity and in-game state,
    /// and hides the board; no coins move here.
    /// </summary>
    public void QUIT ()
    {
        GAME_STATE = STATUS.NULL;
        GameMaster.GM.UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;
        GameMaster.GM.UI.STATUS = UISTATE.INACTIVE;
        GameMaster.GM.GAME_STATE_CHANGE( GameMaster.STATE.INGAME );
        BOARD.SetActive(false);
    }
}

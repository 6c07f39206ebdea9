/*
 * Drives an opponent seated at the card table, which idles with randomly timed blink and special
 * animations and answers interaction with seat-specific dialogue. REQUEST checks the player's
 * coins against the seat's fee set in Awake. With enough coins it queues a "PLAY CARDS?" question
 * with this object held as the interactable. CHALLENGE opens the match through the shared card
 * game and then charges the fee.
 */
using System.Collections.Generic;
using UnityEngine;

public class CARD_PLAYER : MonoBehaviour
{
    public enum POSITIONS { DANA, MADISON };
    public POSITIONS SEAT;
    public CARD_GAME TABLE;

    /// <summary>
    /// Fee the player must hold to be offered a game, 50 at DANA's seat and 100 at MADISON's; only
    /// REQUEST reads it.
    /// </summary>
    int COST;
    Animator ANIM;
    /// <summary>
    /// Tick countdowns to the next blink and special animation; both start at zero, so both fire on
    /// the first tick.
    /// </summary>
    int BLINK_COUNTER, SPECIAL_COUNTER;
    List<UI.Speech> Chatter = new ();

    private void Awake()
    {
        ANIM = GetComponent<Animator>();

        switch ( SEAT )
        {
            case POSITIONS.DANA:     COST = 50; break;
            case POSITIONS.MADISON:  COST = 100;  break;
        }
    }

    /// <summary>
    /// Each counter restarts at a random 200 to 299 or 600 to 999 ticks when it reaches zero.
    /// </summary>
    private void FixedUpdate()
    {
        if ( BLINK_COUNTER <= 0 )
        {
            BLINK_COUNTER = Random.Range(200, 300);
            ANIM.SetTrigger( "BLINK" );
        }
        else { BLINK_COUNTER--; }

        if ( SPECIAL_COUNTER <= 0 )
        {
            SPECIAL_COUNTER = Random.Range(600,1000);
            ANIM.SetTrigger( "SPECIAL" );
        }
        else { SPECIAL_COUNTER--; }
    }

    /// <summary>
    /// Starts the match first and then deducts the fee. The win and tie payouts in CARD_GAME are
    /// paid against this 50 or 100.
    /// </summary>
    public void CHALLENGE ()
    {
        GameMaster.GM.UI.CARDS.BEGIN_GAME( this );
        switch ( SEAT )
        {
            case POSITIONS.DANA: GameMaster.GM.Save.ADDCOINS( -50 ); break;
            case POSITIONS.MADISON:   GameMaster.GM.Save.ADDCOINS( -100 ); break;
        }
    }

    /// <summary>
    /// Rebuilds Chatter from empty on each call, so lines from earlier chats don't repeat.
    /// </summary>
    public void BONNIE_CHAT ()
    {
        Chatter.Clear();

        switch ( SEAT )
        {
            case POSITIONS.DANA:    
                Chatter.Add( UI.CreateSpeech( 39, 0, "NO HEARTHEN ALLOWED.", "DANA", 6 ) );
                Chatter.Add( UI.CreateSpeech( 2, 0, "EXCUSE ME?", "BONNIE", 6 ) );
                Chatter.Add( UI.CreateSpeech( 39, 0, "YOU'LL HEAR US AND CHEAT.", "DANA", 6 ) );
                Chatter.Add( UI.CreateSpeech( 2, 0, "FAIR ENOUGH.", "BONNIE", 6 ) ); 
                break;
            case POSITIONS.MADISON:
                Chatter.Add( UI.CreateSpeech( 40, 0, "WE AREN'T ALLOWED TO PLAY*HEARTHEN.", "MADDISON", 5 ) );
                Chatter.Add( UI.CreateSpeech( 2, 0, "SCARED?", "BONNIE", 6 ) );
                Chatter.Add( UI.CreateSpeech( 40, 0, "WHATEVER.*LIKE I'LL FALL FOR YOUR*INFANTILE TAUNTS", "MADDISON", 5 ) );
                Chatter.Add( UI.CreateSpeech( 2, 0, "WORTH A SHOT.", "BONNIE", 6 ) ); 
                break;
        }

        GameMaster.GM.UI.InitiateChat( Chatter, UI.QuestionType.NULL );
    }

    /// <summary>
    /// With enough coins, such as 120 against a 100 fee, it sets the held question and HeldInt to
    /// this object's Interactable and opens the chat as an INTERACT question. With fewer coins it
    /// plays only a refusal line with no question.
    /// </summary>
    public void REQUEST ()
    {
        Chatter.Clear();

        if ( GameMaster.GM.Save.Data.COINS >= COST )
        {
            GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
            GameMaster.GM.UI.HELD_QUESTION = "PLAY CARDS?";
            GameMaster.GM.HeldInt = GetComponent<Interactable>();

            switch ( SEAT )
            {
                case POSITIONS.DANA:
                    Chatter.Add( UI.CreateSpeech( 39, 0, "HUH?*WHAT?*OH.*WOULD YOU LIKE TO PLAY A GAME OF*CARDS?*IT'S ONLY 50 COINS.", "DANA", 6 ) );
                    break;
                case POSITIONS.MADISON:
                    Chatter.Add( UI.CreateSpeech( 40, 0, "SUP?*YOU WANT TO PLAY OR WHAT?*100 COINS A GAME.", "MADDISON", 5 ) );
                    break;
            }

            GameMaster.GM.UI.InitiateChat( Chatter, UI.QuestionType.INTERACT );
        }
        else
        {
            switch ( SEAT )
            {
                case POSITIONS.DANA:
                    Chatter.Add( UI.CreateSpeech( 39, 0, "50. . .*COINS.*PER GAME.*WHAT!?*WHO?*" +
                        "OH YOU WANT TO PLAY?*IT'S 50 COINS TO PLAY COME*BACK LATER OK?", "DANA", 6 ) );
                    break;
                case POSITIONS.MADISON:
                    Chatter.Add( UI.CreateSpeech( 40, 0, "LOOK,*IF YOU WANT TO PLAY THE FEE*IS 100 COINS.*DON'T WASTE MY TIME.", "MADDISON", 5 ) );
                    break;
            }

            GameMaster.GM.UI.InitiateChat( Chatter, UI.QuestionType.NULL );
        }
    }
}

/*
 * Fills one leaderboard row at Awake. Each character of the stored name and of the nine-digit
 * zero-padded score becomes a sprite from UI.PullSprite, one renderer per character. The row whose
 * RANK equals the save's NEW_RANK has its name and score renderers switched to the NEW_SCORE
 * material first.
 */
using UnityEngine;

public class LEADERBOARD_RANK : MonoBehaviour
{
    public SpriteRenderer[] NAME_TEXT;
    public SpriteRenderer[] SCORE_TEXT;

    private int CSLOT;

    public int RANK;

    private int Slot;
    private string Chat;

    //Shittery variables
    private Material NEW_SCORE;

    private void Awake()
    {
        if (RANK == GameMaster.GM.Save.ARCADE.NEW_RANK)
        {
            NEW_SCORE = Resources.Load("MATS/NEW_SCORE") as Material;
            foreach (SpriteRenderer i in NAME_TEXT)
            {
                i.material = NEW_SCORE;
            }
            foreach (SpriteRenderer i in SCORE_TEXT)
            {
                i.material = NEW_SCORE;
            }
        }
        //Name text
        CSLOT = 0;
        // NAME_TEXT needs one renderer for each character of the name; a longer name indexes past
        // the array and throws.
        foreach (char X in GameMaster.GM.Save.OverallData.ARCADE_RANKS[RANK].NAME)
        {
            NAME_TEXT[CSLOT].sprite = GameMaster.GM.UI.PullSprite(X.ToString());
            CSLOT += 1;
        }
        //Score text

        CSLOT = 0;

        //I could use the already made Str value system I did for gold texts, but it'd take more processing power and in all honesty, fuck off
        Slot = GameMaster.GM.Save.OverallData.ARCADE_RANKS[RANK].SCORE;

        // Pads the score to nine digits, so 4321 becomes 000004321. Scores of 100000000 or more
        // are written as they are, and SCORE_TEXT needs at least one renderer per resulting digit.
        if (Slot < 10)
        {
            Chat = "00000000" + (Slot).ToString();
        }
        else if (Slot < 100)
        {
            Chat = "0000000" + (Slot).ToString();
        }
        else if (Slot < 1000)
        {
            Chat = "000000" + (Slot).ToString();
        }
        else if (Slot < 10000)
        {
            Chat = "00000" + (Slot).ToString();
        }
        else if (Slot < 100000)
        {
            Chat = "0000" + (Slot).ToString();
        }
        else if (Slot < 1000000)
        {
            Chat = "000" + (Slot).ToString();
        }
        else if (Slot < 10000000)
        {
            Chat = "00" + (Slot).ToString();
        }
        else if (Slot < 100000000)
        {
            Chat = "0" + (Slot).ToString();
        }
        else
        {
            Chat = (Slot).ToString();
        }

        CSLOT = 0;
        foreach (char X in Chat.ToCharArray())
        {
            SCORE_TEXT[CSLOT].sprite = GameMaster.GM.UI.PullSprite(X.ToString());
            CSLOT += 1;
        }
    }

}

/*
 * Pulses the _COLOR_A1 colour of the NEW_SCORE material every 25 fixed steps, stepping through
 * five shades and back again. NEW_COLOR first moves to the next state and then writes its colour,
 * so every renderer sharing that material changes together.
 */
using UnityEngine;

public class LEADERBOARD : MonoBehaviour
{
    public Material NEW_SCORE;

    private int FRAMES;

    public enum COLOR
    {
        WHITE, BLUE1, BLUE2, BLUE3, BLUE4
    }
    public COLOR COLOR_STATUS;
    /// <summary>
    /// False walks from WHITE toward BLUE4, and true walks back. Starting from WHITE, the states
    /// run BLUE1, BLUE2, BLUE3, BLUE4, BLUE3, BLUE2, BLUE1, WHITE, BLUE1 and so on, a cycle of 8
    /// changes or 200 steps.
    /// </summary>
    private bool ASCENDING;

    private void FixedUpdate()
    {
        // FRAMES starts at 0, so the colour already changes on the first step.
        FRAMES--;
        if (FRAMES <= 0)
        {
            FRAMES = 25;
            NEW_COLOR();
        }
    }

    private void NEW_COLOR()
    {
        if (ASCENDING)
        {
            switch (COLOR_STATUS)
            {
                default:
                    break;
                // The direction turns in the same change that leaves an end shade, so WHITE and
                // BLUE4 each show for a single 25-step period.
                case COLOR.WHITE:
                    COLOR_STATUS = COLOR.BLUE1;
                    ASCENDING = false;
                    break;
                case COLOR.BLUE1:
                    COLOR_STATUS = COLOR.WHITE;
                    break;
                case COLOR.BLUE2:
                    COLOR_STATUS = COLOR.BLUE1;
                    break;
                case COLOR.BLUE3:
                    COLOR_STATUS = COLOR.BLUE2;
                    break;
                case COLOR.BLUE4:
                    COLOR_STATUS = COLOR.BLUE3;
                    break;
            }
        }
        else
        {
            switch (COLOR_STATUS)
            {
                default:
                    break;
                case COLOR.WHITE:
                    COLOR_STATUS = COLOR.BLUE1;
                    break;
                case COLOR.BLUE1:
                    COLOR_STATUS = COLOR.BLUE2;
                    break;
                case COLOR.BLUE2:
                    COLOR_STATUS = COLOR.BLUE3;
                    break;
                case COLOR.BLUE3:
                    COLOR_STATUS = COLOR.BLUE4;
                    break;
                case COLOR.BLUE4:
                    ASCENDING = true;
                    COLOR_STATUS = COLOR.BLUE3;
                    break;
            }
        }
        // The colour is written after the state moves, so the starting COLOR_STATUS is never
        // written; the material keeps its earlier colour until the first change.
        switch (COLOR_STATUS)
        {
            default:
                break;
            case COLOR.WHITE:
                NEW_SCORE.SetColor("_COLOR_A1", new Color32(219, 237, 231, 255));
                break;
            case COLOR.BLUE1:
                NEW_SCORE.SetColor("_COLOR_A1", new Color32(180, 220, 207, 255));
                break;
            case COLOR.BLUE2:
                NEW_SCORE.SetColor("_COLOR_A1", new Color32(120, 163, 169, 255));
                break;
            case COLOR.BLUE3:
                NEW_SCORE.SetColor("_COLOR_A1", new Color32(106, 116, 182, 255));
                break;
            case COLOR.BLUE4:
                NEW_SCORE.SetColor("_COLOR_A1", new Color32(84, 78, 134, 255));
                break;
        }
    }
}

/*
 * Shows a panel with three medal counts read from the save and slides it over the camera view
 * while the player is locked. Awake fills each counter's SpriteRenderers with one sprite per
 * digit. It hides a counter whose count is zero or less, then hides the panel. OPEN_BOX locks the
 * game, the player and the UI, then starts the slide up. FixedUpdate moves the panel and gives the
 * UI the MEDAL_BOX status when it arrives. GET_INPUT sends it back up, and FREE_PLAYER releases
 * the locks once it is gone.
 */
using UnityEngine;

public class MEDAL_BOX : MonoBehaviour
{
    /// <summary>
    /// BOX is the first child of this object and holds the visible panel; it is active only from
    /// OPEN_BOX until the slide out ends.
    /// </summary>
    private GameObject BOX;
    public enum LETTER_STATE { IDLE, LETTER_IN, LETTER_OUT, READING, ASKING }
    private LETTER_STATE STATE;
    /// <summary>
    /// The point the panel is currently moving toward, set by OPEN_BOX and GET_INPUT.
    /// </summary>
    private Vector3 TARGET;
    public SpriteRenderer[] LONGSHOT_COUNTER;
    public SpriteRenderer[] TARGET_COUNTER;
    public SpriteRenderer[] SPEED_COUNTER;
    private void Awake()
    {
        BOX = this.transform.GetChild(0).gameObject;

        // TSlot indexes the next renderer to fill, and Slot counts characters on the current line.
        // Both are reset before each of the three counters so that each one starts at its first
        // renderer.
        TSlot = 0;
        Slot = 0;
        foreach (SpriteRenderer LIGMA in LONGSHOT_COUNTER)
        {
            LIGMA.sprite = null;
        }
        foreach (SpriteRenderer SIGMA in TARGET_COUNTER)
        {
            SIGMA.sprite = null;
        }
        foreach (SpriteRenderer ROCKTHEWAY in SPEED_COUNTER)
        {
            ROCKTHEWAY.sprite = null;
        }

        COUNT = GameMaster.GM.Save.LONGSHOT_COUNT();

        // A count of zero or less hides the whole counter by deactivating the parent of its first
        // renderer.
        if (COUNT <= 0)
        {
            LONGSHOT_COUNTER[0].transform.parent.gameObject.SetActive(false);
        }
        else
        {
            print("YOU HAVE LONGSHOT");
            TextHold = COUNT.ToString();
            // Counts below 10 are padded to two digits: 7 becomes "07" and fills renderers 0 and
            // 1. A count of 123 stays "123" and needs three renderers in the array.
            if (COUNT < 10) { TextHold = "0" + TextHold; }
            foreach (char snippet in TextHold)
            {
                if (Slot > Length)
                {
                    Slot = 0;
                    CUR_LINE++;
                }
                Slot++;
                if (snippet.ToString() == " ")
                {
                    if (Slot == 1)
                    {
                        Slot -= 1;
                    }
                    else
                    {
                        LONGSHOT_COUNTER[TSlot].sprite = GameMaster.GM.UI.PullSprite(snippet.ToString());
                        TSlot++;
                    }
                }
                else
                {
                    // PullSprite turns each character into a sprite, which goes into the next
                    // renderer in order.
                    LONGSHOT_COUNTER[TSlot].sprite = GameMaster.GM.UI.PullSprite(snippet.ToString());
                    TSlot++;
                }
            }
        }


        TSlot = 0;
        Slot = 0;
        // The target counter, and then the speed counter, repeat the same steps with their own
        // count and renderer array.
        COUNT = GameMaster.GM.Save.TARGET_COUNT();
        if (COUNT <= 0)
        {
            TARGET_COUNTER[0].transform.parent.gameObject.SetActive(false);
        }
        else
        {
            print("YOU HAVE TARGET");
            TextHold = COUNT.ToString();
            if (COUNT < 10) { TextHold = "0" + TextHold; }
            foreach (char snippet in TextHold)
            {
                if (Slot > Length)
                {
                    Slot = 0;
                    CUR_LINE++;
                }
                Slot++;
                if (snippet.ToString() == " ")
                {
                    if (Slot == 1)
                    {
                        Slot -= 1;
                    }
                    else
                    {
                        TARGET_COUNTER[TSlot].sprite = GameMaster.GM.UI.PullSprite(snippet.ToString());
                        TSlot++;
                    }
                }
                else
                {
                    TARGET_COUNTER[TSlot].sprite = GameMaster.GM.UI.PullSprite(snippet.ToString());
                    TSlot++;
                }
            }
        }

        TSlot = 0;
        Slot = 0;
        COUNT = GameMaster.GM.Save.SPEED_COUNT();
        if (COUNT <= 0)
        {
            SPEED_COUNTER[0].transform.parent.gameObject.SetActive(false);
        }
        else
        {
            print("YOU HAVE SPEED");
            TextHold = COUNT.ToString();
            if (COUNT < 10) { TextHold = "0" + TextHold; }
            foreach (char snippet in TextHold)
            {
                if (Slot > Length)
                {
                    Slot = 0;
                    CUR_LINE++;
                }
                Slot++;
                if (snippet.ToString() == " ")
                {
                    if (Slot == 1)
                    {
                        Slot -= 1;
                    }
                    else
                    {
                        SPEED_COUNTER[TSlot].sprite = GameMaster.GM.UI.PullSprite(snippet.ToString());
                        TSlot++;
                    }
                }
                else
                {
                    SPEED_COUNTER[TSlot].sprite = GameMaster.GM.UI.PullSprite(snippet.ToString());
                    TSlot++;
                }
            }
        }

        // The panel is hidden only after all counters are filled, so it already shows its counts
        // when it opens.
        BOX.SetActive(false);
    }
    public void OPEN_BOX()
    {
               
        // The panel rests at the camera's x and y at depth 0. It starts 144 units below that point
        // and slides up.
        TARGET = new Vector3(GameMaster.GM.MainCamera.transform.position.x, GameMaster.GM.MainCamera.transform.position.y, 0);
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.UI);
        GameMaster.GM.PC.CutsceneLock(true);
        // The UI stays LOCKED during the slide and switches to MEDAL_BOX only when the panel
        // arrives.
        GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;
        GameMaster.GM.HeldInt = this.GetComponent<Interactable>();
        BOX.transform.position = TARGET - Vector3.up * 144;
        BOX.SetActive(true); 
        STATE = LETTER_STATE.LETTER_IN;
    }

    private void FixedUpdate()
    {
        switch (STATE)
        {
            case LETTER_STATE.IDLE:
                break;
            case LETTER_STATE.LETTER_IN:
                // MoveTowards moves at most 6 × TimeMulti units per tick and returns the target
                // exactly once it is within reach, so the equality test ends the slide. At a
                // TimeMulti of 1, the 144-unit slide takes 24 ticks.
                BOX.transform.position = Vector3.MoveTowards(BOX.transform.position, TARGET, 6f * GameMaster.GM.TimeMulti);
                if (BOX.transform.position == TARGET)
                {
                    STATE = LETTER_STATE.READING;
                    GameMaster.GM.UI.STATUS = UI.UISTATE.MEDAL_BOX;
                }
                break;
            case LETTER_STATE.LETTER_OUT:
                BOX.transform.position = Vector3.MoveTowards(BOX.transform.position, TARGET, 6f * GameMaster.GM.TimeMulti);
                if (BOX.transform.position == TARGET)
                {
                    BOX.SetActive(false);
                    STATE = LETTER_STATE.IDLE;
                    FREE_PLAYER();
                }
                break;
            case LETTER_STATE.READING:
                // While the panel is being read, any switch of the UI to YESNO is turned back to
                // MEDAL_BOX on the next tick.
                if (GameMaster.GM.UI.STATUS == UI.UISTATE.YESNO)
                {
                    GameMaster.GM.UI.STATUS = UI.UISTATE.MEDAL_BOX;
                }
                break;
        }

        
    }    
    /// <summary>
    /// Undoes OPEN_BOX. It calls CD on this object's Interactable, returns the game to INGAME,
    /// unlocks the player and sets the UI to INACTIVE.
    /// </summary>
    private void FREE_PLAYER()
    {
        this.GetComponent<Interactable>().CD();
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
        GameMaster.GM.PC.CutsceneLock(false);
        GameMaster.GM.UI.STATUS = UI.UISTATE.INACTIVE;
    }


    public void GET_INPUT()
    {
        // The panel leaves by rising 144 units from wherever it is. STATE is not checked first, so
        // the call starts LETTER_OUT from any state.
        TARGET = BOX.transform.position + Vector3.up * 144;
        STATE = LETTER_STATE.LETTER_OUT;
    }

    #region Text Parsing
    /// <summary>
    /// Slot wraps to 0 and CUR_LINE goes up once Slot exceeds Length.
    /// </summary>
    int Length = 20;
    int Lines = 11;
    private int TSlot, Slot, COUNT;
    string TextHold;
    int CUR_LINE;
    #endregion
}

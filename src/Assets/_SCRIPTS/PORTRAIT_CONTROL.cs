/*
 * Drives a talking portrait sprite by combining two toggles, eyes blinking and mouth open, into
 * four face states. LOAD_FACE picks a sprite set from CHARACTERS and resets the face to a closed
 * mouth with open eyes. FixedUpdate counts BLINK_COUNTER down and calls Blink to swap the eye
 * state. MOUTH_TOGGLE swaps the mouth state and keeps the eye state. The four private sprites have
 * to be set by LOAD_FACE or LOAD_FAKE before either toggle shows a face.
 */
using UnityEngine;
public class PORTRAIT_CONTROL : MonoBehaviour
{
    private int BLINK_COUNTER = 0;
    private SpriteRenderer SR;
    [System.Serializable]
    public class CHARACTER_FACES
    {
        public EXPRESSION[] EXPRESSIONS;
    }
    [System.Serializable]
    public class EXPRESSION
    {
        public Sprite OPEN_BLINK;
        public Sprite CLOSED_BLINK;
        public Sprite OPEN_MOUTH;
        public Sprite CLOSED_MOUTH;
    }

    private Sprite OPEN_BLINK;
    private Sprite CLOSED_BLINK;
    private Sprite OPEN_MOUTH;
    private Sprite CLOSED_MOUTH;

    /// <summary>
    /// Each value pairs a mouth state with an eye state. CLOSED_BLINKING shows the CLOSED_BLINK
    /// sprite and OPEN_BLINK shows the OPEN_BLINK sprite.
    /// </summary>
    private enum FACE{ CLOSED_NORMAL, CLOSED_BLINKING, OPEN_NORMAL, OPEN_BLINK}
    private FACE FACE_STATE = FACE.CLOSED_NORMAL;

    public CHARACTER_FACES[] CHARACTERS;

    void Awake()
    {
        SR = GetComponent<SpriteRenderer>();
    }

    private void FixedUpdate()
    {
        // BLINK_COUNTER starts at 0, so the first tick already calls Blink.
        BLINK_COUNTER--;
        if (BLINK_COUNTER <= 0)
        {
            Blink();
        }
    }

    public void MOUTH_TOGGLE()
    {
        switch(FACE_STATE)
        {
            default:
                break;
            case FACE.CLOSED_NORMAL:
                FACE_STATE = FACE.OPEN_NORMAL;
                SR.sprite = OPEN_MOUTH;
                break;
            case FACE.CLOSED_BLINKING:
                FACE_STATE = FACE.OPEN_BLINK;
                SR.sprite = OPEN_BLINK;
                break;
            case FACE.OPEN_NORMAL:
                FACE_STATE = FACE.CLOSED_NORMAL;
                SR.sprite = CLOSED_MOUTH;
                break;
            case FACE.OPEN_BLINK:
                FACE_STATE = FACE.CLOSED_BLINKING;
                SR.sprite = CLOSED_BLINK;
                break;
        }
    }

    private void Blink()
    {
        switch (FACE_STATE)
        {
            default:
                break;
            case FACE.CLOSED_NORMAL:
                SR.sprite = CLOSED_BLINK;
                // Integer Random.Range excludes its upper bound. A blink therefore lasts 10 to 13
                // ticks, and the eyes stay open for 200 to 299 ticks.
                BLINK_COUNTER = Random.Range(10, 14);
                FACE_STATE = FACE.CLOSED_BLINKING;
                break;
            case FACE.CLOSED_BLINKING:
                SR.sprite = CLOSED_MOUTH;
                BLINK_COUNTER = Random.Range(200, 300);
                FACE_STATE = FACE.CLOSED_NORMAL;
                break;
            case FACE.OPEN_NORMAL:
                SR.sprite = OPEN_BLINK;
                BLINK_COUNTER = Random.Range(10, 14);
                FACE_STATE = FACE.OPEN_BLINK;
                break;
            case FACE.OPEN_BLINK:
                SR.sprite = OPEN_MOUTH;
                BLINK_COUNTER = Random.Range(200, 300);
                FACE_STATE = FACE.OPEN_NORMAL;
                break;
        }
    }

    public void LOAD_FACE(int ID, int EMOTE)
    {
        // IDs matched by IGNORE_CHECK fall back to character 0, expression 0. Any other ID or
        // EMOTE outside the arrays throws an index exception.
        if(IGNORE_CHECK(ID))
        {
            OPEN_BLINK = CHARACTERS[0].EXPRESSIONS[0].OPEN_BLINK;
            CLOSED_BLINK = CHARACTERS[0].EXPRESSIONS[0].CLOSED_BLINK;
            OPEN_MOUTH = CHARACTERS[0].EXPRESSIONS[0].OPEN_MOUTH;
            CLOSED_MOUTH = CHARACTERS[0].EXPRESSIONS[0].CLOSED_MOUTH;
        }
        else
        {
            OPEN_BLINK = CHARACTERS[ID].EXPRESSIONS[EMOTE].OPEN_BLINK;
            CLOSED_BLINK = CHARACTERS[ID].EXPRESSIONS[EMOTE].CLOSED_BLINK;
            OPEN_MOUTH = CHARACTERS[ID].EXPRESSIONS[EMOTE].OPEN_MOUTH;
            CLOSED_MOUTH = CHARACTERS[ID].EXPRESSIONS[EMOTE].CLOSED_MOUTH;
        }
   
        FACE_STATE = FACE.CLOSED_NORMAL;
        SR.sprite = CLOSED_MOUTH;
        BLINK_COUNTER = Random.Range(200, 300);
    }

    /// <summary>
    /// Only the sprites are replaced. FACE_STATE and BLINK_COUNTER are left as they are, so the
    /// next toggle or blink continues from the current state with the new sprites.
    /// </summary>
    public void LOAD_FAKE(Sprite OB, Sprite CB, Sprite OM, Sprite CM)
    {
        OPEN_BLINK = OB;
        CLOSED_BLINK = CB;
        OPEN_MOUTH = OM;
        CLOSED_MOUTH = CM;
        SR.sprite = CLOSED_MOUTH;
    }

    public void END_TALK()
    {
        // BLINK_COUNTER is left running. If this cuts a blink short, its short count still
        // applies, and a new blink starts within a few ticks.
        FACE_STATE = FACE.CLOSED_NORMAL;
        SR.sprite = CLOSED_MOUTH;
    }

    private bool IGNORE_CHECK(int ID)
    {
        if(ID == 41 || ID == 27 || ID == 42 || ID == 68)
        {
            return true;
        }
        return false;
    }
}

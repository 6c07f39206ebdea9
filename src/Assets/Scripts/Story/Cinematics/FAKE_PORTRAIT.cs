using UnityEngine;

// This script will simulate a speaking portrait.
public class FAKE_PORTRAIT : MonoBehaviour
{
    private int BLINK_COUNTER;
    private SpriteRenderer SR;
    private Sprite SAD_BLINK;
    private Sprite HAPPY_BLINK;
    private Sprite SAD_NORM;
    private Sprite HAPPY_NORM;
    enum FACE { SAD_NORMAL, SAD_BLINKING, HAPPY_NORMAL, HAPPY_BLINK }
    /// <summary>
    /// Starts as SAD_NORMAL, and BLINK_COUNTER starts at zero, so the first fixed step blinks at
    /// once.
    /// </summary>
    private FACE FACE_STATE;

    void Awake()
    { // Initializes component's references
        SR = GetComponent<SpriteRenderer>();
    }
    public void LOAD_FACE (int ID)
    { // Loads a character's sprites to prepare for use
        SAD_BLINK = GameMaster.GM.UI.PORTS.CHARACTERS[ID].EXPRESSIONS[1].CLOSED_BLINK;
        SAD_NORM = GameMaster.GM.UI.PORTS.CHARACTERS[ID].EXPRESSIONS[1].OPEN_BLINK;
        HAPPY_BLINK = GameMaster.GM.UI.PORTS.CHARACTERS[ID].EXPRESSIONS[1].CLOSED_MOUTH;
        HAPPY_NORM = GameMaster.GM.UI.PORTS.CHARACTERS[ID].EXPRESSIONS[1].OPEN_MOUTH;
    }
    public void GET_SAD()
    { // Faces a character sad
        // Does nothing if already sad; the new state is picked from the current happy phase.
        switch (FACE_STATE)
        {
            case FACE.HAPPY_NORMAL: // Switching from neutral happy face...
                SR.sprite = SAD_BLINK; // Start blink
                // Integer Random.Range excludes the upper bound, so short phases last 10 to 13
                // steps and long ones 200 to 299.
                BLINK_COUNTER = Random.Range(10, 14);
                FACE_STATE = FACE.SAD_BLINKING;
                break;
            case FACE.HAPPY_BLINK: // Switching from blinking happy face...
                SR.sprite = SAD_NORM; // Revert to normal blink
                BLINK_COUNTER = Random.Range(200, 300);
                FACE_STATE = FACE.SAD_NORMAL;
                break;
        }
    }
    public void GET_HAPPY ()
    { // Faces a character happy
        switch (FACE_STATE)
        {
            case FACE.SAD_NORMAL: // Switching from neutral sad face...
                SR.sprite = HAPPY_NORM; // Revert to normal blink
                BLINK_COUNTER = Random.Range(200, 300);
                FACE_STATE = FACE.HAPPY_NORMAL;
                break;
            case FACE.SAD_BLINKING: // Switching from blinking sad face...
                SR.sprite = HAPPY_BLINK; // Start blink
                BLINK_COUNTER = Random.Range(10, 14);
                FACE_STATE = FACE.HAPPY_BLINK;
                break;
        }
    }
    void FixedUpdate()
    { // Simulates blinking
        BLINK_COUNTER -= 1;
        // Blink refills the counter, so the face keeps alternating with no further calls.
        if (BLINK_COUNTER <= 0)
        { // When "blink counter" hits zero, blink
            Blink();
        }
    }
    void Blink()
    { // Tells images to blink
        switch (FACE_STATE)
        {
            case FACE.SAD_NORMAL: // Currently on sad normal face...
                SR.sprite = SAD_BLINK;
                BLINK_COUNTER = Random.Range(10, 14);
                FACE_STATE = FACE.SAD_BLINKING;
                break;
            case FACE.SAD_BLINKING: // Currently blinking sad...
                SR.sprite = SAD_NORM;
                BLINK_COUNTER = Random.Range(200, 300);
                FACE_STATE = FACE.SAD_NORMAL;
                break;
                
            case FACE.HAPPY_NORMAL: // Currently on happy normal face...
                SR.sprite = HAPPY_BLINK;
                BLINK_COUNTER = Random.Range(10, 14);
                FACE_STATE = FACE.HAPPY_BLINK;
                break;
            case FACE.HAPPY_BLINK: // Currently blinking happy...
                SR.sprite = HAPPY_NORM;
                BLINK_COUNTER = Random.Range(200, 300);
                FACE_STATE = FACE.HAPPY_NORMAL;
                break;
        }
    }
}

/*
 * Plays guitar notes while the player is in ROCKING status. Each newly pressed facing among LEFT,
 * RIGHT, UP and DOWN plays NOTE1 to NOTE4, and the public PLAY_X, PLAY_B and PLAY_A play NOTE5 to
 * NOTE7. Every note has an _R variant that is used while the player is running. NEW_INPUT
 * edge-detects the facing against PREV_DIR so that holding a direction plays its note once;
 * releasing to NULL re-arms it.
 */
using UnityEngine;

public class CITY_GUITAR : MonoBehaviour {
    /* guitar on the way to final level
     * strum as chobin to play a note
     * */
    private MotherBrain.DIRECTION PREV_DIR;
    /// <summary>
    /// The plain notes are used when the player is in any movement state except RUNNING.
    /// </summary>
    public AudioSource NOTE1;
    public AudioSource NOTE2;
    public AudioSource NOTE3;
    public AudioSource NOTE4;
    public AudioSource NOTE5;
    public AudioSource NOTE6;
    public AudioSource NOTE7;

    /// <summary>
    /// The running-state counterparts of the notes above.
    /// </summary>
    public AudioSource NOTE1_R;
    public AudioSource NOTE2_R;
    public AudioSource NOTE3_R;
    public AudioSource NOTE4_R;
    public AudioSource NOTE5_R;
    public AudioSource NOTE6_R;
    public AudioSource NOTE7_R;

    /// <summary>
    /// Plays on every call with no edge detection, unlike the direction notes.
    /// </summary>
    public void PLAY_X() {
        if (GameMaster.GM.PC.MSTATUS == PlayerCharacter.MovementState.RUNNING) {
            NOTE5_R.Play();
        }
        else {
            NOTE5.Play();
        }
    }

    public void PLAY_B() {
        if (GameMaster.GM.PC.MSTATUS == PlayerCharacter.MovementState.RUNNING) {
            NOTE6_R.Play();
        }
        else {
            NOTE6.Play();
        }
    }

    public void PLAY_A() {
        if (GameMaster.GM.PC.MSTATUS == PlayerCharacter.MovementState.RUNNING) {
            NOTE7_R.Play();
        }
        else {
            NOTE7.Play();
        }
    }

    private void FixedUpdate() {
        // Because && short-circuits, NEW_INPUT (and its reset of PREV_DIR on NULL) only runs while
        // ROCKING.
        if (GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.ROCKING && NEW_INPUT()) {
            // PREV_DIR is stored before the note plays, so the next tick with the same facing
            // returns false.
            PREV_DIR = GameMaster.GM.PC.FACING;
            switch (GameMaster.GM.PC.FACING) {
                default:
                    break;
                case MotherBrain.DIRECTION.LEFT:
                    if (GameMaster.GM.PC.MSTATUS == PlayerCharacter.MovementState.RUNNING) {
                        NOTE1_R.Play();
                    }
                    else {
                        NOTE1.Play();
                    }
                    break;
                case MotherBrain.DIRECTION.RIGHT:
                    if (GameMaster.GM.PC.MSTATUS == PlayerCharacter.MovementState.RUNNING) {
                        NOTE2_R.Play();
                    }
                    else {
                        NOTE2.Play();
                    }
                    break;
                case MotherBrain.DIRECTION.UP:
                    if (GameMaster.GM.PC.MSTATUS == PlayerCharacter.MovementState.RUNNING) {
                        NOTE3_R.Play();
                    }
                    else {
                        NOTE3.Play();
                    }
                    break;
                case MotherBrain.DIRECTION.DOWN:
                    if (GameMaster.GM.PC.MSTATUS == PlayerCharacter.MovementState.RUNNING) {
                        NOTE4_R.Play();
                    }
                    else {
                        NOTE4.Play();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Example: holding LEFT plays NOTE1 on the first tick, and later ticks return false; releasing
    /// gives NULL, which clears PREV_DIR, so pressing LEFT again plays again.
    /// </summary>
    private bool NEW_INPUT() {
        switch (GameMaster.GM.PC.FACING) {
            default:
                break;
            case MotherBrain.DIRECTION.LEFT:
                if (PREV_DIR != MotherBrain.DIRECTION.LEFT) {
                    return true;
                }
                return false;
            case MotherBrain.DIRECTION.RIGHT:
                if (PREV_DIR != MotherBrain.DIRECTION.RIGHT) {
                    return true;
                }
                return false;
            case MotherBrain.DIRECTION.UP:
                if (PREV_DIR != MotherBrain.DIRECTION.UP) {
                    return true;
                }
                return false;
            case MotherBrain.DIRECTION.DOWN:
                if (PREV_DIR != MotherBrain.DIRECTION.DOWN) {
                    return true;
                }
                return false;
            case MotherBrain.DIRECTION.NULL:
                PREV_DIR = MotherBrain.DIRECTION.NULL;
                return false;
        }
        // Any other facing, such as a diagonal, returns true and is stored as PREV_DIR but plays
        // no note, so moving back to a cardinal direction then counts as new.
        return true;
    }
}

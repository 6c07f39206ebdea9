/*
 * Plays a sleep sequence at the bed. SLEEPY_TIME locks and hides the player and sends the
 * CUTSCENE_MOVER on the first child jumping onto the bed. FixedUpdate then moves STATUS from
 * JUMPING_TO to SLEEPING, and back to IDLE once the player's PSTATUS is NORMAL again.
 */
using UnityEngine;

public class BED : MonoBehaviour
{
    public enum SLEEP_STATE { IDLE, JUMPING_TO, SLEEPING}
    public SLEEP_STATE STATUS;
    private CUTSCENE_MOVER FAKE_BELLE;
    private Animator FAKE_BELLE_ANIM;
    private void Awake()
    {
        FAKE_BELLE = transform.GetChild(0).GetComponent<CUTSCENE_MOVER>();
        FAKE_BELLE_ANIM = FAKE_BELLE.GetComponent<Animator>();
        FAKE_BELLE.gameObject.SetActive(false);
    }
    public void SLEEPY_TIME()
    {
        GameMaster.GM.PC.PSTATUS = PlayerCharacter.STATUS.LOCKED;
        FAKE_BELLE.gameObject.SetActive(true);
        FAKE_BELLE.CLONE_CHARACTER();
        // Random.Range with ints excludes the upper bound, so this plays sound 3 or 4.
        GameMaster.GM.PC.PlaySFX(Random.Range(3, 5));
        FAKE_BELLE.transform.position = GameMaster.GM.PC.transform.position;        
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
        GameMaster.GM.PC.Hide(true);
        // The landing point is 6 left of and 31 above the bed; FixedUpdate waits for the mover to
        // report IDLE when this jump ends.
        FAKE_BELLE.CUTSCENE_JUMP_TO(new Vector3(transform.position.x-6, transform.position.y + 31, 0), 3, 1);
        FAKE_BELLE_ANIM.SetBool("GROUNDED", false);
        FAKE_BELLE_ANIM.SetTrigger("JUMP");
        STATUS = SLEEP_STATE.JUMPING_TO;
    }
    private void FixedUpdate()
    {
        switch(STATUS)
        {
            case SLEEP_STATE.JUMPING_TO:
                if (FAKE_BELLE.STATE == CUTSCENE_MOVER.STATUS.IDLE)
                {
                    GameMaster.GM.PC.PSTATUS = PlayerCharacter.STATUS.SLEEPING;
                    STATUS = SLEEP_STATE.SLEEPING;
                    // The real player is placed on the mover's landing spot before the game state
                    // returns to INGAME.
                    GameMaster.GM.PC.transform.position = FAKE_BELLE.transform.position;
                    GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
                    FAKE_BELLE_ANIM.SetTrigger("SLEEP");
                    GameMaster.GM.BGM.PlayTune(43); 
                }
                break;
            case SLEEP_STATE.SLEEPING:
                if(GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.NORMAL)
                {
                    STATUS = SLEEP_STATE.IDLE;
                    GameMaster.GM.BGM.PlayTune(11);
                    FAKE_BELLE.gameObject.SetActive(false);
                }
                break;
        }
    }
}

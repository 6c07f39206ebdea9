using UnityEngine;
using System.Collections.Generic;

public class SKIP_CANNON : MonoBehaviour
{
    public SLEEP_STATE STATUS = SLEEP_STATE.IDLE;
    public enum SLEEP_STATE { IDLE, JUMPING_TO, KABOOM, FIRING, LOCKED }
    CUTSCENE_MOVER FAKE_BELLE;
    Animator FAKE_BELLE_ANIM;
    SpriteRenderer COVER;
    int FRAMES = 0;
    Animator CANNON_ANIM;
    public LEVEL_LOCATION LEVEL;
    public enum LEVEL_LOCATION { CIRCUS, RUINS, SWAMP }

    private void Awake()
    {
        FAKE_BELLE = transform.GetChild(0).GetComponent<CUTSCENE_MOVER>();
        FAKE_BELLE_ANIM = FAKE_BELLE.GetComponent<Animator>();
        FAKE_BELLE.CLONE_CHARACTER();
        FAKE_BELLE.gameObject.SetActive(false);
        CANNON_ANIM = GetComponent<Animator>();
        COVER = transform.GetChild(1).GetComponent<SpriteRenderer>();
        COVER.gameObject.SetActive(false);
    }
    List<UI.Speech> Chatter = new List<UI.Speech>();
    public void TOUCH()
    {
        // The demo returns before anything is locked, so the player stays free to move.
        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
        {
            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(0, 0, "THIS DOESN'T APPEAR TO FIRE IN*THE DEMO. . .", ""));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }
        GameMaster.GM.PC.PSTATUS = PlayerCharacter.STATUS.LOCKED;
        FAKE_BELLE.gameObject.SetActive(true);
        // With int arguments Random.Range excludes the upper bound, so this plays effect 3 or 4.
        GameMaster.GM.PC.PlaySFX(Random.Range(3, 5));
        FAKE_BELLE.transform.position = GameMaster.GM.PC.transform.position;
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
        GameMaster.GM.PC.Hide(true);
        FAKE_BELLE.CUTSCENE_JUMP_TO(new Vector3(transform.position.x, transform.position.y - 16, 0), 5, 1);
        FAKE_BELLE_ANIM.SetBool("GROUNDED", false);
        FAKE_BELLE_ANIM.SetTrigger("JUMP");
        STATUS = SLEEP_STATE.JUMPING_TO;
    }
    private void FixedUpdate()
    {
        switch (STATUS)
        {
            default: break;
            case SLEEP_STATE.KABOOM:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    STATUS = SLEEP_STATE.LOCKED;
                    // STATUS is set to LOCKED before this call, so the return still leaves the
                    // cannon inert and skips the unlocks, repositioning and overworld return
                    // below.
                    if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE) { GameMaster.GM.ARACADE_SKIP(); return; }
                    switch (LEVEL)
                    {
                        case LEVEL_LOCATION.CIRCUS:
                            GameMaster.GM.Save.UNLOCK_LEVEL(02);
                            GameMaster.GM.Save.UNLOCK_LEVEL(03);
                            GameMaster.GM.Save.UNLOCK_LEVEL(04);
                            GameMaster.GM.Save.UNLOCK_LEVEL(05);
                            GameMaster.GM.FORCE_MOD_HELD(new Vector3(-16, 160, 0));
                            break;
                        case LEVEL_LOCATION.RUINS:
                            GameMaster.GM.Save.UNLOCK_LEVEL(07);
                            GameMaster.GM.Save.UNLOCK_LEVEL(08);
                            GameMaster.GM.Save.UNLOCK_LEVEL(09);
                            GameMaster.GM.Save.UNLOCK_LEVEL(10);
                            GameMaster.GM.FORCE_MOD_HELD(new Vector3(288, 112, 0));
                            break;
                        case LEVEL_LOCATION.SWAMP:
                            GameMaster.GM.Save.UNLOCK_LEVEL(12);
                            GameMaster.GM.Save.UNLOCK_LEVEL(13);
                            GameMaster.GM.Save.UNLOCK_LEVEL(14);
                            GameMaster.GM.Save.UNLOCK_LEVEL(15);
                            GameMaster.GM.FORCE_MOD_HELD(new Vector3(528, 144, 0));
                            break;
                    }
                    GameMaster.GM.PC.transform.position = FAKE_BELLE.transform.position;
                    GameMaster.GM.PC.Hide(false);
                    GameMaster.GM.ReturnOverworld();
                }
                break;
            case SLEEP_STATE.FIRING:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    FRAMES = 54;
                    STATUS = SLEEP_STATE.KABOOM;
                }
                break;
            case SLEEP_STATE.JUMPING_TO:
                // The cannon fires only once the mover reports IDLE, which is taken as the jump
                // having finished.
                if (FAKE_BELLE.STATE == CUTSCENE_MOVER.STATUS.IDLE)
                {
                    GameMaster.GM.LoadSFX(99);
                    FRAMES = 54;
                    FAKE_BELLE.gameObject.SetActive(false);
                    STATUS = SLEEP_STATE.FIRING;
                    CANNON_ANIM.Play("FIRE");
                }
                else
                {
                    // The cover is shown as soon as vertical speed is no longer positive, from the
                    // top of the jump onward.
                    if(FAKE_BELLE.YSPEED <= 0) { COVER.gameObject.SetActive(true); }
                }
            break;
        }
    }
}

/*
 * Drives a cutscene actor from FixedUpdate according to STATE. MOVE_TO, CUTSCENE_JUMP and
 * CUTSCENE_JUMP_TO each set a target and speeds and switch STATE. Scripts then poll STATE until it
 * returns to IDLE. CLONE_CHARACTER swaps the animator controller so the actor looks like the
 * active player character.
 */
using UnityEngine;

public class CUTSCENE_MOVER : MonoBehaviour {

    public enum STATUS {
        IDLE,
        WALK_TO,
        JUMPING,
        JUMPING_TO,
    }
    /// <summary>
    /// Vertical speed in units per physics step; each jump step lowers it by 0.16 and clamps it to
    /// the range -4.5 to 6.
    /// </summary>
    public float YSPEED;
    private float XSPEED;
    public STATUS STATE = STATUS.IDLE;
    private Vector3 TARGET;

    private int SPEED;

    private Animator ANIM;
    private void Awake() {
        ANIM = GetComponent<Animator>();
    }
    public void CLONE_CHARACTER() {
        ANIM = GetComponent<Animator>();
        // BONNIE and EMA get their own controllers; every other character gets the CAR or BELLE
        // controller, depending on the skin option.
        switch (GameMaster.GM.PC.ACTIVE_CHARACTER) {
            default: {
                    if (GameMaster.GM.Save.PlayerOptions.BELLE_SETTING == SaveSystem.BELLE_SKIN.CAR) {
                        ANIM.runtimeAnimatorController = (Resources.Load<RuntimeAnimatorController>("PLAYER/CAR"));
                    }
                    else {
                        ANIM.runtimeAnimatorController = (Resources.Load<RuntimeAnimatorController>("PLAYER/BELLE"));
                    }
                    break;
                }
            case PlayerCharacter.CHARACTER.BONNIE: {
                    ANIM.runtimeAnimatorController = (Resources.Load<RuntimeAnimatorController>("PLAYER/BONNIE"));
                    break;
                }
            case PlayerCharacter.CHARACTER.EMA: {
                    ANIM.runtimeAnimatorController = (Resources.Load<RuntimeAnimatorController>("PLAYER/EMA"));
                    break;
                }
        }
    }

    private void FixedUpdate() {
        switch (STATE) {
            case STATUS.WALK_TO: {
                    // MoveTowards never overshoots, so the exact equality check is reached and
                    // ends the walk; a speed of 0 would leave the walk running forever.
                    transform.position = Vector3.MoveTowards(transform.position, TARGET, SPEED);
                    if (transform.position == TARGET) {
                        STATE = STATUS.IDLE;
                    }
                    break;
                }
            case STATUS.JUMPING: {
                    YSPEED = Mathf.Clamp(YSPEED - 0.16f, -4.5f, 6);
                    // Movement is rounded to whole units, so speeds between about -0.5 and 0.5
                    // leave the height unchanged.
                    transform.position += Vector3.up * Mathf.RoundToInt(YSPEED);
                    // The jump ends only while falling at or below TARGET.y. x is ignored and the
                    // position is not snapped, so the actor can stop a few units below the target.
                    if (transform.position.y <= TARGET.y && YSPEED <= 0) {
                        STATE = STATUS.IDLE;
                    }
                    break;
                }
            case STATUS.JUMPING_TO: {
                    YSPEED = Mathf.Clamp(YSPEED - 0.16f, -4.5f, 6);
                    // x moves 1 unit per step toward TARGET.x regardless of XSPEED; on finishing,
                    // the position snaps exactly to TARGET.
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(TARGET.x, transform.position.y, 0), 1);

                    transform.position += Vector3.up * Mathf.RoundToInt(YSPEED);
                    if (transform.position.y <= TARGET.y && YSPEED <= 0) {
                        transform.position = TARGET;
                        STATE = STATUS.IDLE;
                    }
                    break;
                }
        }
    }
    public void CUTSCENE_JUMP_TO(Vector3 T, float YS, float XS) {
        TARGET = T;
        YSPEED = YS;
        XSPEED = XS;
        STATE = STATUS.JUMPING_TO;
    }
    public void CUTSCENE_JUMP(Vector3 T, float YS, float XS) {
        TARGET = T;
        YSPEED = YS;
        XSPEED = XS;
        STATE = STATUS.JUMPING;
    }
    public void MOVE_TO(Vector3 T, int S) {
        SPEED = S;
        TARGET = T;
        STATE = STATUS.WALK_TO;
    }
    public void ANIM_TRIGGER(string T) {
        ANIM.SetTrigger(T);
    }
    public void ANIM_BOOL(string S, bool B) {
        ANIM.SetBool(S, B);
    }
}

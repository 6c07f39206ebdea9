/*
 * Runs a wall that waits after being enabled and then creeps in DIRECTION. FixedUpdate runs only
 * while the game state is INGAME, so pauses freeze both counters. DELAYED throttles the logic to
 * one tick every FD physics steps. Idle ticks count DEL down from 100 and switch the wall to
 * MOVING. Moving ticks then shift the wall by MOVE_SPEED times TimeMulti.
 */
using UnityEngine;

public class DEATH_WALL : MonoBehaviour {
    /// <summary>
    /// Counts idle ticks. With FD = 2, the first tick runs on step 1 and the hundredth on step 199,
    /// after which the wall starts moving.
    /// </summary>
    private int DEL = 100;
    private enum MOVE_STATUS {
        IDLE,
        MOVING,
    }
    public MotherBrain.DIRECTION DIRECTION;
    public int MOVE_SPEED;
    public int FD;

    private int DELAYED = 0;
    private MOVE_STATUS MSTATE = MOVE_STATUS.IDLE;

    private void OnEnable() {
        GetComponent<SHAKE_OBJECT>().SHAKE(2, 80);
    }

    private void FixedUpdate() {
        if (GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME) {
            DELAYED--;
            if (DELAYED <= 0) {
                // Reloading from FD spaces ticks FD steps apart; an FD of 0 or less makes every
                // step a tick.
                DELAYED = FD;
                switch (MSTATE) {
                    case MOVE_STATUS.IDLE: {
                            DEL--;
                            if (DEL <= 0) {
                                MSTATE = MOVE_STATUS.MOVING;
                            }

                            break;
                        }
                    case MOVE_STATUS.MOVING: {
                            // Diagonal steps are not normalised, so they move MOVE_SPEED on both
                            // axes; any direction not listed leaves the wall in place.
                            switch (DIRECTION) {
                                default: {
                                        return;
                                    }
                                case MotherBrain.DIRECTION.LEFT: {
                                        transform.position += -Vector3.right * MOVE_SPEED * GameMaster.GM.TimeMulti;
                                        break;
                                    }
                                case MotherBrain.DIRECTION.RIGHT: {
                                        transform.position += Vector3.right * MOVE_SPEED * GameMaster.GM.TimeMulti;
                                        break;
                                    }
                                case MotherBrain.DIRECTION.UP: {
                                        transform.position += Vector3.up * MOVE_SPEED * GameMaster.GM.TimeMulti;
                                        break;
                                    }
                                case MotherBrain.DIRECTION.DOWN: {
                                        transform.position += -Vector3.up * MOVE_SPEED * GameMaster.GM.TimeMulti;
                                        break;
                                    }
                                case MotherBrain.DIRECTION.DOWNLEFT: {
                                        transform.position += (-Vector3.up - Vector3.right) * MOVE_SPEED * GameMaster.GM.TimeMulti;
                                        break;
                                    }
                                case MotherBrain.DIRECTION.DOWNRIGHT: {
                                        transform.position += (-Vector3.up + Vector3.right) * MOVE_SPEED * GameMaster.GM.TimeMulti;
                                        break;
                                    }
                                case MotherBrain.DIRECTION.UPLEFT: {
                                        transform.position += (Vector3.up - Vector3.right) * MOVE_SPEED * GameMaster.GM.TimeMulti;
                                        break;
                                    }
                                case MotherBrain.DIRECTION.UPRIGHT: {
                                        transform.position += (Vector3.up + Vector3.right) * MOVE_SPEED * GameMaster.GM.TimeMulti;
                                        break;
                                    }
                            }
                            break;
                        }
                }

            }
        }

    }
}

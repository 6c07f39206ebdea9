/*
 * Bridges Unity Input System callbacks to the game. Awake publishes the instance as the static IM.
 * Each On...Input handler forwards its button to GameMaster.GM, passing false when the press
 * starts and true on Performed or Canceled; A and the two triggers also record their state in
 * public fields. OnMove keeps the raw stick vector in DIR and writes X and Y, keeping only the
 * dominant axis while the UI is active. UIChange sets CONTROLLER from the active control scheme
 * name, and Holder turns TempX and TempY into single-axis -1, 0 or 1 values.
 */
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class InputManager : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake; if several InputManagers exist, the last one to wake is the one
    /// stored.
    /// </summary>
    public static InputManager IM;

    /// <summary>
    /// FormerlySerializedAs keeps values that were saved under the old XAxis and YAxis names when
    /// loading.
    /// </summary>
    [FormerlySerializedAs("XAxis")] public float X;
    [FormerlySerializedAs("YAxis")] public float Y;
    /// <summary>
    /// These are Holder's raw inputs. Prev/PrevY and OverwriteX/OverwriteY keep the absolute DIR
    /// components from its previous run, and XDown/YDown record which axis it has locked.
    /// </summary>
    private float TempX;
    private float TempY;
    private float PrevY;
    private float Prev;
    public Vector2 DIR;
    private float OverwriteX;
    private float OverwriteY;
    private bool XDown;
    private bool YDown;
    /// <summary>
    /// Triggered and SPRINT_BUTTON are written by both trigger handlers, so whichever trigger
    /// reported last decides their values.
    /// </summary>
    public bool Triggered;
    public float TX;
    public float TY;

    public enum XYType
    {
        SHARED,
        SINGULAR
    }

    public enum CONTROL_TYPE
    {
        KEYBOARD,
        CONTROLLER
    }

    public enum BUTTON_STATUS
    {
        UP,
        DOWN
    }

    public XYType XYSETTINGS;

    public BUTTON_STATUS A_BUTTON;
    public BUTTON_STATUS SPRINT_BUTTON;
    public CONTROL_TYPE CONTROLLER;
    private PlayerInput PYNIN;

    private void Awake()
    {
        IM = this;
        PYNIN = GetComponent<PlayerInput>();
    }

    public void UIChange()
    {
        // Fetched lazily in case UIChange is called before this component's Awake.
        if (PYNIN == null)
        {
            PYNIN = GetComponent<PlayerInput>();
        }

        // Scheme names are compared exactly. GAMEPAD, PS4 and SWITCH count as a controller; any
        // other name, including no scheme at all, falls back to KEYBOARD.
        if (PYNIN.currentControlScheme == "GAMEPAD")
        {
            CONTROLLER = CONTROL_TYPE.CONTROLLER;
        }
        else if (PYNIN.currentControlScheme == "PS4")
        {
            CONTROLLER = CONTROL_TYPE.CONTROLLER;
        }
        else if (PYNIN.currentControlScheme == "SWITCH")
        {
            CONTROLLER = CONTROL_TYPE.CONTROLLER;
        }
        else
        {
            CONTROLLER = CONTROL_TYPE.KEYBOARD;
        }
    }

    public void OnXInput(InputAction.CallbackContext Cont)
    {
        // Started sends false while Performed and Canceled both send true. The Y and B handlers
        // below use the same mapping.
        switch (Cont.phase)
        {
            case InputActionPhase.Performed:
                GameMaster.GM.XButton(true);
                break;
            case InputActionPhase.Started:
                GameMaster.GM.XButton(false);
                break;
            case InputActionPhase.Canceled:

                GameMaster.GM.XButton(true);
                break;
        }
    }

    public void OnYInput(InputAction.CallbackContext Cont)
    {
        switch (Cont.phase)
        {
            case InputActionPhase.Performed:
                GameMaster.GM.YButton(true);
                break;
            case InputActionPhase.Started:
                GameMaster.GM.YButton(false);
                break;
            case InputActionPhase.Canceled:

                GameMaster.GM.YButton(true);
                break;
        }
    }

    public void OnBInput(InputAction.CallbackContext Cont)
    {
        switch (Cont.phase)
        {
            case InputActionPhase.Performed:
                GameMaster.GM.BButton(true);
                break;
            case InputActionPhase.Started:
                GameMaster.GM.BButton(false);
                break;
            case InputActionPhase.Canceled:

                GameMaster.GM.BButton(true);
                break;
        }
    }

    public void OnAInput(InputAction.CallbackContext Cont)
    {
        switch (Cont.phase)
        {
            // A_BUTTON follows the same split: DOWN only on Started, UP on Performed and Canceled.
            case InputActionPhase.Performed:
                GameMaster.GM.AButton(true);
                A_BUTTON = BUTTON_STATUS.UP;
                break;
            case InputActionPhase.Started:
                GameMaster.GM.AButton(false);
                A_BUTTON = BUTTON_STATUS.DOWN;
                break;
            case InputActionPhase.Canceled:

                GameMaster.GM.AButton(true);
                A_BUTTON = BUTTON_STATUS.UP;
                break;
        }
    }

    public void OnLTInput(InputAction.CallbackContext Cont)
    {
        switch (Cont.phase)
        {
            // Releasing either trigger reaches Canceled and clears SPRINT_BUTTON and Triggered,
            // even while the other trigger is still held.
            case InputActionPhase.Performed:
                SPRINT_BUTTON = BUTTON_STATUS.UP;
                Triggered = false;
                GameMaster.GM.LTButton(true);
                break;
            case InputActionPhase.Started:
                SPRINT_BUTTON = BUTTON_STATUS.DOWN;
                Triggered = true;
                GameMaster.GM.LTButton(false);
                break;
            case InputActionPhase.Canceled:
                SPRINT_BUTTON = BUTTON_STATUS.UP;
                Triggered = false;
                GameMaster.GM.LTButton(true);
                break;
        }
    }

    public void OnRTInput(InputAction.CallbackContext Cont)
    {
        switch (Cont.phase)
        {
            case InputActionPhase.Performed:
                SPRINT_BUTTON = BUTTON_STATUS.UP;
                Triggered = false;
                GameMaster.GM.RTButton(true);
                break;
            case InputActionPhase.Started:
                SPRINT_BUTTON = BUTTON_STATUS.DOWN;
                Triggered = true;
                GameMaster.GM.RTButton(false);
                break;
            case InputActionPhase.Canceled:
                SPRINT_BUTTON = BUTTON_STATUS.UP;
                Triggered = false;
                GameMaster.GM.RTButton(true);
                break;
        }
    }

    public void OnSTARTInput(InputAction.CallbackContext Cont)
    {
        // Only the Started phase is forwarded, always with false; other phases are dropped.
        if (Cont.phase == InputActionPhase.Started)
        {
            GameMaster.GM.StartButton(false);
        }
    }

    public void OnMove(InputAction.CallbackContext Cont)
    {
        // DIR always keeps the full vector, whatever X and Y become below.
        DIR = Cont.ReadValue<Vector2>();
        switch (GameMaster.GM.GAMESTATE)
        {
            case GameMaster.STATE.UI:

                // In menus only the stronger axis survives: (0.6, -0.8) gives X = 0 and Y = -0.8.
                // An exact tie such as (0.7, 0.7) goes to the vertical axis.
                if (Mathf.Abs(DIR.x) > Mathf.Abs(DIR.y))
                {
                    X = DIR.x;
                    Y = 0;
                }
                else
                {
                    X = 0;
                    Y = DIR.y;
                }

                break;
            // INGAME, OVERWORLD and every other state pass both axes through unchanged.
            case GameMaster.STATE.INGAME:
                X = DIR.x;
                Y = DIR.y;
                break;
            case GameMaster.STATE.OVERWORLD:
                X = DIR.x;
                Y = DIR.y;
                break;
            default:
                X = DIR.x;
                Y = DIR.y;
                break;
        }
    }

    private void Holder()
    {
        // Axis lock: a rise on either axis past its previous magnitude claims the lock, and the Y
        // test runs second, so Y wins when both rise. When the locked axis drops below its old
        // magnitude, the lock passes to the other axis only if that axis is nonzero.
        if (Mathf.Abs(TempX) > OverwriteX)
        {
            XDown = true;
            YDown = false;
        }
        else
        {
            if (XDown)
            {
                if (Mathf.Abs(TempX) < OverwriteX && TempY != 0)
                {
                    XDown = false;
                    YDown = true;
                }
            }
        }

        if (Mathf.Abs(TempY) > OverwriteY)
        {
            XDown = false;
            YDown = true;
        }
        else
        {
            if (YDown)
            {
                if (Mathf.Abs(TempY) < OverwriteY && TempX != 0)
                {
                    XDown = true;
                    YDown = false;
                }
            }
        }

        // Output on the locked axis is snapped, and the other axis is zeroed. Positive input gives
        // 1 only while it is not shrinking: TempX 0.5 after Prev 0.3 gives X = 1, but 0.2 after
        // 0.3 gives 0. Prev is non-negative, so a negative TempX is never greater than it: TempX
        // -0.4 after Prev 0.4 gives X = -1.
        if (XDown)
        {
            Y = 0;
            if (TempX > 0)
            {
                if (TempX >= Prev)
                {
                    X = 1;
                }
                else
                {
                    if (TempX < Prev)
                    {
                        X = 0;
                    }
                    else
                    {
                        X = 0;
                    }
                }
            }
            else
            {
                if (TempX < 0)
                {
                    if (TempX > Prev)
                    {
                        X = 0;
                    }
                    else
                    {
                        if (TempX <= Prev)
                        {
                            X = -1;
                        }
                        else
                        {
                            X = 0;
                        }
                    }
                }
                else
                {
                    X = 0;
                }
            }
        }
        else
        {
            // Y gets the same snapping using PrevY. With neither axis locked, X and Y keep their
            // previous values.
            if (YDown)
            {
                X = 0;
                if (TempY > 0)
                {
                    if (TempY >= PrevY)
                    {
                        Y = 1;
                    }
                    else
                    {
                        if (TempY < PrevY)
                        {
                            Y = 0;
                        }
                        else
                        {
                            Y = 0;
                        }
                    }
                }
                else
                {
                    if (TempY < 0)
                    {
                        if (TempY > PrevY)
                        {
                            Y = 0;
                        }
                        else
                        {
                            if (TempY <= PrevY)
                            {
                                Y = -1;
                            }
                            else
                            {
                                Y = 0;
                            }
                        }
                    }
                    else
                    {
                        Y = 0;
                    }
                }
            }
        }

        // These are taken from DIR, not from TempX/TempY, and are already non-negative, so the
        // Mathf.Abs in the Overwrite copies changes nothing.
        Prev = Mathf.Abs(DIR.x);
        PrevY = Mathf.Abs(DIR.y);
        OverwriteX = Mathf.Abs(Prev);
        OverwriteY = Mathf.Abs(PrevY);
    }
}

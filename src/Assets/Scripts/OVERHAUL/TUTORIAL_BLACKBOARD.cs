/*
 * Shows the board's child 0 when InputManager reports a controller and child 1 when it reports a
 * keyboard. It picks the child on enable and swaps it whenever the input type changes during play.
 */
using UnityEngine;
public class TUTORIAL_BLACKBOARD : MonoBehaviour
{

    InputManager.CONTROL_TYPE CT;

    void OnEnable()
    {
        CT = InputManager.IM.CONTROLLER;
        switch (CT)
        {
            case InputManager.CONTROL_TYPE.KEYBOARD:
                GO_KEYBOARD();
                break;
            case InputManager.CONTROL_TYPE.CONTROLLER:
                GO_CONTROLLER();
                break;
        }
    }
    void FixedUpdate()
    {
        // Polled every physics step. CT holds the layout last shown, so the children are toggled
        // only when the live input type differs from it.
        switch (CT)
        {
            case InputManager.CONTROL_TYPE.KEYBOARD:
                if (InputManager.IM.CONTROLLER == InputManager.CONTROL_TYPE.CONTROLLER)
                {
                    GO_CONTROLLER();
                }
                break;
            case InputManager.CONTROL_TYPE.CONTROLLER:
                if (InputManager.IM.CONTROLLER == InputManager.CONTROL_TYPE.KEYBOARD)
                {
                    GO_KEYBOARD();
                }
                break;
        }
    }

    void GO_CONTROLLER()
    {
        CT = InputManager.CONTROL_TYPE.CONTROLLER;
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(false);
    }
    void GO_KEYBOARD()
    {
        CT = InputManager.CONTROL_TYPE.KEYBOARD;
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(true);
    }
}

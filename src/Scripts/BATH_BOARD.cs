/*
 * PREPARE resets the board animation and starts a 90-step countdown in FixedUpdate. When the
 * countdown ends, DISPLAY plays the mirror and board triggers and calls CHECK on each node in
 * NODES.
 */
using System.Collections.Generic;
using UnityEngine;

public class BATH_BOARD : MonoBehaviour
{
    public List<COLLECTABLE_NODE> NODES;
    public Animator MIRROR;
    public Animator BOARD;
    enum STATE {IDLE, WAITING, ACTIVE}
    STATE STATUS;
    int FRAMES;
    private void FixedUpdate()
    {
        if (STATUS == STATE.WAITING)
        {
            FRAMES--;
            if (FRAMES <= 0)
            {
                STATUS = STATE.ACTIVE;
                DISPLAY();
            }
        }
    }
    /// <summary>
    /// Public, so callers can also run it at once without the countdown.
    /// </summary>
    public void DISPLAY()
    {
        MIRROR.SetTrigger("SHINE");
        BOARD.SetTrigger("APPEAR");
        foreach (COLLECTABLE_NODE C in NODES)
        {
            C.CHECK();
        }
    }
    public void PREPARE()
    {
        BOARD.SetTrigger("RESET");
        FRAMES = 90;
        STATUS = STATE.WAITING;
    }
}

/*
 * A catapult hook: grabbing it whips the hook down and then up, and a rider still attached when it
 * rises above the anchor is dropped and boosted upward. FixedUpdate moves HOOK according to the
 * state and calls UPDATE_NODES after each move so the rope nodes follow. An ENDER sling locks the
 * player and completes the level once they land.
 */
using System.Collections.Generic;
using UnityEngine;
public class SLING : MonoBehaviour
{
    public int HANG_DEPTH;
    public MotherBrain.DIRECTION SLING_DIR;
    public List<Transform> NODES;
    public Transform HOOK;
    private Vector3 START;
    private STATE STATUS;
    private float SLING_SPEED;
    private int NODE_ID;
    private int OFFSET;
    public bool ENDER;
    private Interactable INT;
    private enum STATE
    {
        IDLE, SLINGING, RETURNING, WIN_WAIT
    }
    void Awake()
    {
        START = HOOK.position; UPDATE_NODES();
        INT = HOOK.GetComponent<Interactable>();
    }

    void FixedUpdate()
    {
        switch(STATUS)
        {
            case STATE.SLINGING:
                // Speed starts at -6 and gains 0.45 per tick, so the hook drops for about 13 ticks
                // before rising. The first step is -5.55, which CeilToInt turns into 5 units down.
                SLING_SPEED = Mathf.Clamp(SLING_SPEED + 0.45f, -6, 6);
                HOOK.transform.position += Vector3.up * Mathf.CeilToInt(SLING_SPEED);
                if (HOOK.transform.position.y > transform.position.y)
                {
                    STATUS = STATE.RETURNING;
                    if(GameMaster.GM.PC.transform.parent==HOOK)
                    {
                        print("YOINK");
                        if(ENDER)
                        {
                            STATUS = STATE.WIN_WAIT;
                            GameMaster.GM.PC.CutsceneLock(true);
                            // An ENDER sling gives a smaller boost, 3 instead of 7.
                            GameMaster.GM.PC.DROP(); GameMaster.GM.PC.FORCE_BOOST(0, 3);
                        }
                        else
                        {
                            GameMaster.GM.PC.DROP(); GameMaster.GM.PC.FORCE_BOOST(0, 7);       
                        }
                    }
                }
                UPDATE_NODES();
                break;
            case STATE.WIN_WAIT:
                HOOK.position = Vector3.MoveTowards(HOOK.position, START, 2);
                UPDATE_NODES(); if(GameMaster.GM.PC.Grounded)
                {
                    GameMaster.GM.LEVEL.ROSE_LONGSHOT_CHECK();
                    // Switching to RETURNING before LevelComplete keeps the completion from firing
                    // again on later ticks.
                    STATUS = STATE.RETURNING;
                    GameMaster.GM.LevelComplete(true);
                }
                break;
            case STATE.RETURNING:
                HOOK.position = Vector3.MoveTowards(HOOK.position, START, 2);
                UPDATE_NODES();
                break;
        }
    }

    void UPDATE_NODES()
    {
        NODE_ID = 0;
        // Nodes are spaced evenly, straight below the anchor. For a hook 100 units away and 3
        // nodes, OFFSET is 100 / 5 = 20, which places them 20, 40 and 60 units down.
        OFFSET =  Mathf.RoundToInt(Vector2.Distance(transform.position, HOOK.position)/ (NODES.Count+2));
        
        foreach (Transform N in NODES)
        {
            NODE_ID++;
            N.position = transform.position - (Vector3.up * (NODE_ID * OFFSET));
        }
    }

    public void PLAYER_GRAB()
    {
        GameMaster.GM.LEVEL.LEVEL_SFX(66);
        SLING_SPEED = -6;
        STATUS = STATE.SLINGING;
        if(ENDER) { GameMaster.GM.PC.PSTATUS = PlayerCharacter.STATUS.LOAD_LOCK; }
    }
}

/*
 * Checks that its targets are broken in order from LIVE1 to LIVE5. A wrong order locks them all,
 * and the correct order unlocks a chest. TARGETS must be ordered so that index i holds the
 * LIVE(i+1) target, because each break is compared against the previous index. A completed test is
 * stored on the level, and later loads then hide the chest and lock the targets.
 */
using System.Collections.Generic;
using UnityEngine;

public class TARGET_TEST : MonoBehaviour
{
    public List<TARGET> TARGETS;
    public CHEST TARGET_CHEST;


    private void Awake()
    {
        if (GameMaster.GM.LEVEL.TARGET_TESTED)
        {
            TARGET_CHEST.gameObject.SetActive(false);
            foreach (TARGET T in TARGETS)
            {
                T.LOCK();
            }
        }
    }

    /// <summary>
    /// Only the immediately preceding target is checked. For example, breaking LIVE3 needs
    /// TARGETS[1] to be dead, otherwise FAIL runs. LIVE1 can always be broken first.
    /// </summary>
    public void TARGET_BROKEN(TARGET.STATUS STATE)
    {
        switch (STATE)
        {
            case TARGET.STATUS.LIVE1:
                break;
            case TARGET.STATUS.LIVE2:
                if (TARGETS[0].STATE == TARGET.STATUS.DEAD)
                {
                    //break next
                }
                else
                {
                    FAIL();
                }
                break;
            case TARGET.STATUS.LIVE3:
                if (TARGETS[1].STATE == TARGET.STATUS.DEAD)
                {
                    //break next
                }
                else
                {
                    FAIL();
                }
                break;
            case TARGET.STATUS.LIVE4:
                if (TARGETS[2].STATE == TARGET.STATUS.DEAD)
                {
                    //break next
                }
                else
                {
                    FAIL();
                }
                break;
            case TARGET.STATUS.LIVE5:
                if (TARGETS[3].STATE == TARGET.STATUS.DEAD)
                {
                    COMPLETE();
                }
                else
                {
                    FAIL();
                }
                break;
        }
    }

    private void FAIL()
    {
        GameMaster.GM.LoadSFX(46);
        // Locking disables every target's collider, so no further breaks can be reported after a
        // failure.
        foreach (TARGET T in TARGETS)
        {
            T.LOCK();
        }
    }

    private void COMPLETE()
    {
        GameMaster.GM.LoadSFX(47);
        TARGET_CHEST.UNLOCK();
        // Moved under the level so the chest no longer sits in this test's hierarchy.
        TARGET_CHEST.transform.parent = GameMaster.GM.LEVEL.transform;
        GameMaster.GM.LEVEL.TARGET_TESTED = true;
    }
}

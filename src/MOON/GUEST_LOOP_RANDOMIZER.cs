/*
 * Picks one of three fortune lines at random on Awake and stores it as the LOOP line of the
 * GUEST_NPC on the same object.
 */
using UnityEngine;

public class GUEST_LOOP_RANDOMIZER : MonoBehaviour
{
    int DICE;
    string LOOP;
    private void Awake()
    {
        // The 0–99 roll splits into 66–99, 33–65 and 0–32, giving 34, 33 and 33 chances out of
        // 100.
        DICE = Random.Range(0, 100);
        if (DICE >= 66)
        {
            LOOP = "I SEE. . ." +
                "*" + "A FAMILY REUINITED, GUIDED" +
                "*" + "BY A WARM HAND TO AVOID A" +
                "*" + "CHILLING FATE.";
        }
        else if (DICE >= 33)
        {
            LOOP = "I SEE. . ." +
                "*" + "A BOND NEWLY MENDED WILL" +
                "*" + "CROSS A BOND LONG BROKEN." +
                "*" + "THE PAST WILL BE CONFRONTED" +
                "*" + "AND THE TRUTH REVEALED.";
        }
        else
        {
            LOOP = "I SEE. . ." +
            "*" + "A TASTY COOKIE IN MY"+
            "*" + "FUTURE!";
        }
        GetComponent<GUEST_NPC>().LOOP = LOOP;
    }

}

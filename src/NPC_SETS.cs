/*
 * On Awake, hides all three assigned objects, rolls an integer 0 to 99, then shows exactly one:
 * SetA for 66–99, SetB for 33–65, SetC for 0–32.
 */
using UnityEngine;

public class NPC_SETS : MonoBehaviour
{
    public GameObject SetA;
    public GameObject SetB;
    public GameObject SetC;

    int DICE;

    private void Awake()
    {
        SetA.SetActive(false);
        SetB.SetActive(false);
        SetC.SetActive(false);

        DICE = Random.Range(0, 100);

        if (DICE >= 66)
        {
            SetA.SetActive(true);
        }
        else if (DICE >= 33)
        {
            SetB.SetActive(true);
        }
        else
        {
            SetC.SetActive(true);
        }
    }
}

/*
 * Destroys its own GameObject OnTime seconds after each enable, using a coroutine that waits, then
 * calls Destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SELF_DESTRUCT : MonoBehaviour
{
    public float OnTime;

    private void OnEnable()
    {
        StartCoroutine(ActivityTime());
    }

    IEnumerator ActivityTime()
    {
        yield return new WaitForSeconds(OnTime);
        Destroy(gameObject);
    }
}

/*
 * Fires the Animator trigger named TRIGGER every time this object is enabled.
 */
using UnityEngine;

public class ANIM_ENABLE : MonoBehaviour
{
    public string TRIGGER;
    void OnEnable()
    {
        GetComponent<Animator>().SetTrigger(TRIGGER);
    }
}

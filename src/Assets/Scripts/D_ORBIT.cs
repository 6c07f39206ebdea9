/*
 * Spins PARENT 4 degrees per physics tick, keeping each medal unrotated and snapping its first
 * child to whole-unit world positions.
 */
using UnityEngine;

public class D_ORBIT : MonoBehaviour
{
    public Transform[] MEDALS;
    public Transform PARENT;
    private void FixedUpdate()
    {
        PARENT.Rotate(0, 4, 0, Space.Self);
        foreach (Transform T in MEDALS)
        {
            T.rotation = Quaternion.Euler(0, 0, 0);
            T.GetChild(0).position = new Vector3(Mathf.RoundToInt(T.position.x), Mathf.RoundToInt(T.position.y), Mathf.RoundToInt(T.position.z));
        }
    }
}

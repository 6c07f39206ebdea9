/*
 * Moves the player character by a fixed FORCE offset on each Apply call.
 */
using UnityEngine;

public class WIND_ZONE : MonoBehaviour
{
    public Vector3 FORCE;
    public void Apply()
    {
        GameMaster.GM.PC.transform.position += FORCE;
    }
}

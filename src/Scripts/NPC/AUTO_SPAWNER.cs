/*
 * Spawns SPAWNED here on the first physics step, then every DELAY steps; calling SPAWN directly
 * restarts that countdown.
 */
using UnityEngine;

public class AUTO_SPAWNER : MonoBehaviour
{
    public GameObject SPAWNED;
    public int DELAY = 1800;
    int DEL;

    private void FixedUpdate()
    {
        DEL--;
        if(DEL <= 0)
        {
            SPAWN();
        }
    }

    public void SPAWN()
    {
       Instantiate(SPAWNED, transform.position, transform.rotation);
        DEL = DELAY;
    }
}

/*
 * Instantiates SPAWNED after START_DELAY physics ticks, then every LOOP_DELAY ticks; a delay of 1
 * or less spawns every tick.
 */
using UnityEngine;

public class SPAWNER : MonoBehaviour
{
    public int START_DELAY;
    public int LOOP_DELAY;
    private int HELD;
    public GameObject SPAWNED;
    private int TARGET;
    void Awake()
    {
        TARGET = START_DELAY;
    }

    void FixedUpdate()
    {
        HELD++;
        if(HELD>=TARGET) { HELD = 0;  TARGET = LOOP_DELAY;  Instantiate(SPAWNED, transform.position, transform.rotation); }
    }
}

/*
 * Spreads a chain of shockwave segments. Each parents itself to the active room's obstacle object,
 * waits SpawnDelay, enables its collider and spawns Clone Offset units along SpawnDir when no WALL
 * lies in that span and CliffCheck passes. It stays harmful for CollTime, triggers DIE, and is
 * destroyed after TimeToDie. Without an obstacle object it is destroyed at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shockwave : MonoBehaviour
{
    public GameObject Clone;
    public float SpawnDelay;
    public float CollTime;
    public float TimeToDie;
    public MotherBrain.DIRECTION SpawnDir;
    public RaycastHit2D Struck;
    public int Offset;
    Collider2D COLL; Animator ANIM;

    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<Collider2D>();
        if (GameMaster.GM.ActiveRoom.ACTIVE_Obs != null)
        {
            transform.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
            StartCoroutine(Spawner());
        }
        else { Destroy(gameObject); }
    }
    IEnumerator Spawner()
    {
        yield return new WaitForSeconds(SpawnDelay);
        COLL.enabled = true;
        switch (SpawnDir)
        {
            case MotherBrain.DIRECTION.DOWN:
                // The ray covers only the next Offset units on the WALL layer, so a wall there
                // ends the chain.
                Struck = Physics2D.Raycast(transform.position, -Vector3.up, Offset, MotherBrain.MB.WALL);
                break;
            case MotherBrain.DIRECTION.LEFT:
                Struck = Physics2D.Raycast(transform.position, -Vector3.right, Offset, MotherBrain.MB.WALL);
                break;
            case MotherBrain.DIRECTION.RIGHT:
                Struck = Physics2D.Raycast(transform.position, Vector3.right, Offset, MotherBrain.MB.WALL);
                break;
            case MotherBrain.DIRECTION.UP:
                Struck = Physics2D.Raycast(transform.position, Vector3.up, Offset, MotherBrain.MB.WALL);
                break;
        }

        if (Struck.collider == null)
        {
            // CliffCheck also has to pass, given 24 and the collider width rounded to whole units.
            if (MotherBrain.MB.CliffCheck(transform.position, SpawnDir, 24, Mathf.RoundToInt(COLL.bounds.size.x)))
            {
                switch (SpawnDir)
                {
                    case MotherBrain.DIRECTION.DOWN:
                        Instantiate(Clone, transform.position + -Vector3.up * Offset, transform.rotation);
                        break;
                    case MotherBrain.DIRECTION.LEFT:
                        Instantiate(Clone, transform.position + -Vector3.right * Offset, transform.rotation);
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        Instantiate(Clone, transform.position + Vector3.right * Offset, transform.rotation);
                        break;
                    case MotherBrain.DIRECTION.UP:
                        Instantiate(Clone, transform.position + Vector3.up * Offset, transform.rotation);
                        break;
                }
            }
        }

        // The collider was enabled before the spawn checks, so the segment is harmful for CollTime
        // after that.
        yield return new WaitForSeconds(CollTime);
        COLL.enabled = false;
        ANIM.SetTrigger("DIE");
        yield return new WaitForSeconds(TimeToDie);
        Destroy(gameObject);
    }
}

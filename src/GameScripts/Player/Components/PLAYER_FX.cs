/*
 * Moves an effect upward from below GameMaster.GM.PC's transform. BEGIN places this object and its
 * first child 8 units below that position and can parent the object to it. Each physics step then
 * lifts the child one unit and snaps the root back under that transform. After DIST steps the
 * object is destroyed or deactivated.
 */
using UnityEngine;

public class PLAYER_FX : MonoBehaviour
{
    public MotherBrain.DIRECTION DIR;
    public int DIST;
    int MOVED;
    public bool PARENT;
    public bool DESTROY;
    Transform CHILD;

    public void BEGIN()
    {
        MOVED = 0;
        CHILD = transform.GetChild(0);
        transform.position = GameMaster.GM.PC.transform.position - (Vector3.up * 8);
        CHILD.transform.position = transform.position;
        if (PARENT)
        {
            gameObject.transform.parent = GameMaster.GM.PC.transform;
        }
    }

    /// <summary>
    /// BEGIN must run first because it sets CHILD; only DIR UP moves anything.
    /// </summary>
    void FixedUpdate()
    {
        switch (DIR)
        {
            case MotherBrain.DIRECTION.UP:
                {
                    CHILD.localPosition += Vector3.up;
                    MOVED++;
                    if (MOVED >= DIST)
                    {
                        if (DESTROY)
                        {
                            Destroy(gameObject);
                        }
                        else
                        {
                            gameObject.SetActive(false);
                        }
                    }
                    transform.position = GameMaster.GM.PC.transform.position - (Vector3.up * 8);
                    break;
                }
        }
    }
}

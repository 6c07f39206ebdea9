/*
 * Spins itself about z by RotationSpeed degrees each fixed step, keeps the listed children
 * unrotated and snaps each child's first child to a pixel-locked position.
 */
using UnityEngine;
using System.Collections.Generic;

public class ROTATOR : MonoBehaviour
{
    public List<Transform> CHILDREN;
    public int RotationSpeed;

    void FixedUpdate()
    {
        transform.Rotate(Vector3.forward * RotationSpeed);
        foreach(Transform T in CHILDREN)
        {
            T.rotation = Quaternion.Euler(Vector3.zero);
            T.GetChild(0).position = MotherBrain.MB.PixelLock(T.position);
        }
    }
}

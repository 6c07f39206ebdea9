/*
 * Empty MonoBehaviour with no fields or behavior.
 */
using UnityEngine;

public class BONNIE1 : MonoBehaviour
{
}

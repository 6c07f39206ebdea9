/*
 * Declares an empty MonoBehaviour with no fields, state or per-frame behaviour.
 */
using UnityEngine;

public class BONNIE_NEW : MonoBehaviour
{
}

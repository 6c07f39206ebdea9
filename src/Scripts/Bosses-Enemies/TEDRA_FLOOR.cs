/*
 * Holds two editor-filled lists of objects; no behaviour is defined here.
 */
using System.Collections.Generic;
using UnityEngine;

public class TEDRA_FLOOR : MonoBehaviour
{
    public List<GameObject> CHAIN_SWINGS;
    public List<GameObject> SIMPLE_OBS;
}

/*
 * An empty MonoBehaviour whose Start and Update methods contain no statements.
 */
using UnityEngine;

public class PHASE_TRIGGER : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}

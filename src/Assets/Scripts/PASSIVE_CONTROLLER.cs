/*
 * An empty MonoBehaviour whose Start and Update methods contain no statements.
 */
using UnityEngine;

public class PASSIVE_CONTROLLER : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}

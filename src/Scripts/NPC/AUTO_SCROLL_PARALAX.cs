/*
 * Declares a MonoBehaviour component whose Start and Update bodies are empty.
 */
using UnityEngine;

public class AUTO_SCROLL_PARALAX : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}

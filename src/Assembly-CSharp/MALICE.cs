/*
 * Empty MonoBehaviour; its Start and Update hooks do nothing.
 */
using UnityEngine;

public class MALICE : MonoBehaviour
{


    void Start()
    {
        
    }

    void Update()
    {
        
    }
}

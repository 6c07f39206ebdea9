/*
 * On wake, plays track ID, crossfading through MAP_Transition when CROSSFADE is set.
 */
using UnityEngine;
public class SONG_SWAP : MonoBehaviour
{
    public int ID;
    public bool CROSSFADE;

    void Awake()
    {
        if(CROSSFADE) { GameMaster.GM.BGM.MAP_Transition(ID); }
        else { GameMaster.GM.BGM.PlayTune(ID); }
    }
}

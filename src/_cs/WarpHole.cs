/*
 * Moves a ball onto its partner hole, first calling CD on the partner's Interactable; player
 * warping does nothing.
 */
using UnityEngine;

public class WarpHole : MonoBehaviour
{
    //--vars
    public WarpHole Partner;

    //--funcs

    //--warp ball
    public void WarpBall(JesterBall Ball)
    {
        Partner.GetComponent<Interactable>().CD();
        Ball.transform.position = Partner.transform.position;
    }
    //--warp player
    public void WarpPlayer(PlayerCharacter PC)
    {

    }
}

/*
 * Keeps a floor sprite's renderer, and DISPELL turns it plain white, removes its mask interaction
 * and disables this component.
 */
using UnityEngine;

public class GLASS_FLOOR : MonoBehaviour
{
    private SpriteRenderer SpriteRen;
    private float Dist;
    public enum TYPE { GLASS, GHOST, NULL}
    public TYPE FloorType;
    private void Awake()
    {
        SpriteRen = GetComponent<SpriteRenderer>();
    }

    private void FixedUpdate()
    {
    }

    public void DISPELL()
    {
        // Fetches the renderer again so DISPELL still works if Awake has not run yet.
        SpriteRen = GetComponent<SpriteRenderer>();
        SpriteRen.color = Color.white;
        SpriteRen.maskInteraction = SpriteMaskInteraction.None;
        enabled = false;
    }
}

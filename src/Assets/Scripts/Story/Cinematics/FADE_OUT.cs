using UnityEngine;

// This script fades a given object to blank before disabling it
public class FADE_OUT : MonoBehaviour
{
    private float AMT;
    public float Speed;
    private bool Active;
    private SpriteRenderer SpriteRen;
    /// <summary>
    /// Copies SR's sorting layer, sprite and flip onto this renderer.
    /// </summary>
    public void Initiate(SpriteRenderer SR)
    { // Initiates fading 
        SpriteRen = GetComponent<SpriteRenderer>();
        SpriteRen.sortingLayerName = SR.sortingLayerName;
        SpriteRen.sortingLayerID = SR.sortingLayerID;
        SpriteRen.sprite = SR.sprite;
        SpriteRen.flipX = SR.flipX;
        Active = true;
    }
    private void FixedUpdate()
    { // Update is called once per frame
        if (Active)
        { // If fade is happening...
            // Alpha is 1 - 0.0625 × AMT; with Speed 1 it reaches zero after 16 fixed steps.
            if (SpriteRen.color.a > 0) { AMT += Speed; SpriteRen.color = new Color(255, 255, 255, 1 - (0.0625f * AMT)); }
            else
            { // When fade is complete...
                Active = false;
                AMT = 0;
                // Restores opacity so a later Initiate starts visible.
                SpriteRen.color = new Color(255, 255, 255, 1);
                gameObject.SetActive(false);
            }
        }
    }
}

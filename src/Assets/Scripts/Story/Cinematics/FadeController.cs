/*
 * Fades a sprite in or out over a background animation, one alpha step per physics tick. Flare
 * sets the speed, start alpha and state, and FixedUpdate moves ALPHA by SPD * 0.033 each step
 * until the alpha crosses its bound, then returns to NULL. Fading in turns off the Animator and
 * shows the first background sprite. A finished fade-out clears the sprite and turns the Animator
 * back on, handing the renderer back to the animation.
 */
using UnityEngine;

// Controls flashing lights and animations in a background.
public class FadeController : MonoBehaviour
{
    private SpriteRenderer Screen;
    public enum ScreenState { NULL, FLAREON, FLAREOFF };
    public ScreenState Status = new ScreenState();
    private float SPD;
    private float ALPHA;
    // initialize the component's references
    private void Awake()
    {
        Screen = GetComponent<SpriteRenderer>();
    }
    // Update is called once per frame
    void FixedUpdate()
    {
        switch (Status)
        {
            case ScreenState.FLAREON: // Flare is on
                if (Screen.color.a < 1)
                {
                    // Alpha is not clamped. With SPD 3, each step adds 0.099, so ALPHA passes 1
                    // after eleven steps and the next step sets NULL.
                    ALPHA += (SPD * 0.033f);
                    Screen.color = new Color(255, 255, 255, ALPHA);
                }
                else { Status = ScreenState.NULL; }
                break;
            case ScreenState.FLAREOFF: // Flare is turning off
                if (Screen.color.a > 0)
                {
                    ALPHA -= (SPD * 0.033f);
                    Screen.color = new Color(255, 255, 255, ALPHA);
                }
                else
                { // Once flare has turned off...
                    // Clearing the sprite before re-enabling the Animator lets the animation take
                    // over the renderer without the flare sprite left showing.
                    Screen.sprite = null;
                    Screen.color = Color.white;
                    GetComponent<Animator>().enabled = true;
                    Status = ScreenState.NULL;
                }
                break;
        }
    }
    public void Flare (bool On, float Speed)
    { // Turns on/off flare
        if (On)
        { // If turning on flare...
            // Calling Flare(true) while already FLAREON matches no case, so the running fade keeps
            // its speed and progress.
            switch (Status)
            {
                case ScreenState.NULL: // Not currently flaring off...
                    GetComponent<Animator>().enabled = false;
                    Screen.sprite = GameMaster.GM.CG.BG_SPRITES[0];
                    SPD = Speed;
                    ALPHA = 0;
                    Status = ScreenState.FLAREON;
                    // Starts fully transparent to match ALPHA 0.
                    Screen.color = Color.clear;
                    Screen.sortingOrder = 14;
                    break;
                case ScreenState.FLAREOFF: // Currently flaring off...
                    GetComponent<Animator>().enabled = false;
                    Screen.sprite = GameMaster.GM.CG.BG_SPRITES[0];
                    SPD = Speed;
                    ALPHA = 0;
                    Status = ScreenState.FLAREON;
                    Screen.color = Color.clear;
                    Screen.sortingOrder = 14;
                    break;
            }
        }
        else
        { // If turning off flare...
            // Calling Flare(false) while already FLAREOFF is likewise ignored.
            switch (Status)
            {
                case ScreenState.NULL: // Not currently flaring off...
                    SPD = Speed;
                    ALPHA = 1;
                    Status = ScreenState.FLAREOFF;
                    // A fade-in still in progress jumps straight to opaque here before fading out.
                    Screen.color = Color.white;
                    Screen.sortingOrder = 14;
                    break;
                case ScreenState.FLAREON: // Currently flaring on...
                    SPD = Speed;
                    ALPHA = 1;
                    Status = ScreenState.FLAREOFF;
                    Screen.color = Color.white;
                    Screen.sortingOrder = 14;
                    break;
            }
        }
    }
}

/*
 * Decides at spawn whether an ambient bird appears at all. A visible bird then idles facing left
 * or right, now and then pecking or hopping one unit, and flies off diagonally once the player
 * comes within 48 units. It destroys itself after getting more than 128 units from the player.
 * Awake picks visibility, color and facing. FixedUpdate runs a per-tick state machine over Status,
 * and Flee turns a grounded facing into the matching flight state. The player's position is read
 * through GameMaster.GM.PC on every decision and flight tick.
 */
using UnityEngine;

public class ENVIRO_BIRD : MonoBehaviour
{
    /// <summary>
    /// Frames until the next forced peck; it starts at 0, so the first tick pecks and reseeds it.
    /// </summary>
    private int COUNTER;

    /// <summary>
    /// Frames since the last decision, compared against FrameDelay; both start at 0, so the first
    /// tick makes a decision.
    /// </summary>
    private int DelayedFrames;
    private Animator ANIM;
    private int FrameDelay;
    private ENVIRO_BIRD.Status State;
    private SpriteRenderer SpriteRen;
    /// <summary>
    /// When set, the bird always appears and skips the hide roll in Awake.
    /// </summary>
    public bool MAIL;

    private void Awake()
    {
        // Random.Range(0, 100) yields 0–99, so values 0–74 (75 of 100) hide a non-MAIL bird; it
        // returns before components are cached, and an inactive object receives no FixedUpdate.
        if (UnityEngine.Random.Range(0, 100) < 75 && !MAIL)
        {
            base.gameObject.SetActive(false);
            return;
        }
        
        this.SpriteRen = base.GetComponent<SpriteRenderer>();
        this.ANIM = base.GetComponent<Animator>();
        // Integer Random.Range(0, 3) yields 0, 1 or 2, choosing one of three COLOR values for the
        // animator.
        this.ANIM.SetInteger("COLOR", UnityEngine.Random.Range(0, 3));
        this.ANIM.SetTrigger("SPAWN");
        // 50/50 facing; flipX true pairs with RIGHT and false with LEFT, the same pairing each
        // later hop keeps.
        if (UnityEngine.Random.Range(0, 100) >= 50)
        {
            this.State = ENVIRO_BIRD.Status.RIGHT;
            this.SpriteRen.flipX = true;
        }
        else
        {
            this.State = ENVIRO_BIRD.Status.LEFT;
            this.SpriteRen.flipX = false;
        }
    }

    private void FixedUpdate()
    {
        // The RIGHT and LEFT cases run the same body; the inner switch on State decides which way
        // a hop goes.
        switch (this.State)
        {
            case ENVIRO_BIRD.Status.RIGHT:
                this.COUNTER--;
                if (this.COUNTER <= 0)
                {
                    // The peck timer runs apart from the decision timer and reseeds to 320–799
                    // ticks each time it fires.
                    this.COUNTER = UnityEngine.Random.Range(320, 800);
                    this.ANIM.SetTrigger("PECK");
                }
                // A decision fires when DelayedFrames reaches FrameDelay, and FrameDelay is then
                // rerolled to 18–23, so decisions come roughly every 19 to 24 ticks.
                if (this.DelayedFrames >= this.FrameDelay)
                {
                    this.DelayedFrames = 0;
                    // If the player is within 48 units, the bird flees and skips the rest of the
                    // decision; later ticks go to a flight case, so FrameDelay no longer matters.
                    if (Vector3.Distance(base.transform.position, GameMaster.GM.PC.transform.position) <= 48f)
                    {
                        this.Flee();
                        break;
                    }
                    this.FrameDelay = UnityEngine.Random.Range(18, 24);
                    // Only rolls of 76–99 act, a 24% chance; half of those peck and half hop, so
                    // each is about 12% per decision.
                    if (UnityEngine.Random.Range(0, 100) > 75)
                    {
                        if (UnityEngine.Random.Range(0, 100) >= 50)
                        {
                            this.ANIM.SetTrigger("PECK");
                            break;
                        }
                        // A hop reverses facing and steps one unit that way; for example, a LEFT
                        // bird becomes RIGHT and moves +1 on x.
                        switch (this.State)
                        {
                            case ENVIRO_BIRD.Status.LEFT:
                                this.State = ENVIRO_BIRD.Status.RIGHT;
                                this.SpriteRen.flipX = true;
                                this.ANIM.SetTrigger("HOP");
                                base.transform.position += Vector3.right;
                                break;

                            case ENVIRO_BIRD.Status.RIGHT:
                                this.State = ENVIRO_BIRD.Status.LEFT;
                                this.SpriteRen.flipX = false;
                                this.ANIM.SetTrigger("HOP");
                                base.transform.position -= Vector3.right;
                                break;
                        }
                    }
                    // Returning here leaves DelayedFrames at 0 instead of running the increment
                    // below.
                    return;
                }
                // Reached only on ticks without a decision.
                this.DelayedFrames++;
                break;

            case ENVIRO_BIRD.Status.LEFT:
                this.COUNTER--;
                if (this.COUNTER <= 0)
                {
                    this.COUNTER = UnityEngine.Random.Range(320, 800);
                    this.ANIM.SetTrigger("PECK");
                }
                if (this.DelayedFrames >= this.FrameDelay)
                {
                    this.DelayedFrames = 0;
                    if (Vector3.Distance(base.transform.position, GameMaster.GM.PC.transform.position) <= 48f)
                    {
                        this.Flee();
                        break;
                    }
                    this.FrameDelay = UnityEngine.Random.Range(18, 24);
                    if (UnityEngine.Random.Range(0, 100) > 75)
                    {
                        if (UnityEngine.Random.Range(0, 100) >= 50)
                        {
                            this.ANIM.SetTrigger("PECK");
                            break;
                        }
                        switch (this.State)
                        {
                            case ENVIRO_BIRD.Status.LEFT:
                                this.State = ENVIRO_BIRD.Status.RIGHT;
                                this.SpriteRen.flipX = true;
                                this.ANIM.SetTrigger("HOP");
                                base.transform.position += Vector3.right;
                                break;

                            case ENVIRO_BIRD.Status.RIGHT:
                                this.State = ENVIRO_BIRD.Status.LEFT;
                                this.SpriteRen.flipX = false;
                                this.ANIM.SetTrigger("HOP");
                                base.transform.position -= Vector3.right;
                                break;
                        }
                    }
                    return;
                }
                this.DelayedFrames++;
                break;

            // Flight moves one unit sideways and one up per physics tick; past 128 units from the
            // player the object is destroyed.
            case ENVIRO_BIRD.Status.FLYLEFT:
                base.transform.position += new Vector3(-1, 1, 0);
                if (Vector3.Distance(base.transform.position, GameMaster.GM.PC.transform.position) > 128f)
                {
                    Object.Destroy(base.gameObject);
                    return;
                }
                break;
            case ENVIRO_BIRD.Status.FLYRIGHT:
                base.transform.position += new Vector3(1, 1, 0);
                if (Vector3.Distance(base.transform.position, GameMaster.GM.PC.transform.position) > 128f)
                {
                    Object.Destroy(base.gameObject);
                    break;
                }
                break;
        }
    }

    /// <summary>
    /// Maps LEFT to FLYLEFT and RIGHT to FLYRIGHT; any other state is left as is, but the FLY
    /// trigger still fires.
    /// </summary>
    private void Flee()
    {
        switch (this.State)
        {
            case ENVIRO_BIRD.Status.LEFT:
                this.State = ENVIRO_BIRD.Status.FLYLEFT;
                break;

            case ENVIRO_BIRD.Status.RIGHT:
                this.State = ENVIRO_BIRD.Status.FLYRIGHT;
                break;
        }
        this.ANIM.SetTrigger("FLY");
    }


    /// <summary>
    /// UNSPAWNED is the default value 0; Awake replaces it with LEFT or RIGHT for every visible
    /// bird.
    /// </summary>
    private enum Status
    {
        UNSPAWNED,
        LEFT,
        RIGHT,
        FLYLEFT,
        FLYRIGHT
    }
}

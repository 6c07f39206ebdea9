/*
 * Drives a thrown, bouncing object as a two-level state machine. CHIME_MODE picks which rule set
 * FixedUpdate applies: straight flight with wall bounces for NORMAL, DEAD, BLAZING and BOOMERANG,
 * or a decelerating flight that turns back to Owner for SCYTHE and BONNIE. STATUS picks the phase
 * inside that rule set. Other objects move it between phases through the public methods, which set
 * STATUS, CHIME_MODE, animator parameters, the collider and the RETURN_TIMER coroutine.
 * FixedUpdate then moves it once per physics step, calling IntCheck for things it touches and, in
 * most moving phases, DIRCHECK or SCYTHE_CHECK for terrain, where DIRCHECK turns contact into
 * GetBounce, Floor callbacks or SWALLOW_LIFT. Several fields are shared across phases, above all
 * Bounces, and Awake caches the components every other method uses, so it has to run first.
 */
using System;
using UnityEngine;

/// <summary>
/// Awake detaches the object and marks it DontDestroyOnLoad, so its state carries over after a
/// scene load. Within this class, SELF_DESTRUCT is the only place the object is destroyed. Most
/// calls that start a moving phase set the THROWN animator bool and enable the collider, and most
/// calls that end one clear THROWN and disable the collider. When adding a state, keep STATUS,
/// THROWN and Coll.enabled in agreement in the same way.
/// </summary>
public class JesterBall : MonoBehaviour
{
	/// <summary>
	/// Caches the four sibling components and loads the projectile prefab from Resources. It then
	/// detaches the object so it survives scene loads, applies the skin chosen in the saved options
	/// and, under one save condition, starts out dead. It reads GameMaster.GM.Save, so
	/// GameMaster.GM must already exist when this object wakes.
	/// </summary>
	private void Awake()
	{
		// Each GetComponent result is used later without a null check. The AudioSource, Animator,
		// Collider2D and SpriteRenderer must all sit on this same GameObject.
		this.SFX = base.GetComponent<AudioSource>();
		this.Anim = base.GetComponent<Animator>();
		this.Coll = base.GetComponent<Collider2D>();
		this.SpriteRen = base.GetComponent<SpriteRenderer>();
		// The collider stays off until Throw enables it. It is only toggled in this class, never
		// queried: IntCheck, SCYTHE_CHECK and DIRCHECK run their own Physics2D casts.
		this.Coll.enabled = false;
		// Throw clones this prefab from the BURNING state. Resources.Load returns null when the
		// path does not exist.
		this.PROJECTILE = Resources.Load<GameObject>("PLAYER/CHIME_FIREBALL");
		// Unity's DontDestroyOnLoad only applies to root objects, so the parent link is cut first.
		// Throw clears the parent again before each launch.
		base.transform.parent = null;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		// Skin selection. Each of the four listed settings swaps in its own animator controller
		// and fires the Recover trigger on it. Any other setting keeps the controller already
		// assigned on the component.
		SaveSystem.CHIME_SKIN chime_SETTING = GameMaster.GM.Save.PlayerOptions.CHIME_SETTING;
		if (chime_SETTING != SaveSystem.CHIME_SKIN.LOOLOOPAA)
		{
			if (chime_SETTING != SaveSystem.CHIME_SKIN.SKULL)
			{
				if (chime_SETTING != SaveSystem.CHIME_SKIN.MALICE)
				{
					if (chime_SETTING == SaveSystem.CHIME_SKIN.BASEBALL)
					{
						this.Anim.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("PLAYER/CHIME_BASEBALL");
						this.Anim.SetTrigger("Recover");
					}
				}
				else
				{
					this.Anim.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("PLAYER/CHIME_MALICE");
					this.Anim.SetTrigger("Recover");
				}
			}
			else
			{
				this.Anim.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("PLAYER/CHIME_SKULL");
				this.Anim.SetTrigger("Recover");
			}
		}
		else
		{
			this.Anim.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("PLAYER/CHIME_LOOLOOPAA");
			this.Anim.SetTrigger("Recover");
		}
		// In ADVENTURE mode, the object starts DEAD and hidden when LEVELS entry 22 is COMPLETE
		// but entry 24 is not. Ball_Revive applies the same pair of checks.
		if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ADVENTURE && GameMaster.GM.Save.Data.LEVELS[22].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE && GameMaster.GM.Save.Data.LEVELS[24].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.COMPLETE)
		{
			this.DIE();
		}
	}

	/// <summary>
	/// The object is marked DontDestroyOnLoad, so scene changes never remove it. This call is the
	/// one place in the class that destroys it.
	/// </summary>
	public void SELF_DESTRUCT()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Swaps to the animator controller at the Resources path PLAYER/ followed by ID, then runs a
	/// short return sequence. The water state is cleared, the sprite shown, STATUS set to LOCKED
	/// and RETURN_TIMER started, which leaves the object IDLE beside GameMaster.GM.PC about 0.8
	/// seconds later. An ID with no matching asset makes Resources.Load return null, which leaves
	/// the Animator without a controller.
	/// </summary>
	public void LOAD_SKIN(string ID)
	{
		this.Anim.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("PLAYER/" + ID);
		this.Anim.SetTrigger("Recover");
		GameMaster.GM.LoadSFX(103);
		this.SFX.loop = false;
		this.WATER = PlayerCharacter.WATER_STATE.OUT;
		// Hide(false) sets its own resting STATUS (ARMED, SCYTHE or IDLE), so the LOCKED
		// assignment must come after it. LOCKED has no movement case in the NORMAL-family or
		// SCYTHE branches of FixedUpdate, whereas IDLE would be pulled toward GameMaster.GM.PC
		// while the coroutine places the object.
		this.Hide(false);
		this.STATUS = JesterBall.STATE.LOCKED;
		this.Anim.ResetTrigger("FORM");
		this.Anim.SetBool("THROWN", false);
		base.StartCoroutine(this.RETURN_TIMER());
	}

	/// <summary>
	/// Passes the trigger name straight to the Animator without touching STATUS, so the animation
	/// can change while the state machine stays where it is. A name the controller lacks only
	/// produces an Animator warning.
	/// </summary>
	public void ANIM_TRIGGER(string DUH)
	{
		this.Anim.SetTrigger(DUH);
	}

	/// <summary>
	/// NULL has no movement case in the SCYTHE or NORMAL-family switches of FixedUpdate, and the
	/// BONNIE switch lists it as an explicit no-op. The object therefore stops where it is until
	/// another call sets STATUS.
	/// </summary>
	public void FREEZE()
	{
		this.STATUS = JesterBall.STATE.NULL;
	}

	/// <summary>
	/// Always resumes as SCYTHE_THROWN, whatever STATUS was before FREEZE. The effect depends on
	/// CHIME_MODE. In the NORMAL-family modes it flies straight along DIR at Speed and DIRCHECK
	/// only reports special floors. In SCYTHE mode nothing moves it, because that switch has no
	/// SCYTHE_THROWN case. In BONNIE mode it falls to the default follow case.
	/// </summary>
	public void UN_FREEZE()
	{
		this.STATUS = JesterBall.STATE.SCYTHE_THROWN;
	}

	/// <summary>
	/// Releases a pot taken by POT_SWALLOW and returns to a plain idle; the whole call is skipped
	/// when DEAD. StopAllCoroutines cancels any RETURN_TIMER in progress, so that coroutine cannot
	/// later reposition the object or overwrite the IDLE set here.
	/// </summary>
	public void PUKE_POT()
	{
		if (this.STATUS != JesterBall.STATE.DEAD)
		{
			// HELD_POT stays null unless POT_SWALLOW has run, so this call also works when no pot
			// was ever held.
			if (this.HELD_POT != null)
			{
				this.HELD_POT.REVIVE_POT();
			}
			this.CHIME_MODE = JesterBall.MODE.NORMAL;
			base.StopAllCoroutines();
			this.STATUS = JesterBall.STATE.IDLE;
			this.Coll.enabled = false;
			this.Anim.SetTrigger("RECOVER");
			this.Hide(false);
		}
	}

	/// <summary>
	/// Cancels a flight on the spot: coroutines and looping sound stop, the collider goes off and
	/// the tint returns to white. The three scythe flight phases collapse to SCYTHE, any other live
	/// state to IDLE, and DEAD is left alone. The position is not changed here; FixedUpdate's
	/// SCYTHE and IDLE follow cases then ease it back toward GameMaster.GM.PC.
	/// </summary>
	public void FORCE_RETURN()
	{
		base.StopAllCoroutines();
		this.SFX.Stop();
        this.SFX.loop = false;
        // SCYTHE_SUNK is not one of the case labels. It goes through the default branch and
        // becomes IDLE, not SCYTHE.
        switch (this.STATUS)
        {
            case STATE.SCYTHE:
            {
                this.Coll.enabled = false;
                this.STATUS = JesterBall.STATE.SCYTHE;
                this.SpriteRen.color = Color.white;
                this.Anim.ResetTrigger("FORM");
                this.Anim.SetBool("THROWN", false);
                break;
            }
            case STATE.SCYTHE_RETURNING:
            {
                this.Coll.enabled = false;
                this.STATUS = JesterBall.STATE.SCYTHE;
                this.SpriteRen.color = Color.white;
                this.Anim.ResetTrigger("FORM");
                this.Anim.SetBool("THROWN", false);
                break;
            }
            case STATE.SCYTHE_THROWN:
            {
                this.Coll.enabled = false;
                this.STATUS = JesterBall.STATE.SCYTHE;
                this.SpriteRen.color = Color.white;
                this.Anim.ResetTrigger("FORM");
                this.Anim.SetBool("THROWN", false);
                break;
            }
            default:
            {
                // The DEAD test sits inside default because DEAD is not a case label. A dead
                // object keeps STATUS and its collider as DIE left them; only the coroutines and
                // sound stopped above affect it.
                if (this.STATUS == JesterBall.STATE.DEAD)
                {
                    break;
                }
                this.Coll.enabled = false;
                this.STATUS = JesterBall.STATE.IDLE;
                this.SpriteRen.color = Color.white;
                this.Anim.ResetTrigger("FORM");
                this.Anim.SetBool("THROWN", false);
                break;
            }
        }
	}

	/// <summary>
	/// Toggles only the SpriteRenderer. Unlike Hide(false), showing the sprite here never rewrites
	/// STATUS or fires an animator trigger, so an in-flight scythe keeps flying.
	/// </summary>
	public void SCYTHE_HIDE(bool TRUE)
	{
		if (TRUE)
		{
			this.SpriteRen.enabled = false;
			return;
		}
		this.SpriteRen.enabled = true;
	}

	/// <summary>
	/// Reveals the sprite and fires Recover only when STATUS is ARMED, keeping it ARMED. In any
	/// other state the call does nothing, so it cannot pull a thrown, held or dead object out of
	/// its phase.
	/// </summary>
	public void ANTI_HIDE()
	{
		if (this.STATUS == JesterBall.STATE.ARMED)
		{
			this.Anim.SetTrigger("Recover");
			this.STATUS = JesterBall.STATE.ARMED;
			this.SpriteRen.enabled = true;
		}
	}

	/// <summary>
	/// Hide(true) only disables the renderer and leaves STATUS alone, which is why DIE, STEAL and
	/// ENEMY_STEAL can call it after setting their own STATUS. Hide(false) is also a state reset:
	/// it re-shows the sprite, fires Recover and picks a resting STATUS. Callers that need a
	/// different STATUS, such as LOAD_SKIN and Return_Ball, assign it after this call. Only the
	/// false path reads Owner, so Owner must be set before Hide(false) runs.
	/// </summary>
	public void Hide(bool TRUE)
	{
		if (TRUE)
		{
			this.SpriteRen.enabled = false;
			return;
		}
		// When Owner's active character is BONNIE or RIOT, the resting state is ARMED whatever the
		// current STATUS. DEAD is included, because this check comes before the DEAD test below.
		switch (this.Owner.ACTIVE_CHARACTER)
		{
		case PlayerCharacter.CHARACTER.BONNIE:
		case PlayerCharacter.CHARACTER.RIOT:
			this.Anim.SetTrigger("Recover");
			this.STATUS = JesterBall.STATE.ARMED;
			this.SpriteRen.enabled = true;
			return;
		}
		// For other characters, the scythe flight phases SCYTHE_RETURNING and SCYTHE_THROWN rest
		// as SCYTHE, DEAD stays hidden and unchanged, and everything else, SCYTHE_SUNK included,
		// rests as IDLE. Example: a MOVING object becomes IDLE with Recover fired, and a
		// SCYTHE_RETURNING one becomes SCYTHE.
		switch (this.STATUS)
		{
        case STATE.SCYTHE:
        {
            this.Anim.SetTrigger("Recover");
            this.STATUS = JesterBall.STATE.SCYTHE;
            this.SpriteRen.enabled = true;
            break;
        }
        case STATE.SCYTHE_RETURNING:
        {
            this.Anim.SetTrigger("Recover");
            this.STATUS = JesterBall.STATE.SCYTHE;
            this.SpriteRen.enabled = true;
            break;
        }
        case STATE.SCYTHE_THROWN:
        {
            this.Anim.SetTrigger("Recover");
            this.STATUS = JesterBall.STATE.SCYTHE;
            this.SpriteRen.enabled = true;
            break;
        }
        default:
        {
            if (this.STATUS != JesterBall.STATE.DEAD)
            {
                this.Anim.SetTrigger("Recover");
                this.STATUS = JesterBall.STATE.IDLE;
                this.SpriteRen.enabled = true;
            }
            break;
        }
        }
	}

	/// <summary>
	/// Acts only in NORMAL, BLAZING, BOOMERANG and BONNIE modes; SCYTHE and DEAD modes ignore the
	/// call. Either argument leaves STATUS IDLE and the sprite visible. BATH(true) also ends the
	/// flight animation, turns the collider off and fires BATH, while BATH(false) fires Recover
	/// instead.
	/// </summary>
	public void BATH(bool TRUE)
	{
        switch (this.CHIME_MODE)
        {
            case MODE.NORMAL:
            case MODE.BLAZING:
            case MODE.BOOMERANG:
            case MODE.BONNIE:
            {
                if (!TRUE)
                {
                    this.STATUS = JesterBall.STATE.IDLE;
                    this.SpriteRen.enabled = true;
                    this.Anim.SetTrigger("Recover");
                }
                else
                {
                    this.Anim.SetBool("THROWN", false);
                    this.Coll.enabled = false;
                    this.STATUS = JesterBall.STATE.IDLE;
                    this.SpriteRen.enabled = true;
                    this.Anim.SetTrigger("BATH");
                }

                break;
            }
        }
	}

	/// <summary>
	/// Redirects the object to D and doubles its integer Speed without changing STATUS, so it keeps
	/// flying in whatever phase it was in. Repeated calls compound: a throw at Speed 4 that is hit
	/// twice moves 16 units per step on each moving axis. Throw's straight branch resets Speed to 4
	/// or 8. The SFX.Play call replays whatever clip is currently loaded.
	/// </summary>
	public void Hit(MotherBrain.DIRECTION D)
	{
		this.Speed *= 2;
		this.SFX.Play();
		this.Anim.SetTrigger("AllBounce");
		this.DIR = D;
	}

	/// <summary>
	/// Parks the object at E's position once, hidden and with the collider off. The position is not
	/// updated afterwards, because the NORMAL-family and SCYTHE switches of FixedUpdate have no
	/// ENEMY_STOLEN case. Return_Ball is the call here that ends the theft, through
	/// THIEF.RELEASE_BALL, and Reflect ignores the object while it is stolen.
	/// </summary>
	public void ENEMY_STEAL(Enemy E)
	{
		this.THIEF = E;
		base.transform.position = E.transform.position;
		this.STATUS = JesterBall.STATE.ENEMY_STOLEN;
		this.Coll.enabled = false;
		this.Hide(true);
	}

	/// <summary>
	/// Takes the object back from the Interactable holding it and starts it home as
	/// SCYTHE_RETURNING; any STATUS other than STOLEN is ignored. FixedUpdate then moves it toward
	/// Owner: accelerating in SCYTHE and BONNIE modes, and at a flat 4 units per step in the
	/// NORMAL-family modes.
	/// </summary>
	public void SCYTHE_RECALL()
	{
		if (this.STATUS == JesterBall.STATE.STOLEN)
		{
			this.STATUS = JesterBall.STATE.SCYTHE_RETURNING;
			this.HOLDER_INT.RETURN_BALL();
			this.HOLDER_INT = null;
		}
	}

	/// <summary>
	/// Hands the object to an Interactable: it is stored in HOLDER_INT, moved to that position once
	/// and its collider turned off. In BONNIE mode the sprite stays visible; in every other mode it
	/// is hidden. Every STOLEN handler in this class calls HOLDER_INT.RETURN_BALL with no null
	/// check, so STOLEN must never be set without HOLDER_INT.
	/// </summary>
	public void STEAL(Interactable INT)
	{
		if (this.CHIME_MODE == MODE.BONNIE)
		{
			this.HOLDER_INT = INT;
			base.transform.position = INT.transform.position;
			this.STATUS = JesterBall.STATE.STOLEN;
			this.Coll.enabled = false;
			return;
		}
		this.HOLDER_INT = INT;
		base.transform.position = INT.transform.position;
		this.STATUS = JesterBall.STATE.STOLEN;
		this.Coll.enabled = false;
		this.Hide(true);
	}

	/// <summary>
	/// Puts the object into POT_LOCK, held by the Interactable P. Forcing CHIME_MODE to NORMAL ends
	/// any blaze, and the I_FRAMES countdown stops because FixedUpdate only runs it in BLAZING.
	/// Throw and Catch both leave POT_LOCK untouched; PUKE_POT is the call that releases it and
	/// revives the pot.
	/// </summary>
	public void POT_SWALLOW(Interactable P)
	{
		this.HELD_POT = P;
		this.Coll.enabled = false;
		this.Anim.SetBool("BLAZING", false);
		this.Anim.SetBool("THROWN", false);
		this.CHIME_MODE = JesterBall.MODE.NORMAL;
		this.STATUS = JesterBall.STATE.POT_LOCK;
		this.Anim.SetTrigger("POT");
	}

	/// <summary>
	/// Fires the POT trigger a second time and leaves STATUS at POT_LOCK. Releasing the lock is
	/// PUKE_POT's job.
	/// </summary>
	public void POT_FINISH()
	{
		this.Anim.SetTrigger("POT");
	}

	/// <summary>
	/// Brings the object back to GameMaster.GM.PC from whatever it was doing. In ARCADE mode, a
	/// chosen BONNIE character switches it to BONNIE mode instead. Otherwise in-flight states drop
	/// the THROWN bool, a stolen object is given back by its holder, and any live object is LOCKED
	/// and then caught. Outside ARCADE, the same sequence runs only when LEVELS entries 22 and 24
	/// are both COMPLETE. With 22 complete and 24 not, the object dies, and with 22 incomplete
	/// nothing happens.
	/// </summary>
	public void Ball_Revive()
	{
		if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
		{
			if (GameMaster.GM.Save.Data.CHOSEN_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
			{
				this.GO_BONNIE();
				return;
			}
            switch (this.STATUS)
            {
                case STATE.MOVING:
                {
                    this.Anim.SetBool("THROWN", false);
                    break;
                }
                case STATE.SCYTHE_THROWN:
                {
                    this.Anim.SetBool("THROWN", false);
                    break;
                }
                case STATE.SCYTHE_RETURNING:
                {
                    this.Anim.SetBool("THROWN", false);
                    break;
                }
                case STATE.STOLEN:
                {
                    // Hide(false) picks its own resting STATUS here, but the LOCKED assignment
                    // below overrides it.
                    this.Hide(false);
                    this.HOLDER_INT.RETURN_BALL();
                    this.HOLDER_INT = null;
                    break;
                }
            }
			// Catch handles LOCKED through its default case, so the net result is IDLE (or ARMED
			// in BONNIE mode) at GameMaster.GM.PC's position, whatever the earlier state was. A
			// BURNING or SWALLOWED object, which Catch would otherwise leave alone, is reset this
			// way too. Example: a MOVING object ends IDLE at that position with THROWN false.
			if (this.STATUS != JesterBall.STATE.DEAD)
			{
				this.STATUS = JesterBall.STATE.LOCKED;
				this.Catch();
			}
			return;
		}
		// Adventure save check: nothing happens until LEVELS entry 22 is COMPLETE.
		if (GameMaster.GM.Save.Data.LEVELS[22].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.COMPLETE)
		{
			return;
		}
		// Same pairing as in Awake: entry 22 complete with entry 24 incomplete keeps the object
		// dead.
		if (GameMaster.GM.Save.Data.LEVELS[24].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.COMPLETE)
		{
			this.DIE();
			return;
		}
        switch (this.STATUS)
        {
            case STATE.MOVING:
            {
                this.Anim.SetBool("THROWN", false);
                break;
            }
            case STATE.SCYTHE_THROWN:
            {
                this.Anim.SetBool("THROWN", false);
                break;
            }
            case STATE.SCYTHE_RETURNING:
            {
                this.Anim.SetBool("THROWN", false);
                break;
            }
            case STATE.STOLEN:
            {
                this.Hide(false);
                this.HOLDER_INT.RETURN_BALL();
                this.HOLDER_INT = null;
                break;
            }
        }
		if (this.STATUS != JesterBall.STATE.DEAD)
		{
			this.STATUS = JesterBall.STATE.LOCKED;
			this.Catch();
		}
	}

	/// <summary>
	/// Recovers an object still held by an Interactable; any STATUS other than STOLEN is left as
	/// is. Hide(false) picks IDLE, or ARMED for BONNIE or RIOT. Catch then moves the object to
	/// GameMaster.GM.PC and leaves it IDLE, or ARMED when CHIME_MODE is BONNIE.
	/// </summary>
	public void ROOM_CHECK()
	{
		if (this.STATUS == JesterBall.STATE.STOLEN)
		{
			this.Hide(false);
			this.HOLDER_INT.RETURN_BALL();
			this.HOLDER_INT = null;
			this.Catch();
		}
	}

	/// <summary>
	/// Settles the object at a door. SCYTHE_THROWN and SCYTHE_RETURNING are caught at once and end
	/// as SCYTHE, or ARMED in BONNIE mode. Any other live state, SCYTHE and ARMED included, becomes
	/// LOCKED. With ENTRY false it is then caught, ending IDLE (or ARMED in BONNIE mode) at
	/// GameMaster.GM.PC. With ENTRY true it stays LOCKED, which has no movement case in the
	/// NORMAL-family or SCYTHE switches of FixedUpdate.
	/// </summary>
	public void DOOR_CHECK(bool ENTRY)
	{
        switch (this.STATUS)
        {
            case STATE.SCYTHE_THROWN:
            {
                this.Anim.SetBool("THROWN", false);
                this.Catch();
                break;
            }
            case STATE.SCYTHE_RETURNING:
            {
                this.Anim.SetBool("THROWN", false);
                this.Catch();
                break;
            }
            default:
            {
                if (this.STATUS == JesterBall.STATE.DEAD)
                {
                    break;
                }
                if (ENTRY)
                {
                    // On entry, MOVING only has its THROWN bool cleared, and a STOLEN object is
                    // first given back by its holder. Neither is moved.
                    switch (this.STATUS)
                    {
                        case STATE.MOVING:
                        {
                            this.Anim.SetBool("THROWN", false);
                            break;
                        }
                        case STATE.STOLEN:
                        {
                            this.Hide(false);
                            this.HOLDER_INT.RETURN_BALL();
                            this.HOLDER_INT = null;
                            break;
                        }
                    }
                    this.STATUS = JesterBall.STATE.LOCKED;
                }
                else
                {
                    this.STATUS = JesterBall.STATE.LOCKED;
                    this.Catch();
                }

                break;
            }
        }
	}

	/// <summary>
	/// Starts the trip home. A thrown or sunk scythe turns around as SCYTHE_RETURNING with its
	/// sprite mirrored, and FixedUpdate moves it back toward Owner. BURNING, MOVING, BOUNCE, STOLEN
	/// and ENEMY_STOLEN play clip 15, become LOCKED and run RETURN_TIMER, which re-forms the object
	/// beside GameMaster.GM.PC. DEAD, SCYTHE and SCYTHE_RETURNING are ignored. DOG, IDLE, LOCKED
	/// and every other unlisted state only get the sound loop and water state updated.
	/// </summary>
	public void Return_Ball()
	{
        switch (this.STATUS)
        {
            case STATE.SCYTHE_SUNK:
            {
                this.STATUS = JesterBall.STATE.SCYTHE_RETURNING;
                this.Anim.SetBool("THROWN", true);
                this.Anim.SetTrigger("Recover");
                // Mirroring the sprite here matches what FixedUpdate does when a scythe flight
                // runs out of speed and turns back on its own.
                this.SpriteRen.flipX = !this.SpriteRen.flipX;
                break;
            }
            case STATE.SCYTHE_THROWN:
            {
                this.STATUS = JesterBall.STATE.SCYTHE_RETURNING;
                this.Anim.SetBool("THROWN", true);
                this.Anim.SetTrigger("Recover");
                this.SpriteRen.flipX = !this.SpriteRen.flipX;
                break;
            }
            default:
            {
                if (this.STATUS is STATE.DEAD or STATE.SCYTHE or STATE.SCYTHE_RETURNING)
                {
                    break;
                }
                this.SFX.loop = false;
                // WATER is copied from Owner, not taken from the object's own surroundings, before
                // the object is re-formed.
                this.WATER = this.Owner.WATER;
                switch (this.STATUS)
                {
                    case STATE.BURNING:
                    {
                        this.Anim.ResetTrigger("FIRE");
                        this.Hide(false);
                        // Each of these branches uses the same order: Hide(false) before LOCKED,
                        // and RETURN_TIMER last. This way FixedUpdate finds LOCKED, not the
                        // resting state Hide(false) picks, while the coroutine runs.
                        this.STATUS = JesterBall.STATE.LOCKED;
                        this.SFX.clip = GameMaster.GM.PullSFX(15);
                        this.SFX.Play();
                        this.Anim.ResetTrigger("FORM");
                        this.Anim.SetBool("THROWN", false);
                        base.StartCoroutine(this.RETURN_TIMER());
                        break;
                    }
                    case STATE.MOVING:
                    {
                        this.Hide(false);
                        this.STATUS = JesterBall.STATE.LOCKED;
                        this.SFX.clip = GameMaster.GM.PullSFX(15);
                        this.SFX.Play();
                        this.Anim.ResetTrigger("FORM");
                        this.Anim.SetBool("THROWN", false);
                        base.StartCoroutine(this.RETURN_TIMER());
                        break;
                    }
                    case STATE.STOLEN:
                    {
                        this.SFX.clip = GameMaster.GM.PullSFX(15);
                        this.SFX.Play();
                        this.Hide(false);
                        this.STATUS = JesterBall.STATE.LOCKED;
                        // RETURN_BALL is called after STATUS has already left STOLEN, and
                        // HOLDER_INT is nulled straight after.
                        this.HOLDER_INT.RETURN_BALL();
                        this.HOLDER_INT = null;
                        this.Anim.ResetTrigger("FORM");
                        this.Anim.SetBool("THROWN", false);
                        base.StartCoroutine(this.RETURN_TIMER());
                        break;
                    }
                    case STATE.ENEMY_STOLEN:
                    {
                        this.SFX.clip = GameMaster.GM.PullSFX(15);
                        this.SFX.Play();
                        this.Hide(false);
                        // THIEF is told to release but the reference is kept. It is only read in
                        // this case, and ENEMY_STEAL, the only setter of ENEMY_STOLEN here, always
                        // assigns THIEF first.
                        this.THIEF.RELEASE_BALL();
                        this.STATUS = JesterBall.STATE.LOCKED;
                        this.Anim.ResetTrigger("FORM");
                        this.Anim.SetBool("THROWN", false);
                        base.StartCoroutine(this.RETURN_TIMER());
                        break;
                    }
                    // A DOG-held object is left to DogReturn; only the sound loop and WATER
                    // change.
                    case STATE.DOG:
                    {
                        break;
                    }
                    case STATE.BOUNCE:
                    {
                        this.Hide(false);
                        this.STATUS = JesterBall.STATE.LOCKED;
                        this.SFX.clip = GameMaster.GM.PullSFX(15);
                        this.SFX.Play();
                        this.Anim.ResetTrigger("FORM");
                        this.Anim.SetBool("THROWN", false);
                        base.StartCoroutine(this.RETURN_TIMER());
                        break;
                    }
                }

                break;
            }
        }
	}

	/// <summary>
	/// Coroutine run once the caller has set LOCKED. It fires RETURN and waits 0.4 seconds. It then
	/// places the object 16 units from GameMaster.GM.PC, on the left when FACING is RIGHT and on
	/// the right for any other FACING. It fires FORM, waits another 0.4 seconds and sets IDLE. Both
	/// waits use scaled time. StopAllCoroutines in PUKE_POT, FORCE_RETURN, SCYTHE, GO_BONNIE, DIE
	/// or REVIVE abandons it partway, leaving whatever STATUS that caller sets.
	/// </summary>
	private System.Collections.IEnumerator RETURN_TIMER()
	{
		// The DEAD test runs only once, at the start. A later DIE halts the coroutine through
		// StopAllCoroutines instead.
		if (this.STATUS != JesterBall.STATE.DEAD)
		{
			this.SFX.loop = false;
			this.Coll.enabled = false;
			this.Anim.SetTrigger("RETURN");
			yield return new WaitForSeconds(0.4f);
			// Example: with GameMaster.GM.PC at (100, 40) facing RIGHT, the target before
			// MotherBrain.MB.PixelLock is (84, 40) and the sprite is unflipped. Facing LEFT gives
			// (116, 40) with flipX true.
			if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
			{
				this.SpriteRen.flipX = false;
				base.transform.position = MotherBrain.MB.PixelLock(GameMaster.GM.PC.transform.position - Vector3.right * 16f);
			}
			else
			{
				this.SpriteRen.flipX = true;
				base.transform.position = MotherBrain.MB.PixelLock(GameMaster.GM.PC.transform.position + Vector3.right * 16f);
			}
			this.Anim.SetTrigger("FORM");
			yield return new WaitForSeconds(0.4f);
			// IDLE hands the object back to FixedUpdate's follow case, which eases it on from the
			// fixed placement above.
			this.STATUS = JesterBall.STATE.IDLE;
		}
		yield break;
	}

	/// <summary>
	/// Forces a resting IDLE and clears THROWN without moving the object, touching the collider or
	/// stopping coroutines. A running RETURN_TIMER still finishes and sets IDLE again.
	/// </summary>
	public void EndClear()
	{
		if (this.STATUS != JesterBall.STATE.DEAD)
		{
			this.STATUS = JesterBall.STATE.IDLE;
			this.Anim.SetBool("THROWN", false);
		}
	}

	/// <summary>
	/// Snaps the object onto GameMaster.GM.PC's position and settles it, stopping the sound first.
	/// BONNIE mode is handled before the DEAD test, so in that mode the object always becomes
	/// ARMED, dead or not. Otherwise a DEAD object is untouched, and a live one is marked out of
	/// water and has its collider turned off before the per-state switch.
	/// </summary>
	public void Catch()
	{
		this.SFX.Stop();
		if (this.CHIME_MODE == MODE.BONNIE)
		{
			this.Coll.enabled = false;
			this.STATUS = JesterBall.STATE.ARMED;
			this.Anim.SetTrigger("Recover");
			this.Anim.SetBool("THROWN", false);
			base.transform.position = GameMaster.GM.PC.transform.position;
			return;
		}
		if (this.STATUS != JesterBall.STATE.DEAD)
		{
			this.WATER = PlayerCharacter.WATER_STATE.OUT;
			this.Coll.enabled = false;
            // BURNING, PLANE, SWALLOWED and POT_LOCK keep both STATUS and position. The scythe
            // phases become SCYTHE, and every other state, LOCKED and MOVING included, becomes
            // IDLE. Each settling case fires Recover, clears THROWN and copies GameMaster.GM.PC's
            // position exactly. FixedUpdate's follow cases then ease the object to its resting
            // offset.
            switch (this.STATUS)
            {
                case STATE.BURNING:
                    break;
                case STATE.MOVING:
                {
                    this.STATUS = JesterBall.STATE.IDLE;
                    this.Anim.SetTrigger("Recover");
                    this.Anim.SetBool("THROWN", false);
                    base.transform.position = GameMaster.GM.PC.transform.position;
                    break;
                }
                case STATE.PLANE:
                    break;
                case STATE.SWALLOWED:
                    break;
                case STATE.POT_LOCK:
                    break;
                case STATE.SCYTHE_SUNK:
                {
                    this.STATUS = JesterBall.STATE.SCYTHE;
                    this.Anim.SetTrigger("Recover");
                    this.Anim.SetBool("THROWN", false);
                    base.transform.position = GameMaster.GM.PC.transform.position;
                    break;
                }
                case STATE.SCYTHE:
                {
                    this.STATUS = JesterBall.STATE.SCYTHE;
                    this.Anim.SetTrigger("Recover");
                    this.Anim.SetBool("THROWN", false);
                    base.transform.position = GameMaster.GM.PC.transform.position;
                    break;
                }
                case STATE.SCYTHE_RETURNING:
                {
                    this.STATUS = JesterBall.STATE.SCYTHE;
                    this.Anim.SetTrigger("Recover");
                    this.Anim.SetBool("THROWN", false);
                    base.transform.position = GameMaster.GM.PC.transform.position;
                    break;
                }
                case STATE.SCYTHE_THROWN:
                {
                    this.STATUS = JesterBall.STATE.SCYTHE;
                    this.Anim.SetTrigger("Recover");
                    this.Anim.SetBool("THROWN", false);
                    base.transform.position = GameMaster.GM.PC.transform.position;
                    break;
                }
                default:
                {
                    this.STATUS = JesterBall.STATE.IDLE;
                    this.Anim.SetTrigger("Recover");
                    this.Anim.SetBool("THROWN", false);
                    base.transform.position = GameMaster.GM.PC.transform.position;
                    break;
                }
            }
		}
	}

	/// <summary>
	/// Launches the object from Owner. Only the signs of the aim input D count: zero uses
	/// Owner.FACING, one zero component picks a straight direction, and two non-zero components
	/// pick a diagonal, so (0.3, -0.9) gives DOWNRIGHT. The STATUS on entry picks the kind of
	/// throw. SWING1, ARMED and SCYTHE start a decelerating scythe flight with looping clip 96.
	/// BURNING fires a PROJECTILE clone instead. POT_LOCK, DEAD, SCYTHE_THROWN and SCYTHE_RETURNING
	/// ignore the call, and everything else starts a straight flight at Speed.
	/// </summary>
	public void Throw(Vector2 D, PlayerCharacter.STATUS PS)
	{
		// The loop is cleared first, so only the scythe branches, which set it again below, leave
		// a looping clip. The BURNING and straight branches play no sound here.
		this.SFX.loop = false;
        switch (this.STATUS)
        {
            case STATE.SWING1:
            {
                // The scythe branches share one pattern. They loop clip 96 and clear any pending
                // SINK trigger. They reset TRAVEL_DIST, ReflectState and LastHit, so the new
                // flight can hit targets struck on the last one, and then unparent. SWING1 differs
                // from ARMED and SCYTHE in leaving WATER and IN_WATER as they were.
                this.SFX.loop = true;
                this.SFX.clip = GameMaster.GM.PullSFX(96);
                this.SFX.Play();
                this.Anim.ResetTrigger("SINK");
                this.TRAVEL_DIST = 0;
                this.ReflectState = JesterBall.REFLECTION.READY;
                this.LastHit = null;
                base.transform.parent = null;
                // Only PS CROUCH gets the low launch, 16 units under Owner along Owner.FACING.
                // Every other stance uses the aimed placement below.
                if (PS == PlayerCharacter.STATUS.CROUCH)
                {
                    base.transform.position = MotherBrain.MB.VectorTo8Grid(this.Owner.transform.position - Vector3.up * 16f);
                    this.DIR = this.Owner.FACING;
                }
                else
                {
                    base.transform.position = MotherBrain.MB.VectorTo8Grid(this.Owner.transform.position);
                    if (D == Vector2.zero)
                    {
                        this.DIR = this.Owner.FACING;
                    }
                    else if (D.x == 0f)
                    {
                        if (D.y > 0f)
                        {
                            this.DIR = MotherBrain.DIRECTION.UP;
                        }
                        else
                        {
                            // A downward aim while Owner is not Grounded lowers the start by
                            // another 16 units. Example: D = (0, -1) in the air starts 16 below
                            // Owner's grid position and flies DOWN.
                            if (!this.Owner.Grounded)
                            {
                                base.transform.position -= Vector3.up * 16f;
                            }
                            this.DIR = MotherBrain.DIRECTION.DOWN;
                        }
                    }
                    else if (D.y == 0f)
                    {
                        if (D.x > 0f)
                        {
                            this.DIR = MotherBrain.DIRECTION.RIGHT;
                        }
                        else
                        {
                            this.DIR = MotherBrain.DIRECTION.LEFT;
                        }
                    }
                    else if (D.x > 0f)
                    {
                        if (D.y > 0f)
                        {
                            this.DIR = MotherBrain.DIRECTION.UPRIGHT;
                        }
                        else
                        {
                            this.DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            if (!this.Owner.Grounded)
                            {
                                base.transform.position -= Vector3.up * 16f;
                            }
                        }
                    }
                    else if (D.y > 0f)
                    {
                        this.DIR = MotherBrain.DIRECTION.UPLEFT;
                    }
                    else
                    {
                        if (!this.Owner.Grounded)
                        {
                            base.transform.position -= Vector3.up * 16f;
                        }
                        this.DIR = MotherBrain.DIRECTION.DOWNLEFT;
                    }
                }
                this.Coll.enabled = true;
                // Starting SCYTHE_SPEED is 20 for the four straight directions and 15 for
                // diagonals. In SCYTHE and BONNIE modes, FixedUpdate takes 0.75 off per step and
                // moves by that speed rounded and capped at 5. A straight throw therefore covers
                // 114 units before turning back, and a diagonal one covers 81 units on each axis.
                switch (this.DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                    {
                        this.SCYTHE_SPEED = 20f;
                        break;
                    }
                    case MotherBrain.DIRECTION.DOWN:
                    {
                        this.SCYTHE_SPEED = 20f;
                        break;
                    }
                    case MotherBrain.DIRECTION.UP:
                    {
                        this.SCYTHE_SPEED = 20f;
                        break;
                    }
                    case MotherBrain.DIRECTION.RIGHT:
                    {
                        this.SCYTHE_SPEED = 20f;
                        break;
                    }
                    default:
                    {
                        this.SCYTHE_SPEED = 15f;
                        break;
                    }
                }
                this.Bounces = 4;
                this.Anim.SetBool("THROWN", true);
                this.STATUS = JesterBall.STATE.MOVING;
                break;
            }
            // ARMED uses the SWING1 launch but copies Owner's water state first. A launch from
            // under water therefore starts with WATER IN and IN_WATER true, and IntCheck does not
            // report a fresh entry on its first step.
            case STATE.ARMED:
            {
                this.SFX.loop = true;
                this.SFX.clip = GameMaster.GM.PullSFX(96);
                this.SFX.Play();
                this.Anim.ResetTrigger("SINK");
                this.TRAVEL_DIST = 0;
                this.ReflectState = JesterBall.REFLECTION.READY;
                this.LastHit = null;
                base.transform.parent = null;
                if (this.Owner.WATER == PlayerCharacter.WATER_STATE.IN)
                {
                    this.WATER = PlayerCharacter.WATER_STATE.IN;
                    this.IN_WATER = true;
                }
                else
                {
                    this.WATER = PlayerCharacter.WATER_STATE.OUT;
                    this.IN_WATER = false;
                }
                // Stance is a switch here. CROUCH and NORMAL behave as in the other branches, and
                // every other stance, CROUCH_THROW included, launches low along Owner.FACING. From
                // ARMED, aiming with D only works in the NORMAL stance.
                switch (PS)
                {
                    case PlayerCharacter.STATUS.CROUCH:
                    {
                        base.transform.position = MotherBrain.MB.VectorTo8Grid(this.Owner.transform.position - Vector3.up * 16f);
                        this.DIR = this.Owner.FACING;
                        break;
                    }
                    case PlayerCharacter.STATUS.NORMAL:
                    {
                        base.transform.position = MotherBrain.MB.VectorTo8Grid(this.Owner.transform.position);
                        if (D == Vector2.zero)
                        {
                            this.DIR = this.Owner.FACING;
                        }
                        else if (D.x == 0f)
                        {
                            if (D.y > 0f)
                            {
                                this.DIR = MotherBrain.DIRECTION.UP;
                            }
                            else
                            {
                                if (!this.Owner.Grounded)
                                {
                                    base.transform.position -= Vector3.up * 16f;
                                }
                                this.DIR = MotherBrain.DIRECTION.DOWN;
                            }
                        }
                        else if (D.y == 0f)
                        {
                            if (D.x > 0f)
                            {
                                this.DIR = MotherBrain.DIRECTION.RIGHT;
                            }
                            else
                            {
                                this.DIR = MotherBrain.DIRECTION.LEFT;
                            }
                        }
                        else if (D.x > 0f)
                        {
                            if (D.y > 0f)
                            {
                                this.DIR = MotherBrain.DIRECTION.UPRIGHT;
                            }
                            else
                            {
                                this.DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                if (!this.Owner.Grounded)
                                {
                                    base.transform.position -= Vector3.up * 16f;
                                }
                            }
                        }
                        else if (D.y > 0f)
                        {
                            this.DIR = MotherBrain.DIRECTION.UPLEFT;
                        }
                        else
                        {
                            if (!this.Owner.Grounded)
                            {
                                base.transform.position -= Vector3.up * 16f;
                            }
                            this.DIR = MotherBrain.DIRECTION.DOWNLEFT;
                        }
                        break;
                    }
                    default:
                    {
                        if (PS == PlayerCharacter.STATUS.CROUCH_THROW)
                        {
                            base.transform.position = MotherBrain.MB.VectorTo8Grid(this.Owner.transform.position - Vector3.up * 16f);
                            this.DIR = this.Owner.FACING;
                        }
                        else
                        {
                            base.transform.position = MotherBrain.MB.VectorTo8Grid(this.Owner.transform.position - Vector3.up * 16f);
                            this.DIR = this.Owner.FACING;
                        }
                        break;
                    }
                }
                this.Coll.enabled = true;
                switch (this.DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                    {
                        this.SCYTHE_SPEED = 20f;
                        break;
                    }
                    case MotherBrain.DIRECTION.DOWN:
                    {
                        this.SCYTHE_SPEED = 20f;
                        break;
                    }
                    case MotherBrain.DIRECTION.UP:
                    {
                        this.SCYTHE_SPEED = 20f;
                        break;
                    }
                    case MotherBrain.DIRECTION.RIGHT:
                    {
                        this.SCYTHE_SPEED = 20f;
                        break;
                    }
                    default:
                    {
                        this.SCYTHE_SPEED = 15f;
                        break;
                    }
                }
                this.Bounces = 4;
                this.Anim.SetBool("THROWN", true);
                this.STATUS = JesterBall.STATE.MOVING;
                break;
            }
            // Same launch as ARMED, except that every stance other than CROUCH aims with D, as in
            // SWING1.
            case STATE.SCYTHE:
            {
                this.SFX.loop = true;
                this.SFX.clip = GameMaster.GM.PullSFX(96);
                this.SFX.Play();
                this.Anim.ResetTrigger("SINK");
                this.TRAVEL_DIST = 0;
                this.ReflectState = JesterBall.REFLECTION.READY;
                this.LastHit = null;
                base.transform.parent = null;
                if (this.Owner.WATER == PlayerCharacter.WATER_STATE.IN)
                {
                    this.WATER = PlayerCharacter.WATER_STATE.IN;
                    this.IN_WATER = true;
                }
                else
                {
                    this.WATER = PlayerCharacter.WATER_STATE.OUT;
                    this.IN_WATER = false;
                }

                if (PS == PlayerCharacter.STATUS.CROUCH)
                {
                    base.transform.position = MotherBrain.MB.VectorTo8Grid(this.Owner.transform.position - Vector3.up * 16f);
                    this.DIR = this.Owner.FACING;
                }
                else
                {
                    base.transform.position = MotherBrain.MB.VectorTo8Grid(this.Owner.transform.position);
                    if (D == Vector2.zero)
                    {
                        this.DIR = this.Owner.FACING;
                    }
                    else if (D.x == 0f)
                    {
                        if (D.y > 0f)
                        {
                            this.DIR = MotherBrain.DIRECTION.UP;
                        }
                        else
                        {
                            if (!this.Owner.Grounded)
                            {
                                base.transform.position -= Vector3.up * 16f;
                            }
                            this.DIR = MotherBrain.DIRECTION.DOWN;
                        }
                    }
                    else if (D.y == 0f)
                    {
                        if (D.x > 0f)
                        {
                            this.DIR = MotherBrain.DIRECTION.RIGHT;
                        }
                        else
                        {
                            this.DIR = MotherBrain.DIRECTION.LEFT;
                        }
                    }
                    else if (D.x > 0f)
                    {
                        if (D.y > 0f)
                        {
                            this.DIR = MotherBrain.DIRECTION.UPRIGHT;
                        }
                        else
                        {
                            this.DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            if (!this.Owner.Grounded)
                            {
                                base.transform.position -= Vector3.up * 16f;
                            }
                        }
                    }
                    else if (D.y > 0f)
                    {
                        this.DIR = MotherBrain.DIRECTION.UPLEFT;
                    }
                    else
                    {
                        if (!this.Owner.Grounded)
                        {
                            base.transform.position -= Vector3.up * 16f;
                        }
                        this.DIR = MotherBrain.DIRECTION.DOWNLEFT;
                    }
                }
                this.Coll.enabled = true;
                switch (this.DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                    {
                        this.SCYTHE_SPEED = 20f;
                        break;
                    }
                    case MotherBrain.DIRECTION.DOWN:
                    {
                        this.SCYTHE_SPEED = 20f;
                        break;
                    }
                    case MotherBrain.DIRECTION.UP:
                    {
                        this.SCYTHE_SPEED = 20f;
                        break;
                    }
                    case MotherBrain.DIRECTION.RIGHT:
                    {
                        this.SCYTHE_SPEED = 20f;
                        break;
                    }
                    default:
                    {
                        this.SCYTHE_SPEED = 15f;
                        break;
                    }
                }
                this.Bounces = 4;
                this.Anim.SetBool("THROWN", true);
                this.STATUS = JesterBall.STATE.MOVING;
                break;
            }
            // A burning object does not leave. It clones PROJECTILE at its own position and fires
            // it LEFT when Owner faces LEFT and RIGHT for any other FACING, keeping STATUS
            // BURNING. Bounces is reused as a 50-step counter: FixedUpdate's BURNING case counts
            // it down while ReflectState is COOLDOWN and then sets READY.
            case STATE.BURNING:
            {
                // PRO holds only the latest projectile; each BURNING throw replaces the reference.
                this.PRO = UnityEngine.Object.Instantiate<GameObject>(this.PROJECTILE, base.transform.position, base.transform.rotation).GetComponent<PLAYER_PROJECTILE>();
                if (this.Owner.FACING == MotherBrain.DIRECTION.LEFT)
                {
                    this.PRO.FIRE(MotherBrain.DIRECTION.LEFT);
                }
                else
                {
                    this.PRO.FIRE(MotherBrain.DIRECTION.RIGHT);
                }
                this.Anim.SetTrigger("SHOOT");
                this.Bounces = 50;
                this.ReflectState = JesterBall.REFLECTION.COOLDOWN;
                break;
            }
            // A held pot, a dead object and a scythe already in flight or on its way back all
            // ignore a throw.
            case STATE.POT_LOCK:
            case STATE.DEAD:
            case STATE.SCYTHE_THROWN:
            case STATE.SCYTHE_RETURNING:
            {
                break;
            }
            // Straight throw, used by IDLE, LOCKED, MOVING and every other unlisted state,
            // including one already in flight. Unlike the scythe branches, it leaves the sound and
            // the SINK trigger alone and sets Speed instead of SCYTHE_SPEED: 8 units per step in
            // BLAZING mode, 4 otherwise. With Bounces at 4, the fourth plain wall contact sends
            // the object home through GetBounce, except in BLAZING, where GetBounce does not
            // count.
            default:
            {
                this.TRAVEL_DIST = 0;
                this.ReflectState = JesterBall.REFLECTION.READY;
                this.LastHit = null;
                base.transform.parent = null;
                if (this.Owner.WATER == PlayerCharacter.WATER_STATE.IN)
                {
                    this.WATER = PlayerCharacter.WATER_STATE.IN;
                    this.IN_WATER = true;
                }
                else
                {
                    this.WATER = PlayerCharacter.WATER_STATE.OUT;
                    this.IN_WATER = false;
                }
                if (PS == PlayerCharacter.STATUS.CROUCH)
                {
                    base.transform.position = MotherBrain.MB.VectorTo8Grid(this.Owner.transform.position - Vector3.up * 16f);
                    this.DIR = this.Owner.FACING;
                }
                else
                {
                    base.transform.position = MotherBrain.MB.VectorTo8Grid(this.Owner.transform.position);
                    if (D == Vector2.zero)
                    {
                        this.DIR = this.Owner.FACING;
                    }
                    else if (D.x == 0f)
                    {
                        if (D.y > 0f)
                        {
                            this.DIR = MotherBrain.DIRECTION.UP;
                        }
                        else
                        {
                            if (!this.Owner.Grounded)
                            {
                                base.transform.position -= Vector3.up * 16f;
                            }
                            this.DIR = MotherBrain.DIRECTION.DOWN;
                        }
                    }
                    else if (D.y == 0f)
                    {
                        if (D.x > 0f)
                        {
                            this.DIR = MotherBrain.DIRECTION.RIGHT;
                        }
                        else
                        {
                            this.DIR = MotherBrain.DIRECTION.LEFT;
                        }
                    }
                    else if (D.x > 0f)
                    {
                        if (D.y > 0f)
                        {
                            this.DIR = MotherBrain.DIRECTION.UPRIGHT;
                        }
                        else
                        {
                            this.DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            if (!this.Owner.Grounded)
                            {
                                base.transform.position -= Vector3.up * 16f;
                            }
                        }
                    }
                    else if (D.y > 0f)
                    {
                        this.DIR = MotherBrain.DIRECTION.UPLEFT;
                    }
                    else
                    {
                        if (!this.Owner.Grounded)
                        {
                            base.transform.position -= Vector3.up * 16f;
                        }
                        this.DIR = MotherBrain.DIRECTION.DOWNLEFT;
                    }
                }
                this.Coll.enabled = true;
                if (this.CHIME_MODE == MODE.BLAZING)
                {
                    this.Speed = 8;
                }
                else
                {
                    this.Speed = 4;
                }
                this.Bounces = 4;
                this.Anim.SetBool("THROWN", true);
                this.STATUS = JesterBall.STATE.MOVING;
                break;
            }
        }
	}

	/// <summary>
	/// Shifts the object X units along the world x axis with no collision check and no change to
	/// STATUS; a negative X moves it left.
	/// </summary>
	public void FloatMovement(int X)
	{
		base.transform.position += Vector3.right * X;
	}

	/// <summary>
	/// Per-step movement. The blaze timer runs first, so when it expires the mode switch below
	/// already sees NORMAL on the same step. Straight and scythe flights move by integer amounts
	/// per step without Time.deltaTime. The follow cases close a fixed 1/8 of the gap per step, and
	/// only the returning cases use MoveTowards scaled by GameMaster.GM.TimeMulti. The SCYTHE and
	/// NORMAL-family switches have no default, so unlisted states such as LOCKED, DOG and POT_LOCK
	/// stay where they are.
	/// </summary>
	private void FixedUpdate()
	{
		if (this.CHIME_MODE == MODE.BLAZING)
		{
			// I_FRAMES counts physics steps. StartFire sets 1200, so a blaze lasts 1200 fixed
			// steps unless EnterWater, POT_SWALLOW or another mode change ends it earlier.
			this.I_FRAMES--;
			if (this.I_FRAMES <= 0)
			{
				this.Anim.SetBool("BLAZING", false);
				GameMaster.GM.BGM.PLAY_FOOD(0, false);
				// Return_Ball runs while CHIME_MODE is still BLAZING. It does not read the mode,
				// so what matters is that NORMAL is set before the switch below.
				this.Return_Ball();
				this.CHIME_MODE = JesterBall.MODE.NORMAL;
			}
		}
		switch (this.CHIME_MODE)
		{
        // BONNIE mode runs the scythe flight plus a default follow case. Every STATUS not listed,
        // ARMED included, trails GameMaster.GM.PC.
        case MODE.BONNIE:
        {
            switch (this.STATUS)
            {
                // A STOLEN object stays with its holder, and NULL is FREEZE's stop.
                case STATE.STOLEN:
                {
                    break;
                }
                case STATE.NULL:
                {
                    break;
                }
                case STATE.SCYTHE:
                {
                    // In this mode SCYTHE and IDLE ease straight onto GameMaster.GM.PC's position
                    // with no side offset. Each step closes 1/8 of the remaining gap, so a 64-unit
                    // gap becomes 56 after one step, before MotherBrain.MB.PixelLock is applied.
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                    {
                        this.SpriteRen.flipX = false;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position, 0.125f));
                    }
                    else
                    {
                        this.SpriteRen.flipX = true;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position, 0.125f));
                    }

                    break;
                }
                case STATE.IDLE:
                {
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                    {
                        this.SpriteRen.flipX = false;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position, 0.125f));
                    }
                    else
                    {
                        this.SpriteRen.flipX = true;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position, 0.125f));
                    }
                    break;
                }
                case STATE.SCYTHE_RETURNING:
                {
                    // Accelerating return. SCYTHE_SPEED grows by 0.75 per step, and the step
                    // length is that value rounded and capped at 6, times GameMaster.GM.TimeMulti.
                    // Coming off a straight throw's turn at -0.25 with TimeMulti 1, the steps are
                    // 0, 1, 2, 3, 4, 4, 5 and then 6 each.
                    this.SCYTHE_SPEED += 0.75f;
                    base.transform.position = Vector3.MoveTowards(base.transform.position, this.Owner.transform.position, (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 6f)) * GameMaster.GM.TimeMulti);
                    this.IntCheck();
                    this.SCYTHE_CHECK();
                    this.TRAVEL_DIST += Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                    // Arrival needs the positions to compare equal. MoveTowards lands on its
                    // target once the remaining distance is within one step, so this fires on that
                    // step, and Catch then leaves the object ARMED at GameMaster.GM.PC.
                    if (base.transform.position == this.Owner.transform.position)
                    {
                        this.SFX.loop = false;
                        this.SFX.Stop();
                        this.Catch();
                    }
                    break;
                }
                case STATE.MOVING:
                {
                    // Decelerating outward flight. Speed drops by 0.75 before each move, and the
                    // move is that speed rounded to the nearest integer (halves to even) and
                    // capped at 5, applied to both axes on diagonals. From 20 this gives twenty
                    // steps of 5, then 4, 4, 3, 2, 1, 0, 0, for 114 units in all.
                    this.SCYTHE_SPEED -= 0.75f;
                    switch (this.DIR)
                    {
                        case MotherBrain.DIRECTION.RIGHT:
                        {
                            base.transform.position += Vector3.right * (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                            break;
                        }
                        case MotherBrain.DIRECTION.LEFT:
                        {
                            base.transform.position += Vector3.right * (float)(-(float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f)));
                            break;
                        }
                        case MotherBrain.DIRECTION.UP:
                        {
                            base.transform.position += Vector3.up * (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                            break;
                        }
                        case MotherBrain.DIRECTION.DOWN:
                        {
                            base.transform.position += Vector3.up * (float)(-(float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f)));
                            break;
                        }
                        case MotherBrain.DIRECTION.DOWNLEFT:
                        {
                            base.transform.position += new Vector3(-1f, -1f, 0f) * (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                            break;
                        }
                        case MotherBrain.DIRECTION.DOWNRIGHT:
                        {
                            base.transform.position += new Vector3(1f, -1f, 0f) * (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                            break;
                        }
                        case MotherBrain.DIRECTION.UPLEFT:
                        {
                            base.transform.position += new Vector3(-1f, 1f, 0f) * (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                            break;
                        }
                        case MotherBrain.DIRECTION.UPRIGHT:
                        {
                            base.transform.position += new Vector3(1f, 1f, 0f) * (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                            break;
                        }
                    }
                    this.TRAVEL_DIST += Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                    // Walls do not stop this flight. Only IntCheck and SCYTHE_CHECK run, and
                    // SCYTHE_CHECK only notifies Floor objects; there is no DIRCHECK bounce.
                    this.IntCheck();
                    this.SCYTHE_CHECK();
                    // The step that finds SCYTHE_SPEED at or below zero turns the object around.
                    // It also mirrors the sprite, as Return_Ball does for a manual recall.
                    if (this.SCYTHE_SPEED <= 0f)
                    {
                        this.STATUS = JesterBall.STATE.SCYTHE_RETURNING;
                        this.SpriteRen.flipX = !this.SpriteRen.flipX;
                    }
                    break;
                }
                // SWING1 counts FRAMES down once per step while easing toward a point 16 units
                // from GameMaster.GM.PC, and becomes ARMED when FRAMES reaches zero. FRAMES is
                // public and this class only decrements it, so a value already at or below zero
                // arms the object on the next step.
                case STATE.SWING1:
                {
                    this.FRAMES--;
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                    {
                        this.SpriteRen.flipX = false;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position - Vector3.right * 16f, 0.125f));
                    }
                    else
                    {
                        this.SpriteRen.flipX = true;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position + Vector3.right * 16f, 0.125f));
                    }
                    if (this.FRAMES <= 0)
                    {
                        this.STATUS = JesterBall.STATE.ARMED;
                    }
                    break;
                }
                // Resting follow for every other state in BONNIE mode, ARMED included. The object
                // moves 1/8 of the way per step toward a point 8 units from GameMaster.GM.PC,
                // closer than the 16-unit offset the other modes use.
                default:
                {
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                    {
                        this.SpriteRen.flipX = false;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position - Vector3.right * 8f, 0.125f));
                    }
                    else
                    {
                        this.SpriteRen.flipX = true;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position + Vector3.right * 8f, 0.125f));
                    }
                    break;
                }
            }
            break;
        }
        // SCYTHE mode runs the same decelerating flight as BONNIE mode, with a 16-unit follow
        // offset and no TRAVEL_DIST on the way back. It has no default case, so LOCKED, ARMED and
        // other unlisted states stand still.
        case MODE.SCYTHE:
        {
            // If GameMaster.GM.PC's active character is BONNIE, the mode switches to BONNIE with
            // STATUS ARMED. The rest of this step still runs the SCYTHE switch below, where ARMED
            // has no case, so the BONNIE rules take effect from the next step.
            if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
            {
                this.CHIME_MODE = JesterBall.MODE.BONNIE;
                this.STATUS = JesterBall.STATE.ARMED;
            }
            switch (this.STATUS)
            {
                case STATE.SCYTHE:
                {
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                    {
                        this.SpriteRen.flipX = false;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position - Vector3.right * 16f, 0.125f));
                    }
                    else
                    {
                        this.SpriteRen.flipX = true;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position + Vector3.right * 16f, 0.125f));
                    }
                    break;
                }
                case STATE.IDLE:
                {
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                    {
                        this.SpriteRen.flipX = false;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position - Vector3.right * 16f, 0.125f));
                    }
                    else
                    {
                        this.SpriteRen.flipX = true;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position + Vector3.right * 16f, 0.125f));
                    }
                    break;
                }
                case STATE.SCYTHE_RETURNING:
                {
                    this.SCYTHE_SPEED += 0.75f;
                    base.transform.position = Vector3.MoveTowards(base.transform.position, this.Owner.transform.position, (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 6f)) * GameMaster.GM.TimeMulti);
                    this.IntCheck();
                    this.SCYTHE_CHECK();
                    if (base.transform.position == this.Owner.transform.position)
                    {
                        this.SFX.loop = false;
                        this.SFX.Stop();
                        // In this mode Catch turns SCYTHE_RETURNING into SCYTHE at
                        // GameMaster.GM.PC's position.
                        this.Catch();
                    }
                    break;
                }
                case STATE.MOVING:
                {
                    this.SCYTHE_SPEED -= 0.75f;
                    switch (this.DIR)
                    {
                        case MotherBrain.DIRECTION.RIGHT:
                        {
                            base.transform.position += Vector3.right * (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                            break;
                        }
                        case MotherBrain.DIRECTION.LEFT:
                        {
                            base.transform.position += Vector3.right * (float)(-(float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f)));
                            break;
                        }
                        case MotherBrain.DIRECTION.UP:
                        {
                            base.transform.position += Vector3.up * (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                            break;
                        }
                        case MotherBrain.DIRECTION.DOWN:
                        {
                            base.transform.position += Vector3.up * (float)(-(float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f)));
                            break;
                        }
                        case MotherBrain.DIRECTION.DOWNLEFT:
                        {
                            base.transform.position += new Vector3(-1f, -1f, 0f) * (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                            break;
                        }
                        case MotherBrain.DIRECTION.DOWNRIGHT:
                        {
                            base.transform.position += new Vector3(1f, -1f, 0f) * (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                            break;
                        }
                        case MotherBrain.DIRECTION.UPLEFT:
                        {
                            base.transform.position += new Vector3(-1f, 1f, 0f) * (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                            break;
                        }
                        case MotherBrain.DIRECTION.UPRIGHT:
                        {
                            base.transform.position += new Vector3(1f, 1f, 0f) * (float)Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                            break;
                        }
                    }
                    this.TRAVEL_DIST += Mathf.RoundToInt(Mathf.Clamp(this.SCYTHE_SPEED, 0f, 5f));
                    this.IntCheck();
                    this.SCYTHE_CHECK();
                    if (this.SCYTHE_SPEED <= 0f)
                    {
                        this.STATUS = JesterBall.STATE.SCYTHE_RETURNING;
                        this.SpriteRen.flipX = !this.SpriteRen.flipX;
                    }
                    break;
                }
            }
            break;
        }
        // NORMAL, DEAD, BLAZING and BOOMERANG share one rule set. It has straight flight at Speed,
        // wall bounces through DIRCHECK, a pause after each bounce, and a 16-unit follow for the
        // resting states.
        case MODE.NORMAL:
        case MODE.DEAD:
        case MODE.BLAZING:
        case MODE.BOOMERANG:
        {
            switch (this.STATUS)
            {
                case STATE.SCYTHE:
                {
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                    {
                        this.SpriteRen.flipX = false;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position - Vector3.right * 16f, 0.125f));
                    }
                    else
                    {
                        this.SpriteRen.flipX = true;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position + Vector3.right * 16f, 0.125f));
                    }
                    break;
                }
                case STATE.IDLE:
                {
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                    {
                        this.SpriteRen.flipX = false;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position - Vector3.right * 16f, 0.125f));
                    }
                    else
                    {
                        this.SpriteRen.flipX = true;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position + Vector3.right * 16f, 0.125f));
                    }
                    break;
                }
                // Float_Over sets Bounces to 36, so the object sits still for 36 steps, then
                // becomes IDLE and starts following again.
                case STATE.DEFLATING:
                {
                    this.Bounces--;
                    if (this.Bounces <= 0)
                    {
                        this.STATUS = JesterBall.STATE.IDLE;
                    }
                    break;
                }
                case STATE.BURNING:
                {
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                    {
                        this.SpriteRen.flipX = false;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position - Vector3.right * 16f, 0.125f));
                    }
                    else
                    {
                        this.SpriteRen.flipX = true;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position + Vector3.right * 16f, 0.125f));
                    }
                    // While BURNING, Bounces is the 50-step counter from Throw. It only counts
                    // while ReflectState is COOLDOWN and ends by setting READY.
                    if (this.ReflectState == JesterBall.REFLECTION.COOLDOWN)
                    {
                        this.Bounces--;
                        if (this.Bounces <= 0)
                        {
                            this.ReflectState = JesterBall.REFLECTION.READY;
                        }
                    }
                    break;
                }
                case STATE.SWALLOWED:
                {
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                    {
                        this.SpriteRen.flipX = false;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position - Vector3.right * 16f, 0.125f));
                    }
                    else
                    {
                        this.SpriteRen.flipX = true;
                        base.transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(base.transform.position, GameMaster.GM.PC.transform.position + Vector3.right * 16f, 0.125f));
                    }
                    break;
                }
                // Bounce pause. GetBounce, Reflect and FLARE_REFLECT set BounceHold to 5, so the
                // object stays still for five steps and resumes MOVING on the sixth, taking DIR
                // back from HELD. Any DIR change made during the pause, for example by Hit or
                // ForceBounce, is discarded by that restore.
                case STATE.BOUNCE:
                {
                    if (this.BounceHold <= 0)
                    {
                        this.Anim.SetTrigger("Recover");
                        this.DIR = this.HELD;
                        this.STATUS = JesterBall.STATE.MOVING;
                    }
                    else
                    {
                        this.BounceHold--;
                    }
                    break;
                }
                case STATE.MOVING:
                {
                    // The reflection cooldown ticks only in MOVING and SCYTHE_THROWN, so steps
                    // spent in the BOUNCE pause do not count. Example: after Reflect sets 16,
                    // ReflectState returns to READY after 16 moving steps.
                    if (this.ReflectState == JesterBall.REFLECTION.COOLDOWN)
                    {
                        this.ReflectCooldown--;
                        if (this.ReflectCooldown <= 0)
                        {
                            this.ReflectState = JesterBall.REFLECTION.READY;
                        }
                    }
                    switch (this.DIR)
                    {
                        case MotherBrain.DIRECTION.RIGHT:
                        {
                            base.transform.position += Vector3.right * (float)this.Speed;
                            break;
                        }
                        case MotherBrain.DIRECTION.LEFT:
                        {
                            base.transform.position += Vector3.right * (float)(-(float)this.Speed);
                            break;
                        }
                        case MotherBrain.DIRECTION.UP:
                        {
                            base.transform.position += Vector3.up * (float)this.Speed;
                            break;
                        }
                        case MotherBrain.DIRECTION.DOWN:
                        {
                            base.transform.position += Vector3.up * (float)(-(float)this.Speed);
                            break;
                        }
                        case MotherBrain.DIRECTION.DOWNLEFT:
                        {
                            base.transform.position += new Vector3(-1f, -1f, 0f) * (float)this.Speed;
                            break;
                        }
                        case MotherBrain.DIRECTION.DOWNRIGHT:
                        {
                            base.transform.position += new Vector3(1f, -1f, 0f) * (float)this.Speed;
                            break;
                        }
                        case MotherBrain.DIRECTION.UPLEFT:
                        {
                            base.transform.position += new Vector3(-1f, 1f, 0f) * (float)this.Speed;
                            break;
                        }
                        case MotherBrain.DIRECTION.UPRIGHT:
                        {
                            base.transform.position += new Vector3(1f, 1f, 0f) * (float)this.Speed;
                            break;
                        }
                    }
                    // In BLAZING, Bounces is a trail timer, not a bounce budget. It counts down
                    // each step and, on reaching zero, is reset to 2 and a FLARE_TRAIL is spawned.
                    // Starting from Throw's 4, a flare appears on the 4th step and then every 2nd
                    // step. Because the reset runs before DIRCHECK and GetBounce does not count in
                    // this mode, wall contact does not send a blazing object home unless IntCheck
                    // has just ended the blaze.
                    if (this.CHIME_MODE == JesterBall.MODE.BLAZING)
                    {
                        this.Bounces--;
                        if (this.Bounces <= 0)
                        {
                            this.Bounces = 2;
                            OBJ_SPAWNER.MainSpawner.SpawnFromPool("FLARE_TRAIL", base.transform.position);
                        }
                    }
                    // TRAVEL_DIST grows by Speed each step; each launching branch of Throw resets
                    // it to 0.
                    this.TRAVEL_DIST += this.Speed;
                    this.IntCheck();
                    this.DIRCHECK();
                    break;
                }
                case STATE.SCYTHE_RETURNING:
                {
                    // In these modes the return moves at a flat 4 units per step times
                    // GameMaster.GM.TimeMulti. This branch has no arrival test and no Catch. The
                    // object stays SCYTHE_RETURNING on Owner's position until another call changes
                    // STATUS.
                    base.transform.position = Vector3.MoveTowards(base.transform.position, this.Owner.transform.position, 4f * GameMaster.GM.TimeMulti);
                    this.TRAVEL_DIST += this.Speed;
                    this.IntCheck();
                    break;
                }
                // In these modes SCYTHE_THROWN flies like MOVING without the blaze trail. DIRCHECK
                // only reports terrain to Floor objects for it and never bounces it.
                case STATE.SCYTHE_THROWN:
                {
                    if (this.ReflectState == JesterBall.REFLECTION.COOLDOWN)
                    {
                        this.ReflectCooldown--;
                        if (this.ReflectCooldown <= 0)
                        {
                            this.ReflectState = JesterBall.REFLECTION.READY;
                        }
                    }
                    switch (this.DIR)
                    {
                        case MotherBrain.DIRECTION.RIGHT:
                        {
                            base.transform.position += Vector3.right * (float)this.Speed;
                            break;
                        }
                        case MotherBrain.DIRECTION.LEFT:
                        {
                            base.transform.position += Vector3.right * (float)(-(float)this.Speed);
                            break;
                        }
                        case MotherBrain.DIRECTION.UP:
                        {
                            base.transform.position += Vector3.up * (float)this.Speed;
                            break;
                        }
                        case MotherBrain.DIRECTION.DOWN:
                        {
                            base.transform.position += Vector3.up * (float)(-(float)this.Speed);
                            break;
                        }
                        case MotherBrain.DIRECTION.DOWNLEFT:
                        {
                            base.transform.position += new Vector3(-1f, -1f, 0f) * (float)this.Speed;
                            break;
                        }
                        case MotherBrain.DIRECTION.DOWNRIGHT:
                        {
                            base.transform.position += new Vector3(1f, -1f, 0f) * (float)this.Speed;
                            break;
                        }
                        case MotherBrain.DIRECTION.UPLEFT:
                        {
                            base.transform.position += new Vector3(-1f, 1f, 0f) * (float)this.Speed;
                            break;
                        }
                        case MotherBrain.DIRECTION.UPRIGHT:
                        {
                            base.transform.position += new Vector3(1f, 1f, 0f) * (float)this.Speed;
                            break;
                        }
                    }
                    this.TRAVEL_DIST += this.Speed;
                    this.IntCheck();
                    this.DIRCHECK();
                    break;
                }
            }
            break;
        }
        }
	}

	/// <summary>
	/// Spits out the lift object taken by SWALLOW_LIFT: it fires SPIT, calls L.THROW(), forgets L
	/// and returns to IDLE. L is used without a check, so this must only follow a SWALLOW_LIFT that
	/// has not already been shot.
	/// </summary>
	public void SWALLOW_SHOOT()
	{
		this.Anim.SetTrigger("SPIT");
		this.L.THROW();
		this.L = null;
		this.STATUS = JesterBall.STATE.IDLE;
	}

	/// <summary>
	/// Called from DIRCHECK when a probe hits a LIFT-tagged collider, which must carry a
	/// LIFT_OBJECT component. The object stops colliding and becomes SWALLOWED, which FixedUpdate
	/// treats as a 16-unit follow and Catch leaves alone. LIGHT fires SWALLOW, HEAVY fires
	/// BIG_SWALLOW, and any other weight class fires neither. L is stored before LO.SWALLOW(this)
	/// runs.
	/// </summary>
	private void SWALLOW_LIFT(LIFT_OBJECT LO)
	{
		this.Coll.enabled = false;
		this.STATUS = JesterBall.STATE.SWALLOWED;
        switch (LO.WEIGHT)
        {
            case LIFT_OBJECT.WEIGHT_CLASS.LIGHT:
            {
                this.Anim.SetTrigger("SWALLOW");
                break;
            }
            case LIFT_OBJECT.WEIGHT_CLASS.HEAVY:
            {
                this.Anim.SetTrigger("BIG_SWALLOW");
                break;
            }
        }
		this.L = LO;
		LO.SWALLOW(this);
	}

	/// <summary>
	/// Writes DIR into the XDIR and YDIR animator integers as unit steps, then fires SINK; for
	/// example DOWNLEFT becomes (-1, -1) and UP becomes (0, 1). flipX is cleared first. A DIR
	/// outside the eight listed leaves both integers unchanged. Throw clears any SINK trigger still
	/// pending before the next flight.
	/// </summary>
	private void SCYTHE_SINK(MotherBrain.DIRECTION WALL_DIR)
	{
		this.SpriteRen.flipX = false;
		switch (this.DIR)
		{
		case MotherBrain.DIRECTION.RIGHT:
			this.Anim.SetInteger("XDIR", 1);
			this.Anim.SetInteger("YDIR", 0);
			break;
		case MotherBrain.DIRECTION.LEFT:
			this.Anim.SetInteger("XDIR", -1);
			this.Anim.SetInteger("YDIR", 0);
			break;
		case MotherBrain.DIRECTION.UP:
			this.Anim.SetInteger("XDIR", 0);
			this.Anim.SetInteger("YDIR", 1);
			break;
		case MotherBrain.DIRECTION.DOWN:
			this.Anim.SetInteger("XDIR", 0);
			this.Anim.SetInteger("YDIR", -1);
			break;
		case MotherBrain.DIRECTION.UPLEFT:
			this.Anim.SetInteger("XDIR", -1);
			this.Anim.SetInteger("YDIR", 1);
			break;
		case MotherBrain.DIRECTION.UPRIGHT:
			this.Anim.SetInteger("XDIR", 1);
			this.Anim.SetInteger("YDIR", 1);
			break;
		case MotherBrain.DIRECTION.DOWNLEFT:
			this.Anim.SetInteger("XDIR", -1);
			this.Anim.SetInteger("YDIR", -1);
			break;
		case MotherBrain.DIRECTION.DOWNRIGHT:
			this.Anim.SetInteger("XDIR", 1);
			this.Anim.SetInteger("YDIR", -1);
			break;
		}
		this.Anim.SetTrigger("SINK");
	}

	/// <summary>
	/// Casts a 28 by 28 box over zero distance at the object's position, which works as an overlap
	/// test against the MotherBrain.MB.WALL layers. Colliders tagged SPECIALFLOOR or PUSH must have
	/// a Floor component and receive SCYTHE_HIT; all other hits are ignored. Unlike IntCheck, it
	/// keeps no LastHit, so a Floor that stays inside the box is notified on every step.
	/// </summary>
	private void SCYTHE_CHECK()
	{
		this.Struck = Physics2D.BoxCastAll(new Vector2(base.transform.position.x, base.transform.position.y), new Vector2(28f, 28f), 0f, Vector2.zero, 0f, MotherBrain.MB.WALL);
		if (this.Struck.Length != 0)
		{
			foreach (RaycastHit2D raycastHit2D in this.Struck)
			{
				if (raycastHit2D.collider.tag == "SPECIALFLOOR")
				{
					raycastHit2D.collider.GetComponent<Floor>().SCYTHE_HIT(this);
				}
				else if (raycastHit2D.collider.tag == "PUSH")
				{
					raycastHit2D.collider.GetComponent<Floor>().SCYTHE_HIT(this);
				}
			}
		}
	}

	/// <summary>
	/// Probes 8 units from the object's centre along its travel axes and reacts to what the probes
	/// touch. SCYTHE and SCYTHE_RETURNING skip this entirely, and SCYTHE_THROWN only forwards
	/// special floors to Floor.BALLHIT. Every other state also swallows LIFT objects and bounces
	/// off plain surfaces. Downward probes use GroundMask, which switches to the ceiling layers
	/// while GameMaster.GM.PC's SPECIALSTATE is GHOSTING. Upward probes use MotherBrain.MB.CIELING
	/// and sideways probes MotherBrain.MB.WALL.
	/// </summary>
	private void DIRCHECK()
	{
        switch (this.STATUS)
        {
            case STATE.SCYTHE_THROWN:
            {
                this.GroundMask = ((GameMaster.GM.PC.SPECIALSTATE != PlayerCharacter.SPECIAL.GHOSTING) ? MotherBrain.MB.GROUND : MotherBrain.MB.CIELING);
                switch (this.DIR)
                {
                    case MotherBrain.DIRECTION.RIGHT:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, Vector2.right, 8f, MotherBrain.MB.WALL);
                        if (!(this.RayA.collider != null))
                        {
                            break;
                        }
                        if (this.RayA.collider.tag == "SPECIALFLOOR")
                        {
                            this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                            break;
                        }
                        if (this.RayA.collider.tag == "PUSH")
                        {
                            this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                            break;
                        }
                        break;
                    }
                    case MotherBrain.DIRECTION.LEFT:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, -Vector2.right, 8f, MotherBrain.MB.WALL);
                        if (!(this.RayA.collider != null))
                        {
                            break;
                        }
                        if (this.RayA.collider.tag == "SPECIALFLOOR")
                        {
                            this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                            break;
                        }
                        if (this.RayA.collider.tag == "PUSH")
                        {
                            this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                            break;
                        }
                        break;
                    }
                    // The straight up and down probes forward only SPECIALFLOOR here; PUSH is only
                    // checked on the sideways and diagonal probes.
                    case MotherBrain.DIRECTION.UP:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, Vector2.up, 8f, MotherBrain.MB.CIELING);
                        if (this.RayA.collider != null && this.RayA.collider.tag == "SPECIALFLOOR")
                        {
                            this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                        }
                        break;
                    }
                    case MotherBrain.DIRECTION.DOWN:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, -Vector2.up, 8f, this.GroundMask);
                        if (this.RayA.collider != null && this.RayA.collider.tag == "SPECIALFLOOR")
                        {
                            this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                        }
                        break;
                    }
                    // Diagonals cast two rays: RayA vertical and RayB horizontal. When both hit,
                    // the order is RayA special floor, RayB special floor, RayA push, then RayB
                    // push, and only the first match is reported.
                    case MotherBrain.DIRECTION.DOWNLEFT:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, -Vector2.up, 8f, this.GroundMask);
                        this.RayB = Physics2D.Raycast(base.transform.position, -Vector2.right, 8f, MotherBrain.MB.WALL);
                        if (this.RayA.collider != null && this.RayB.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            break;
                        }
                        else if (this.RayA.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            break;
                        }
                        else if (this.RayB.collider != null)
                        {
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            break;
                        }
                        break;
                    }
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, -Vector2.up, 8f, this.GroundMask);
                        this.RayB = Physics2D.Raycast(base.transform.position, Vector2.right, 8f, MotherBrain.MB.WALL);
                        if (this.RayA.collider != null && this.RayB.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            break;
                        }
                        else if (this.RayA.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            break;
                        }
                        else if (this.RayB.collider != null)
                        {
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            break;
                        }
                        break;
                    }
                    case MotherBrain.DIRECTION.UPLEFT:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, Vector2.up, 8f, MotherBrain.MB.CIELING);
                        this.RayB = Physics2D.Raycast(base.transform.position, -Vector2.right, 8f, MotherBrain.MB.WALL);
                        if (this.RayA.collider != null && this.RayB.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            break;
                        }
                        else if (this.RayA.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            break;
                        }
                        else if (this.RayB.collider != null)
                        {
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            break;
                        }
                        break;
                    }
                    case MotherBrain.DIRECTION.UPRIGHT:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, Vector2.up, 8f, MotherBrain.MB.CIELING);
                        this.RayB = Physics2D.Raycast(base.transform.position, Vector2.right, 8f, MotherBrain.MB.WALL);
                        if (this.RayA.collider != null && this.RayB.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            break;
                        }
                        else if (this.RayA.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            break;
                        }
                        else if (this.RayB.collider != null)
                        {
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            break;
                        }
                        break;
                    }
                }
                break;
            }
            case STATE.SCYTHE:
            case STATE.SCYTHE_RETURNING:
            {
                break;
            }
            // Straight flight and the remaining states. On each ray the order is SPECIALFLOOR,
            // then PUSH (not on the straight vertical probes), then LIFT, and only a plain surface
            // causes a bounce. A bounce fires XBounce, YBounce or AllBounce and passes the side
            // that was hit to GetBounce.
            default:
            {
                this.GroundMask = ((GameMaster.GM.PC.SPECIALSTATE != PlayerCharacter.SPECIAL.GHOSTING) ? MotherBrain.MB.GROUND : MotherBrain.MB.CIELING);
                switch (this.DIR)
                {
                    case MotherBrain.DIRECTION.RIGHT:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, Vector2.right, 8f, MotherBrain.MB.WALL);
                        if (!(this.RayA.collider != null))
                        {
                            break;
                        }
                        if (this.RayA.collider.tag == "SPECIALFLOOR")
                        {
                            this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                            break;
                        }
                        if (this.RayA.collider.tag == "PUSH")
                        {
                            this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                            break;
                        }
                        if (this.RayA.collider.tag == "LIFT")
                        {
                            this.SWALLOW_LIFT(this.RayA.collider.GetComponent<LIFT_OBJECT>());
                            break;
                        }
                        // Example: flying RIGHT into a plain wall fires XBounce and
                        // GetBounce(RIGHT), which turns DIR to LEFT and spends one of Bounces.
                        this.Anim.SetTrigger("XBounce");
                        this.GetBounce(MotherBrain.DIRECTION.RIGHT);
                        break;
                    }
                    case MotherBrain.DIRECTION.LEFT:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, -Vector2.right, 8f, MotherBrain.MB.WALL);
                        if (!(this.RayA.collider != null))
                        {
                            break;
                        }
                        if (this.RayA.collider.tag == "SPECIALFLOOR")
                        {
                            this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                            break;
                        }
                        if (this.RayA.collider.tag == "PUSH")
                        {
                            this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                            break;
                        }
                        if (this.RayA.collider.tag == "LIFT")
                        {
                            this.SWALLOW_LIFT(this.RayA.collider.GetComponent<LIFT_OBJECT>());
                            break;
                        }
                        this.Anim.SetTrigger("XBounce");
                        this.GetBounce(MotherBrain.DIRECTION.LEFT);
                        break;
                    }
                    case MotherBrain.DIRECTION.UP:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, Vector2.up, 8f, MotherBrain.MB.CIELING);
                        if (!(this.RayA.collider != null))
                        {
                            break;
                        }
                        if (this.RayA.collider.tag == "SPECIALFLOOR")
                        {
                            this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                            break;
                        }
                        if (this.RayA.collider.tag == "LIFT")
                        {
                            this.SWALLOW_LIFT(this.RayA.collider.GetComponent<LIFT_OBJECT>());
                            break;
                        }
                        this.Anim.SetTrigger("YBounce");
                        this.GetBounce(MotherBrain.DIRECTION.UP);
                        break;
                    }
                    case MotherBrain.DIRECTION.DOWN:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, -Vector2.up, 8f, this.GroundMask);
                        if (!(this.RayA.collider != null))
                        {
                            break;
                        }
                        if (this.RayA.collider.tag == "SPECIALFLOOR")
                        {
                            this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                            break;
                        }
                        if (this.RayA.collider.tag == "LIFT")
                        {
                            this.SWALLOW_LIFT(this.RayA.collider.GetComponent<LIFT_OBJECT>());
                            break;
                        }
                        this.Anim.SetTrigger("YBounce");
                        this.GetBounce(MotherBrain.DIRECTION.DOWN);
                        break;
                    }
                    case MotherBrain.DIRECTION.DOWNLEFT:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, -Vector2.up, 8f, this.GroundMask);
                        this.RayB = Physics2D.Raycast(base.transform.position, -Vector2.right, 8f, MotherBrain.MB.WALL);
                        // Corner: both rays hit. The six special checks run in order, and only a
                        // plain corner reflects both axes through GetBounce(DOWNLEFT), turning DIR
                        // into UPRIGHT.
                        if (this.RayA.collider != null && this.RayB.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayA.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            if (this.RayB.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayB.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            this.Anim.SetTrigger("AllBounce");
                            this.GetBounce(MotherBrain.DIRECTION.DOWNLEFT);
                            break;
                        }
                        else if (this.RayA.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayA.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            this.Anim.SetTrigger("YBounce");
                            this.GetBounce(MotherBrain.DIRECTION.DOWN);
                            break;
                        }
                        else if (this.RayB.collider != null)
                        {
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayB.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            this.Anim.SetTrigger("XBounce");
                            this.GetBounce(MotherBrain.DIRECTION.LEFT);
                            break;
                        }
                        break;
                    }
                    // Mirror of DOWNLEFT: a lone floor hit gives UPRIGHT, a lone wall hit
                    // DOWNLEFT, and a plain corner UPLEFT.
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, -Vector2.up, 8f, this.GroundMask);
                        this.RayB = Physics2D.Raycast(base.transform.position, Vector2.right, 8f, MotherBrain.MB.WALL);
                        if (this.RayA.collider != null && this.RayB.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayA.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            if (this.RayB.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayB.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            this.Anim.SetTrigger("AllBounce");
                            this.GetBounce(MotherBrain.DIRECTION.DOWNRIGHT);
                            break;
                        }
                        else if (this.RayA.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayA.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            this.Anim.SetTrigger("YBounce");
                            this.GetBounce(MotherBrain.DIRECTION.DOWN);
                            break;
                        }
                        else if (this.RayB.collider != null)
                        {
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayB.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            this.Anim.SetTrigger("XBounce");
                            this.GetBounce(MotherBrain.DIRECTION.RIGHT);
                            break;
                        }
                        break;
                    }
                    // A lone ceiling hit gives DOWNLEFT, a lone wall hit UPRIGHT, and a plain
                    // corner DOWNRIGHT.
                    case MotherBrain.DIRECTION.UPLEFT:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, Vector2.up, 8f, MotherBrain.MB.CIELING);
                        this.RayB = Physics2D.Raycast(base.transform.position, -Vector2.right, 8f, MotherBrain.MB.WALL);
                        if (this.RayA.collider != null && this.RayB.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayA.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            if (this.RayB.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayB.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            this.Anim.SetTrigger("AllBounce");
                            this.GetBounce(MotherBrain.DIRECTION.UPLEFT);
                            break;
                        }
                        else if (this.RayA.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayA.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            this.Anim.SetTrigger("YBounce");
                            this.GetBounce(MotherBrain.DIRECTION.UP);
                            break;
                        }
                        else if (this.RayB.collider != null)
                        {
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayB.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            this.Anim.SetTrigger("XBounce");
                            this.GetBounce(MotherBrain.DIRECTION.LEFT);
                            break;
                        }
                        break;
                    }
                    // A lone ceiling hit gives DOWNRIGHT, a lone wall hit UPLEFT, and a plain
                    // corner DOWNLEFT.
                    case MotherBrain.DIRECTION.UPRIGHT:
                    {
                        this.RayA = Physics2D.Raycast(base.transform.position, Vector2.up, 8f, MotherBrain.MB.CIELING);
                        this.RayB = Physics2D.Raycast(base.transform.position, Vector2.right, 8f, MotherBrain.MB.WALL);
                        if (this.RayA.collider != null && this.RayB.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayA.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            if (this.RayB.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayB.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            this.Anim.SetTrigger("AllBounce");
                            this.GetBounce(MotherBrain.DIRECTION.UPRIGHT);
                            break;
                        }
                        else if (this.RayA.collider != null)
                        {
                            if (this.RayA.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "PUSH")
                            {
                                this.RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayA.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayA.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            this.Anim.SetTrigger("YBounce");
                            this.GetBounce(MotherBrain.DIRECTION.UP);
                            break;
                        }
                        else if (this.RayB.collider != null)
                        {
                            if (this.RayB.collider.tag == "SPECIALFLOOR")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "PUSH")
                            {
                                this.RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                break;
                            }
                            if (this.RayB.collider.tag == "LIFT")
                            {
                                this.SWALLOW_LIFT(this.RayB.collider.GetComponent<LIFT_OBJECT>());
                                break;
                            }
                            this.Anim.SetTrigger("XBounce");
                            this.GetBounce(MotherBrain.DIRECTION.RIGHT);
                        }

                        break;
                    }
                }
                break;
            }
        }
	}

	/// <summary>
	/// Finds everything the object overlaps on the PLAYERTRIGGERS layers with a 24 by 24 box cast
	/// over zero distance, then dispatches by tag. INT goes to Interactable.BallHit, ENEMY to
	/// SCYTHE_HIT or BallHit, BOSS to BOSS.BallHit, and Water to the water tracking. SCYTHE skips
	/// the check entirely. Each tagged collider must carry the matching component, because the
	/// GetComponent results are used unchecked.
	/// </summary>
	private void IntCheck()
	{
        switch (this.STATUS)
        {
            case STATE.SCYTHE_RETURNING:
            {
                // IN_WATER is a per-step flag. It is cleared here when WATER is IN and set again
                // by any Water overlap below; a step that ends with WATER IN and no overlap calls
                // EnterWater(false). Entering from outside calls EnterWater(true) at once and sets
                // WATER IN, so each crossing splashes once in each direction.
                if (this.WATER == PlayerCharacter.WATER_STATE.IN)
                {
                    this.IN_WATER = false;
                }
                this.Struck = Physics2D.BoxCastAll(new Vector2(base.transform.position.x, base.transform.position.y), new Vector2(24f, 24f), 0f, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                if (this.Struck.Length != 0)
                {
                    foreach (RaycastHit2D raycastHit2D in this.Struck)
                    {
                        // LastHit remembers only the most recent object hit, so a target is
                        // skipped only while it is the latest one. Two targets overlapped together
                        // replace each other as LastHit and are both hit again on every step.
                        // Throw and GetBounce reset LastHit to null.
                        if (raycastHit2D.collider.CompareTag("INT") && this.LastHit != raycastHit2D.collider.gameObject)
                        {
                            raycastHit2D.collider.gameObject.GetComponent<Interactable>().BallHit(this);
                            // An INT collider on this same GameObject is still hit but is never
                            // stored as LastHit.
                            if (raycastHit2D.collider.gameObject != base.gameObject)
                            {
                                this.LastHit = raycastHit2D.collider.gameObject;
                            }
                        }
                        else if (raycastHit2D.collider.CompareTag("ENEMY") && this.LastHit != raycastHit2D.collider.gameObject)
                        {
                            raycastHit2D.collider.gameObject.GetComponent<Enemy>().SCYTHE_HIT(this);
                            this.LastHit = raycastHit2D.collider.gameObject;
                        }
                        else if (raycastHit2D.collider.CompareTag("BOSS") && this.LastHit != raycastHit2D.collider.gameObject)
                        {
                            raycastHit2D.collider.gameObject.GetComponent<BOSS>().BallHit(this);
                            this.LastHit = raycastHit2D.collider.gameObject;
                        }
                        else if (raycastHit2D.collider.CompareTag("Water"))
                        {
                            if (this.WATER == PlayerCharacter.WATER_STATE.IN)
                            {
                                this.IN_WATER = true;
                            }
                            else
                            {
                                this.IN_WATER = true;
                                this.EnterWater(true);
                            }
                        }
                    }
                }
                if (this.WATER == PlayerCharacter.WATER_STATE.IN && !this.IN_WATER)
                {
                    this.EnterWater(false);
                }
                break;
            }
            case STATE.SCYTHE_THROWN:
            {
                if (this.WATER == PlayerCharacter.WATER_STATE.IN)
                {
                    this.IN_WATER = false;
                }
                this.Struck = Physics2D.BoxCastAll(new Vector2(base.transform.position.x, base.transform.position.y), new Vector2(24f, 24f), 0f, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                if (this.Struck.Length != 0)
                {
                    foreach (RaycastHit2D raycastHit2D2 in this.Struck)
                    {
                        if (raycastHit2D2.collider.CompareTag("INT") && this.LastHit != raycastHit2D2.collider.gameObject)
                        {
                            raycastHit2D2.collider.gameObject.GetComponent<Interactable>().BallHit(this);
                            if (raycastHit2D2.collider.gameObject != base.gameObject)
                            {
                                this.LastHit = raycastHit2D2.collider.gameObject;
                            }
                        }
                        else if (raycastHit2D2.collider.CompareTag("ENEMY") && this.LastHit != raycastHit2D2.collider.gameObject)
                        {
                            raycastHit2D2.collider.gameObject.GetComponent<Enemy>().SCYTHE_HIT(this);
                            this.LastHit = raycastHit2D2.collider.gameObject;
                        }
                        else if (raycastHit2D2.collider.CompareTag("BOSS") && this.LastHit != raycastHit2D2.collider.gameObject)
                        {
                            raycastHit2D2.collider.gameObject.GetComponent<BOSS>().BallHit(this);
                            this.LastHit = raycastHit2D2.collider.gameObject;
                        }
                        else if (raycastHit2D2.collider.CompareTag("Water"))
                        {
                            if (this.WATER == PlayerCharacter.WATER_STATE.IN)
                            {
                                this.IN_WATER = true;
                            }
                            else
                            {
                                this.IN_WATER = true;
                                this.EnterWater(true);
                            }
                        }
                    }
                }
                if (this.WATER == PlayerCharacter.WATER_STATE.IN && !this.IN_WATER)
                {
                    this.EnterWater(false);
                }
                break;
            }
            case STATE.SCYTHE:
            {
                break;
            }
            default:
            {
                if (this.WATER == PlayerCharacter.WATER_STATE.IN)
                {
                    this.IN_WATER = false;
                }
                this.Struck = Physics2D.BoxCastAll(new Vector2(base.transform.position.x, base.transform.position.y), new Vector2(24f, 24f), 0f, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                if (this.Struck.Length != 0)
                {
                    foreach (RaycastHit2D raycastHit2D3 in this.Struck)
                    {
                        if (raycastHit2D3.collider.CompareTag("INT") && this.LastHit != raycastHit2D3.collider.gameObject)
                        {
                            raycastHit2D3.collider.gameObject.GetComponent<Interactable>().BallHit(this);
                            if (raycastHit2D3.collider.gameObject != base.gameObject)
                            {
                                this.LastHit = raycastHit2D3.collider.gameObject;
                            }
                        }
                        else if (raycastHit2D3.collider.CompareTag("ENEMY") && this.LastHit != raycastHit2D3.collider.gameObject)
                        {
                            // In this default branch, enemies take SCYTHE_HIT in BONNIE mode and
                            // BallHit otherwise. The two scythe flight branches above always use
                            // SCYTHE_HIT.
                            if (this.CHIME_MODE == MODE.BONNIE)
                            {
                                raycastHit2D3.collider.gameObject.GetComponent<Enemy>().SCYTHE_HIT(this);
                            }
                            else
                            {
                                raycastHit2D3.collider.gameObject.GetComponent<Enemy>().BallHit(this);
                            }
                            this.LastHit = raycastHit2D3.collider.gameObject;
                        }
                        else if (raycastHit2D3.collider.CompareTag("BOSS") && this.LastHit != raycastHit2D3.collider.gameObject)
                        {
                            raycastHit2D3.collider.gameObject.GetComponent<BOSS>().BallHit(this);
                            this.LastHit = raycastHit2D3.collider.gameObject;
                        }
                        else if (raycastHit2D3.collider.CompareTag("Water"))
                        {
                            if (this.WATER == PlayerCharacter.WATER_STATE.IN)
                            {
                                this.IN_WATER = true;
                            }
                            else
                            {
                                this.IN_WATER = true;
                                this.EnterWater(true);
                            }
                        }
                    }
                }
                if (this.WATER == PlayerCharacter.WATER_STATE.IN && !this.IN_WATER)
                {
                    this.EnterWater(false);
                }
                break;
            }
        }
	}

	/// <summary>
	/// Plays clip 14 and points DIR at D without touching STATUS, Bounces or the animation. A D
	/// outside the eight listed directions leaves DIR unchanged. During a BOUNCE pause, the new DIR
	/// is replaced by HELD when the pause ends.
	/// </summary>
	public void ForceBounce(MotherBrain.DIRECTION D)
	{
		this.SFX.clip = GameMaster.GM.PullSFX(14);
		this.SFX.Play();
		switch (D)
		{
        case MotherBrain.DIRECTION.RIGHT:
        {
            this.DIR = MotherBrain.DIRECTION.RIGHT;
            break;
        }
        case MotherBrain.DIRECTION.LEFT:
        {
            this.DIR = MotherBrain.DIRECTION.LEFT;
            break;
        }
        case MotherBrain.DIRECTION.UP:
        {
            this.DIR = MotherBrain.DIRECTION.UP;
            break;
        }
        case MotherBrain.DIRECTION.DOWN:
        {
            this.DIR = MotherBrain.DIRECTION.DOWN;
            break;
        }
        case MotherBrain.DIRECTION.DOWNLEFT:
        {
            this.DIR = MotherBrain.DIRECTION.DOWNLEFT;
            break;
        }
        case MotherBrain.DIRECTION.DOWNRIGHT:
        {
            this.DIR = MotherBrain.DIRECTION.DOWNRIGHT;
            break;
        }
        case MotherBrain.DIRECTION.UPLEFT:
        {
            this.DIR = MotherBrain.DIRECTION.UPLEFT;
            break;
        }
        case MotherBrain.DIRECTION.UPRIGHT:
        {
            this.DIR = MotherBrain.DIRECTION.UPRIGHT;
            break;
        }
		}
	}

	/// <summary>
	/// Sends the object straight back along its path, for example UPLEFT to DOWNRIGHT. Only NORMAL,
	/// DEAD and BOOMERANG modes respond, and BLAZING uses FLARE_REFLECT instead. The scythe phases
	/// and ENEMY_STOLEN ignore it. Any other state, IDLE and LOCKED included, enters the BOUNCE
	/// pause and then flies off as MOVING at whatever Speed it last had.
	/// </summary>
	public void Reflect()
	{
        switch (this.CHIME_MODE)
        {
            case MODE.NORMAL:
            case MODE.DEAD:
            case MODE.BOOMERANG:
            {
                switch (this.STATUS)
                {
                    case STATE.SCYTHE:
                    case STATE.ENEMY_STOLEN:
                    case STATE.SCYTHE_THROWN:
                    case STATE.SCYTHE_RETURNING:
                    {
                        break;
                    }
                    default:
                    {
                        // ReflectState gates repeat reflections. It stays COOLDOWN for 16 moving
                        // steps, and a Reflect during that time does nothing.
                        if (this.ReflectState == JesterBall.REFLECTION.READY)
                        {
                            this.SFX.clip = GameMaster.GM.PullSFX(14);
                            this.SFX.Play();
                            this.ReflectCooldown = 16;
                            this.ReflectState = JesterBall.REFLECTION.COOLDOWN;
                            switch (this.DIR)
                            {
                                case MotherBrain.DIRECTION.UP:
                                {
                                    this.Anim.SetTrigger("YBounce");
                                    this.DIR = MotherBrain.DIRECTION.DOWN;
                                    break;
                                }
                                case MotherBrain.DIRECTION.RIGHT:
                                {
                                    this.Anim.SetTrigger("XBounce");
                                    this.DIR = MotherBrain.DIRECTION.LEFT;
                                    break;
                                }
                                case MotherBrain.DIRECTION.LEFT:
                                {
                                    this.Anim.SetTrigger("XBounce");
                                    this.DIR = MotherBrain.DIRECTION.RIGHT;
                                    break;
                                }
                                case MotherBrain.DIRECTION.DOWN:
                                {
                                    this.Anim.SetTrigger("YBounce");
                                    this.DIR = MotherBrain.DIRECTION.UP;
                                    break;
                                }
                                case MotherBrain.DIRECTION.DOWNLEFT:
                                {
                                    this.Anim.SetTrigger("AllBounce");
                                    this.DIR = MotherBrain.DIRECTION.UPRIGHT;
                                    break;
                                }
                                case MotherBrain.DIRECTION.DOWNRIGHT:
                                {
                                    this.Anim.SetTrigger("AllBounce");
                                    this.DIR = MotherBrain.DIRECTION.UPLEFT;
                                    break;
                                }
                                case MotherBrain.DIRECTION.UPLEFT:
                                {
                                    this.Anim.SetTrigger("AllBounce");
                                    this.DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                    break;
                                }
                                case MotherBrain.DIRECTION.UPRIGHT:
                                {
                                    this.Anim.SetTrigger("AllBounce");
                                    this.DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                    break;
                                }
                            }
                            // Same ending as GetBounce: HELD saves the new DIR, and after five
                            // steps FixedUpdate restores it and resumes MOVING.
                            this.HELD = this.DIR;
                            this.SFX.Play();
                            this.BounceHold = 5;
                            this.STATUS = JesterBall.STATE.BOUNCE;
                        }
                        break;
                    }
                }
                break;
            }
        }
	}

	/// <summary>
	/// BLAZING-mode counterpart of Reflect, with a 6-step cooldown instead of 16 and no STATUS
	/// filter. While the blaze lasts, it also turns a stolen or resting object into a BOUNCE.
	/// </summary>
	public void FLARE_REFLECT()
	{
		if (this.CHIME_MODE == MODE.BLAZING)
		{
            if (this.ReflectState == JesterBall.REFLECTION.READY)
            {
                this.SFX.clip = GameMaster.GM.PullSFX(14);
                this.SFX.Play();
                this.ReflectCooldown = 6;
                this.ReflectState = JesterBall.REFLECTION.COOLDOWN;
                switch (this.DIR)
                {
                    case MotherBrain.DIRECTION.UP:
                    {
                        this.Anim.SetTrigger("YBounce");
                        this.DIR = MotherBrain.DIRECTION.DOWN;
                        break;
                    }
                    case MotherBrain.DIRECTION.RIGHT:
                    {
                        this.Anim.SetTrigger("XBounce");
                        this.DIR = MotherBrain.DIRECTION.LEFT;
                        break;
                    }
                    case MotherBrain.DIRECTION.LEFT:
                    {
                        this.Anim.SetTrigger("XBounce");
                        this.DIR = MotherBrain.DIRECTION.RIGHT;
                        break;
                    }
                    case MotherBrain.DIRECTION.DOWN:
                    {
                        this.Anim.SetTrigger("YBounce");
                        this.DIR = MotherBrain.DIRECTION.UP;
                        break;
                    }
                    case MotherBrain.DIRECTION.DOWNLEFT:
                    {
                        this.Anim.SetTrigger("AllBounce");
                        this.DIR = MotherBrain.DIRECTION.UPRIGHT;
                        break;
                    }
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                    {
                        this.Anim.SetTrigger("AllBounce");
                        this.DIR = MotherBrain.DIRECTION.UPLEFT;
                        break;
                    }
                    case MotherBrain.DIRECTION.UPLEFT:
                    {
                        this.Anim.SetTrigger("AllBounce");
                        this.DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                        break;
                    }
                    case MotherBrain.DIRECTION.UPRIGHT:
                    {
                        this.Anim.SetTrigger("AllBounce");
                        this.DIR = MotherBrain.DIRECTION.DOWNLEFT;
                        break;
                    }
                }
                this.HELD = this.DIR;
                this.SFX.Play();
                this.BounceHold = 5;
                this.STATUS = JesterBall.STATE.BOUNCE;
            }
		}
	}

	/// <summary>
	/// Applies a terrain hit on side HitDIR. A SCYTHE_THROWN object sinks instead, as SCYTHE_SUNK,
	/// and SCYTHE, SCYTHE_RETURNING and SCYTHE_SUNK ignore the call. For anything else, LastHit is
	/// cleared so targets can be hit again, and one bounce is spent except in BLAZING. When no
	/// bounces remain, Return_Ball sends the object home; otherwise DIR is reflected, the bounce
	/// animation chosen and the five-step BOUNCE pause started.
	/// </summary>
	private void GetBounce(MotherBrain.DIRECTION HitDIR)
	{
        switch (this.STATUS)
        {
            case STATE.SCYTHE_THROWN:
            {
                this.STATUS = JesterBall.STATE.SCYTHE_SUNK;
                break;
            }
            default:
            {
                switch (this.STATUS)
                {
                    case STATE.SCYTHE:
                    case STATE.SCYTHE_RETURNING:
                    case STATE.SCYTHE_SUNK:
                    {
                        break;
                    }
                    default:
                    {
                        this.LastHit = null;
                        if (this.CHIME_MODE != MODE.BLAZING)
                        {
                            this.Bounces--;
                        }
                        // Example: Throw sets 4, so the first three contacts bounce with 3, 2 and
                        // 1 left, and the fourth reaches 0 and calls Return_Ball.
                        if (this.Bounces <= 0)
                        {
                            this.Return_Ball();
                        }
                        else
                        {
                            this.SFX.clip = GameMaster.GM.PullSFX(14);
                            this.SFX.Play();
                            // For a straight hit side, only the matching axis of a diagonal DIR
                            // flips: a RIGHT hit turns UPRIGHT into UPLEFT and any other DIR into
                            // LEFT. For a diagonal hit side, a straight DIR is reversed, and any
                            // diagonal DIR becomes the direction opposite HitDIR. So HitDIR UPLEFT
                            // gives DOWNRIGHT whatever diagonal DIR was.
                            switch (HitDIR)
                            {
                                case MotherBrain.DIRECTION.RIGHT:
                                {
                                    switch (this.DIR)
                                    {
                                        case MotherBrain.DIRECTION.UPRIGHT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.UPLEFT;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.DOWNRIGHT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                            break;
                                        }
                                        default:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.LEFT;
                                            break;
                                        }
                                    }
                                    break;
                                }
                                case MotherBrain.DIRECTION.LEFT:
                                {
                                    switch (this.DIR)
                                    {
                                        case MotherBrain.DIRECTION.UPLEFT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.UPRIGHT;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.DOWNLEFT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                            break;
                                        }
                                        default:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.RIGHT;
                                            break;
                                        }
                                    }

                                    break;
                                }
                                case MotherBrain.DIRECTION.UP:
                                {
                                    switch (this.DIR)
                                    {
                                        case MotherBrain.DIRECTION.UPLEFT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.UPRIGHT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                            break;
                                        }
                                        default:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.DOWN;
                                            break;
                                        }
                                    }

                                    break;
                                }
                                case MotherBrain.DIRECTION.DOWN:
                                {
                                    switch (this.DIR)
                                    {
                                        case MotherBrain.DIRECTION.DOWNLEFT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.UPLEFT;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.DOWNRIGHT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.UPRIGHT;
                                            break;
                                        }
                                        default:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.UP;
                                            break;
                                        }
                                    }

                                    break;
                                }
                                case MotherBrain.DIRECTION.UPLEFT:
                                {
                                    switch (this.DIR)
                                    {
                                        case MotherBrain.DIRECTION.UP:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.DOWN;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.RIGHT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.LEFT;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.LEFT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.RIGHT;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.DOWN:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.UP;
                                            break;
                                        }
                                        default:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                            break;
                                        }
                                    }

                                    break;
                                }
                                case MotherBrain.DIRECTION.UPRIGHT:
                                {
                                    switch (this.DIR)
                                    {
                                        case MotherBrain.DIRECTION.UP:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.DOWN;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.RIGHT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.LEFT;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.LEFT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.RIGHT;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.DOWN:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.UP;
                                            break;
                                        }
                                        default:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                            break;
                                        }
                                    }

                                    break;
                                }
                                case MotherBrain.DIRECTION.DOWNLEFT:
                                {
                                    switch (this.DIR)
                                    {
                                        case MotherBrain.DIRECTION.UP:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.DOWN;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.RIGHT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.LEFT;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.LEFT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.RIGHT;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.DOWN:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.UP;
                                            break;
                                        }
                                        default:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.UPRIGHT;
                                            break;
                                        }
                                    }

                                    break;
                                }
                                case MotherBrain.DIRECTION.DOWNRIGHT:
                                {
                                    switch (this.DIR)
                                    {
                                        case MotherBrain.DIRECTION.UP:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.DOWN;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.RIGHT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.LEFT;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.LEFT:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.RIGHT;
                                            break;
                                        }
                                        case MotherBrain.DIRECTION.DOWN:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.UP;
                                            break;
                                        }
                                        default:
                                        {
                                            this.DIR = MotherBrain.DIRECTION.UPLEFT;
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            // ANIMATE_BOUNCE receives the hit side, not the new DIR. DIRCHECK has
                            // already fired its XBounce, YBounce or AllBounce trigger before
                            // calling here, so both that trigger and BOUNCE end up set.
                            this.ANIMATE_BOUNCE(HitDIR);
                            this.HELD = this.DIR;
                            this.SFX.Play();
                            this.BounceHold = 5;
                            this.STATUS = JesterBall.STATE.BOUNCE;
                        }

                        break;
                    }
                }

                break;
            }
        }
	}

	/// <summary>
	/// Sets XDIR and YDIR from the hit side and fires BOUNCE. Up and down hits give (0, 1) and (0,
	/// -1). Sideways hits depend on flipX: a RIGHT hit gives XDIR 1 when flipped and -1 when not,
	/// and a LEFT hit the reverse. Diagonal sides reduce to one axis: DOWNRIGHT to (1, 0), DOWNLEFT
	/// to (0, -1), both upper diagonals to (0, 1), and any other value to (0, -1).
	/// </summary>
	private void ANIMATE_BOUNCE(MotherBrain.DIRECTION D)
	{
        switch (D)
        {
            case MotherBrain.DIRECTION.UP:
            {
                this.Anim.SetInteger("XDIR", 0);
                this.Anim.SetInteger("YDIR", 1);
                break;
            }
            case MotherBrain.DIRECTION.RIGHT:
            {
                if (this.SpriteRen.flipX)
                {
                    this.Anim.SetInteger("XDIR", 1);
                    this.Anim.SetInteger("YDIR", 0);
                }
                else
                {
                    this.Anim.SetInteger("XDIR", -1);
                    this.Anim.SetInteger("YDIR", 0);
                }
                break;
            }
            case MotherBrain.DIRECTION.LEFT:
            {
                if (this.SpriteRen.flipX)
                {
                    this.Anim.SetInteger("XDIR", -1);
                    this.Anim.SetInteger("YDIR", 0);
                }
                else
                {
                    this.Anim.SetInteger("XDIR", 1);
                    this.Anim.SetInteger("YDIR", 0);
                }
                break;
            }
            case MotherBrain.DIRECTION.DOWN:
            {
                this.Anim.SetInteger("XDIR", 0);
                this.Anim.SetInteger("YDIR", -1);
                break;
            }
            case MotherBrain.DIRECTION.DOWNLEFT:
            {
                this.Anim.SetInteger("XDIR", 0);
                this.Anim.SetInteger("YDIR", -1);
                break;
            }
            case MotherBrain.DIRECTION.DOWNRIGHT:
            {
                this.Anim.SetInteger("XDIR", 1);
                this.Anim.SetInteger("YDIR", 0);
                break;
            }
            case MotherBrain.DIRECTION.UPLEFT:
            {
                this.Anim.SetInteger("XDIR", 0);
                this.Anim.SetInteger("YDIR", 1);
                break;
            }
            case MotherBrain.DIRECTION.UPRIGHT:
            {
                this.Anim.SetInteger("XDIR", 0);
                this.Anim.SetInteger("YDIR", 1);
                break;
            }
            default:
            {
                this.Anim.SetInteger("XDIR", 0);
                this.Anim.SetInteger("YDIR", -1);
                break;
            }
        }
		this.Anim.SetTrigger("BOUNCE");
	}

	/// <summary>
	/// Marks the object DOG and sets the HIDE animator bool. DOG has no movement case in the
	/// NORMAL-family or SCYTHE switches of FixedUpdate, and Return_Ball does not take it back.
	/// </summary>
	public void DogGrab()
	{
		this.STATUS = JesterBall.STATE.DOG;
		this.Anim.SetBool("HIDE", true);
	}

	/// <summary>
	/// Only resets STATUS to IDLE. The HIDE animator bool set by DogGrab stays as it is, and the
	/// sprite, collider and position are unchanged.
	/// </summary>
	public void DogReturn()
	{
		this.STATUS = JesterBall.STATE.IDLE;
	}

	/// <summary>
	/// Converts the object to SCYTHE mode in its resting SCYTHE state from any mode, BONNIE
	/// included. A DEAD object converts only when FORCED is true. StopAllCoroutines cancels a
	/// pending RETURN_TIMER, so that coroutine cannot later drop the object back to IDLE.
	/// </summary>
	public void SCYTHE(bool FORCED)
	{
        switch (this.CHIME_MODE)
        {
            default:
            {
                base.StopAllCoroutines();
                this.Anim.SetBool("THROWN", false);
                this.CHIME_MODE = JesterBall.MODE.SCYTHE;
                this.STATUS = JesterBall.STATE.SCYTHE;
                this.Anim.SetBool("SCYTHE", true);
                this.Coll.enabled = false;
                this.SpriteRen.enabled = true;
                break;
            }
            case MODE.DEAD:
            {
                if (FORCED)
                {
                    base.StopAllCoroutines();
                    this.Anim.SetBool("THROWN", false);
                    this.CHIME_MODE = JesterBall.MODE.SCYTHE;
                    this.STATUS = JesterBall.STATE.SCYTHE;
                    this.Anim.SetBool("SCYTHE", true);
                    this.Coll.enabled = false;
                    this.SpriteRen.enabled = true;
                }

                break;
            }
        }
	}

	/// <summary>
	/// Switches to BONNIE mode, ARMED and visible, and cancels any RETURN_TIMER. It sets the same
	/// SCYTHE animator bool as SCYTHE() does, so both modes share that flag. FixedUpdate then keeps
	/// the object 8 units from GameMaster.GM.PC.
	/// </summary>
	public void GO_BONNIE()
	{
		this.CHIME_MODE = JesterBall.MODE.BONNIE;
		this.STATUS = JesterBall.STATE.ARMED;
		base.StopAllCoroutines();
		this.Anim.SetTrigger("Recover");
		this.Anim.SetBool("THROWN", false);
		this.Anim.SetBool("SCYTHE", true);
		this.Coll.enabled = false;
		this.SpriteRen.enabled = true;
	}

	/// <summary>
	/// Puts the object into DEAD mode and state: hidden, collider off, coroutines stopped.
	/// Hide(true) returns before reading Owner, so DIE also works from Awake. DEAD acts as a guard
	/// in many methods here. REVIVE, MODE_RESET, GO_BONNIE and SCYTHE(true) are among the calls
	/// that bring the object back.
	/// </summary>
	public void DIE()
	{
		this.CHIME_MODE = JesterBall.MODE.DEAD;
		base.StopAllCoroutines();
		this.STATUS = JesterBall.STATE.DEAD;
		this.Coll.enabled = false;
		this.Hide(true);
	}

	/// <summary>
	/// Returns to NORMAL mode and a resting state without moving the object. Hide(false) re-shows
	/// it and leaves it IDLE, or ARMED when Owner's active character is BONNIE or RIOT. When IDLE,
	/// FixedUpdate's follow case then eases it toward GameMaster.GM.PC.
	/// </summary>
	public void REVIVE()
	{
		this.CHIME_MODE = JesterBall.MODE.NORMAL;
		base.StopAllCoroutines();
		this.STATUS = JesterBall.STATE.IDLE;
		this.Coll.enabled = false;
		this.Hide(false);
	}

	/// <summary>
	/// Starts a blaze of 1200 physics steps. Hide(false) runs first and turns most states into a
	/// resting one, so a flight in progress ends IDLE, or ARMED for BONNIE or RIOT. Speed is not
	/// set here; the BLAZING speed of 8 comes with the next Throw.
	/// </summary>
	public void StartFire()
	{
		this.I_FRAMES = 1200;
		this.Hide(false);
		this.CHIME_MODE = JesterBall.MODE.BLAZING;
		this.Anim.SetBool("BLAZING", true);
	}

	/// <summary>
	/// Hide(false) picks a resting state first, then DEFLATING overrides it. Bounces becomes a
	/// 36-step timer, counted down only by the NORMAL-family branch of FixedUpdate before it
	/// switches to IDLE.
	/// </summary>
	public void Float_Over()
	{
		this.Hide(false);
		this.Bounces = 36;
		this.Anim.SetTrigger("DEFLATE");
		this.STATUS = JesterBall.STATE.DEFLATING;
	}

	/// <summary>
	/// When Owner's active character is BONNIE, this only pauses the sound, shows the sprite and
	/// clears THROWN, keeping BONNIE mode. Otherwise a blaze also triggers the same
	/// GameMaster.GM.BGM.PLAY_FOOD(0, false) call the blaze expiry makes. SCYTHE mode survives only
	/// while GameMaster.GM.PC's POCKET is BONNIE_SCYTHE, and DEAD mode is left alone. Every other
	/// mode returns to NORMAL with the BLAZING and SCYTHE animator bools cleared. STATUS changes
	/// only through Hide(false).
	/// </summary>
	public void DEATH_CLEAR()
	{
		if (this.Owner.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
		{
			this.SFX.loop = false;
			this.SFX.clip = GameMaster.GM.PullSFX(96);
			this.SFX.Pause();
			this.Hide(false);
			this.Anim.SetBool("THROWN", false);
			return;
		}
		if (this.CHIME_MODE == JesterBall.MODE.BLAZING)
		{
			GameMaster.GM.BGM.PLAY_FOOD(0, false);
		}
        switch (this.CHIME_MODE)
        {
            case MODE.SCYTHE:
            {
                if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE)
                {
                    this.SFX.loop = false;
                    this.SFX.clip = GameMaster.GM.PullSFX(96);
                    this.SFX.Pause();
                    this.Hide(false);
                    this.Anim.SetBool("THROWN", false);
                }
                else
                {
                    this.SFX.loop = false;
                    this.SFX.Pause();
                    this.Hide(false);
                    this.CHIME_MODE = JesterBall.MODE.NORMAL;
                    this.Anim.SetBool("THROWN", false);
                    this.Anim.SetBool("BLAZING", false);
                    this.Anim.SetBool("SCYTHE", false);
                }

                break;
            }
            case MODE.DEAD:
            {
                break;
            }
            default:
            {
                this.Hide(false);
                this.CHIME_MODE = JesterBall.MODE.NORMAL;
                this.Anim.SetBool("THROWN", false);
                this.Anim.SetBool("BLAZING", false);
                this.Anim.SetBool("SCYTHE", false);
                break;
            }
        }
	}

	/// <summary>
	/// Returns to NORMAL mode and IDLE from any state, DEAD included; IDLE overrides whatever
	/// Hide(false) picked. The looping sound and its clip are cleared. Until a method that assigns
	/// SFX.clip runs again (Throw's scythe branches, Return_Ball, GetBounce, Reflect, FLARE_REFLECT
	/// or ForceBounce), Hit's SFX.Play has nothing to play.
	/// </summary>
	public void MODE_RESET()
	{
		this.SFX.loop = false;
		this.SFX.clip = null;
		this.Hide(false);
		this.STATUS = JesterBall.STATE.IDLE;
		this.CHIME_MODE = JesterBall.MODE.NORMAL;
		this.Anim.SetBool("BLAZING", false);
		this.Anim.SetBool("SCYTHE", false);
	}

	/// <summary>
	/// Records a water crossing for IntCheck and spawns a pooled BIG_SPLASH 6 or 7 units below the
	/// object; Random.Range with int bounds never returns the upper bound. Entering water also puts
	/// out a blaze: mode NORMAL, Speed 4 and the BLAZING bool off. A blazing object flying at 8
	/// therefore slows to 4 units per step mid-flight.
	/// </summary>
	private void EnterWater(bool TRUE)
	{
		if (TRUE)
		{
			if (this.CHIME_MODE == JesterBall.MODE.BLAZING)
			{
				this.CHIME_MODE = JesterBall.MODE.NORMAL;
				this.Speed = 4;
				this.Anim.SetBool("BLAZING", false);
			}
			OBJ_SPAWNER.MainSpawner.SpawnFromPool("BIG_SPLASH", new Vector3(base.transform.position.x, base.transform.position.y - (float)UnityEngine.Random.Range(6, 8), 0f));
			this.WATER = PlayerCharacter.WATER_STATE.IN;
			return;
		}
		OBJ_SPAWNER.MainSpawner.SpawnFromPool("BIG_SPLASH", new Vector3(base.transform.position.x, base.transform.position.y - (float)UnityEngine.Random.Range(6, 8), 0f));
		this.WATER = PlayerCharacter.WATER_STATE.OUT;
	}

	/// <summary>
	/// Selects the FixedUpdate rule set. It also gates BATH, Reflect, FLARE_REFLECT, SCYTHE and
	/// whether GetBounce spends a bounce.
	/// </summary>
	public JesterBall.MODE CHIME_MODE;
	/// <summary>
	/// Phase within the current mode. Most public methods branch on it, and the SCYTHE and
	/// NORMAL-family switches of FixedUpdate leave unlisted phases in place.
	/// </summary>
	public JesterBall.STATE STATUS;
	/// <summary>
	/// Current travel direction. Throw, Hit and ForceBounce set it, GetBounce, Reflect and
	/// FLARE_REFLECT reflect it, and the moving cases and DIRCHECK read it every step.
	/// </summary>
	public MotherBrain.DIRECTION DIR;
	/// <summary>
	/// Whether the object counts as in water. EnterWater sets it, Throw (except from SWING1) and
	/// Return_Ball copy Owner's value, and Catch and LOAD_SKIN set OUT.
	/// </summary>
	private PlayerCharacter.WATER_STATE WATER;
	/// <summary>
	/// READY lets Reflect or FLARE_REFLECT act, and COOLDOWN blocks them until ReflectCooldown runs
	/// out. The BURNING phase reuses it, with Bounces as the counter.
	/// </summary>
	private JesterBall.REFLECTION ReflectState;
	/// <summary>
	/// Steps left in the reflection cooldown: 16 after Reflect and 6 after FLARE_REFLECT, counted
	/// down by the MOVING and SCYTHE_THROWN cases.
	/// </summary>
	private int ReflectCooldown;
	/// <summary>
	/// DIR saved when a bounce pause starts and restored when the pause ends.
	/// </summary>
	private MotherBrain.DIRECTION HELD;
	/// <summary>
	/// DIRCHECK's vertical probe on diagonals and its only probe on straight directions.
	/// </summary>
	private RaycastHit2D RayA;
	/// <summary>
	/// DIRCHECK's horizontal probe, cast only on diagonals.
	/// </summary>
	private RaycastHit2D RayB;
	/// <summary>
	/// Units per step for straight flight in the NORMAL-family modes: 4, or 8 when thrown in
	/// BLAZING. Hit doubles it, and EnterWater resets it to 4 when a blaze ends. The scythe flights
	/// use SCYTHE_SPEED instead.
	/// </summary>
	private int Speed;
	/// <summary>
	/// Shared counter whose meaning depends on the phase. It holds wall bounces left in straight
	/// flight (4 per throw), the flare-trail timer in BLAZING flight, the 50-step cooldown while
	/// BURNING and the 36-step DEFLATING timer. A change to one use has to account for the others.
	/// </summary>
	private int Bounces = 4;
	/// <summary>
	/// Steps left in the BOUNCE pause; every bounce and reflection sets it to 5.
	/// </summary>
	private int BounceHold;
	private Animator Anim;
	private AudioSource SFX;
	private Collider2D Coll;
	/// <summary>
	/// Results of the latest box cast, shared by IntCheck and SCYTHE_CHECK; each call replaces the
	/// array.
	/// </summary>
	private RaycastHit2D[] Struck;
	/// <summary>
	/// PlayerCharacter the object launches from and returns to. This class never assigns it, and
	/// Hide(false), Throw, Return_Ball and the returning movement all use it unchecked.
	/// </summary>
	public PlayerCharacter Owner;
	private GameObject PROJECTILE;
	private PLAYER_PROJECTILE PRO;
	/// <summary>
	/// Lift object currently swallowed: stored by SWALLOW_LIFT and cleared by SWALLOW_SHOOT.
	/// </summary>
	private LIFT_OBJECT L;
	/// <summary>
	/// Most recent GameObject hit by IntCheck. It blocks repeat hits on that object until something
	/// else is hit, or until Throw or GetBounce clears it.
	/// </summary>
	private GameObject LastHit;
	/// <summary>
	/// Per-step result of IntCheck's water overlap test.
	/// </summary>
	private bool IN_WATER;
	/// <summary>
	/// Interactable holding the object while STOLEN; it must be non-null whenever STATUS is STOLEN.
	/// </summary>
	private Interactable HOLDER_INT;
	/// <summary>
	/// Enemy that took the object; only Return_Ball's ENEMY_STOLEN case reads it.
	/// </summary>
	private Enemy THIEF;
	/// <summary>
	/// Distance covered since the last launch, in units. Throw resets it, and the moving cases add
	/// to it each step.
	/// </summary>
	public int TRAVEL_DIST;
	/// <summary>
	/// Layer mask for downward probes, recomputed on each DIRCHECK call from GameMaster.GM.PC's
	/// SPECIALSTATE.
	/// </summary>
	private LayerMask GroundMask;
	/// <summary>
	/// Physics steps left in a blaze: StartFire sets 1200, and the count only runs while CHIME_MODE
	/// is BLAZING.
	/// </summary>
	private int I_FRAMES;
	private SpriteRenderer SpriteRen;
	/// <summary>
	/// Speed of the decelerating scythe flight: 20 or 15 at launch, minus 0.75 per step outward and
	/// plus 0.75 per step on the way back.
	/// </summary>
	private float SCYTHE_SPEED;
	private Vector2 MovementDir;
	/// <summary>
	/// Pot held since POT_SWALLOW; PUKE_POT revives it.
	/// </summary>
	private Interactable HELD_POT;
	/// <summary>
	/// Steps left in SWING1 before it becomes ARMED.
	/// </summary>
	public int FRAMES;
	private int DelayedFrames;

	/// <summary>
	/// FixedUpdate rule sets. NORMAL, DEAD, BLAZING and BOOMERANG share the straight-flight rules,
	/// while SCYTHE and BONNIE use the decelerating flight that returns to Owner.
	/// </summary>
	public enum MODE
	{
		NORMAL,
		SCYTHE,
		DEAD,
		BLAZING,
		BOOMERANG,
		BONNIE
	}

	/// <summary>
	/// Phases across all modes. BOUNCE and DEFLATING are only advanced by the NORMAL-family branch
	/// of FixedUpdate, and SWING1 only by the BONNIE branch.
	/// </summary>
	public enum STATE
	{
		IDLE,
		MOVING,
		BOUNCE,
		DOG,
		BURNING,
		PLANE,
		ANIM,
		SWALLOWED,
		LOCKED,
		STOLEN,
		ENEMY_STOLEN,
		DEFLATING,
		POT_LOCK,
		DEAD,
		SCYTHE,
		SCYTHE_THROWN,
		SCYTHE_RETURNING,
		SCYTHE_SUNK,
		NULL,
		SWING1,
		UNARMED,
		ARMED
	}

	/// <summary>
	/// Gate for Reflect and FLARE_REFLECT, also reused as the BURNING cooldown flag.
	/// </summary>
	private enum REFLECTION
	{
		READY,
		COOLDOWN
	}
}

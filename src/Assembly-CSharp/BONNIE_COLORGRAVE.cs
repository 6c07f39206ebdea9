/*
 * Runs a stationary boss that tracks the player with its eyes and cycles through three attacks.
 * FixedUpdate drives a countdown state machine: IDLE counts down to DECIDE, which starts an
 * animation and enters ANIMATION_LOCK with the chosen attack stored in HELD_STATUS. When the lock
 * expires, ANIMATION_LOCK_OVER carries out that attack (beams, spark ring or a burst volley) and
 * returns to IDLE with a random delay. AGRO starts the cycle, and the first two decisions follow a
 * fixed intro order that also wakes WREN.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BONNIE_COLORGRAVE : MonoBehaviour
{
	public BONNIE_COLORGRAVE.STATUS STATE;

	public BONNIE_COLORGRAVE.STATUS HELD_STATUS;

	public Animator ANIM;

	public Animator EYE_LIDS;

	public SpriteRenderer EYES;

	private int FRAMES;

	public BONNIE_WREN WREN;

	private GameObject SPARK_RING;

	private GameObject BOMB;

	private GameObject BURST;

	private GameObject BEAM;

	private int CLIP;

	private int BLINK_FRAMES;

	private int DICE;

	private MotherBrain.DIRECTION EYE_HORI;

	private MotherBrain.DIRECTION EYE_VERT;

	public Transform EYE_ANCHOR;

	public Animator CHIME;

	public Animator PORTAL;

	public List<AudioClip> CLIPS;

	private AudioSource SFX;

	public List<Sprite> EYE_SPRITES = new List<Sprite>();

	private List<Projectile> BEAMS = new List<Projectile>();

	private bool INTRO = true;

	public void BEATEN()
	{
		// Reveals the exit portal, turns on its collider so it can be touched, and advances the
		// chime animation.
		this.PORTAL.SetTrigger("SPAWN");
		this.PORTAL.GetComponent<Collider2D>().enabled = true;
		this.CHIME.SetTrigger("NEXT");
	}

	private void PLAYSFX(int ID)
	{
		// CLIPS indices used by DECIDE: 0 for the drum, 1 for the swipe, 2 for the tap; rewinding
		// to zero restarts a clip that is already playing.
		this.SFX.clip = this.CLIPS[ID];
		this.SFX.time = 0f;
		this.SFX.Play();
	}

	private void Awake()
	{
		this.INTRO = true;
		this.DICE = 0;
		this.PORTAL.SetTrigger("HIDE");
		this.SFX = base.GetComponent<AudioSource>();
		this.SPARK_RING = Resources.Load<GameObject>("BOSSES/COLORGRAVE_SPARK_RING");
		this.BURST = Resources.Load<GameObject>("BOSSES/COLORGRAVE_BURST");
		this.BEAM = Resources.Load<GameObject>("BOSSES/COLORGRAVE_BEAM");
		GameMaster.GM.BONNIE_COLORGRAVE_CUTSCENE(true, this);
	}

	private void FixedUpdate()
	{
		this.BLINK_FRAMES--;
		if (this.BLINK_FRAMES <= 0)
		{
			// Random.Range with ints excludes the upper bound, so blinks come every 200 to 299
			// frames.
			this.BLINK_FRAMES = UnityEngine.Random.Range(200, 300);
			this.EYE_LIDS.SetTrigger("BLINK");
		}
		this.GET_EYES();
		switch (this.STATE)
		{
		// States not listed here, such as NULL and LOCKED, do nothing; LOCKED only lasts while
		// DECIDE or ANIMATION_LOCK_OVER picks the next state.
		case BONNIE_COLORGRAVE.STATUS.IDLE:
			this.FRAMES--;
			if (this.FRAMES <= 0)
			{
				this.STATE = BONNIE_COLORGRAVE.STATUS.LOCKED;
				this.DECIDE();
				return;
			}
			break;
		case BONNIE_COLORGRAVE.STATUS.ANIMATION_LOCK:
			this.FRAMES--;
			if (this.FRAMES <= 0)
			{
				this.STATE = BONNIE_COLORGRAVE.STATUS.LOCKED;
				this.ANIMATION_LOCK_OVER();
				return;
			}
			break;
		// ANIMATION_LOCK_OVER enters this state with FRAMES 0 and CLIP 4, so bursts fall on frames
		// 1, 121, 241 and 361 before the boss idles again.
		case BONNIE_COLORGRAVE.STATUS.BURST:
			this.FRAMES--;
			if (this.FRAMES <= 0)
			{
				this.FRAMES = 120;
				// Each burst lands at the player's current x, 112 units below the active room's
				// centre.
				UnityEngine.Object.Instantiate<GameObject>(this.BURST, new Vector3(GameMaster.GM.PC.transform.position.x, GameMaster.GM.ActiveRoom.transform.position.y - 112f, 0f), base.transform.rotation);
				this.CLIP--;
				if (this.CLIP <= 0)
				{
					this.FRAMES = UnityEngine.Random.Range(180, 300);
					this.STATE = BONNIE_COLORGRAVE.STATUS.IDLE;
					return;
				}
			}
			break;
		default:
			return;
		}
	}

	private void GET_EYES()
	{
		// Each axis has a 40-unit dead zone; inside it the eyes look straight along that axis.
		if (Mathf.Abs(GameMaster.GM.PC.transform.position.x - this.EYE_ANCHOR.position.x) > 40f)
		{
			if (GameMaster.GM.PC.transform.position.x > this.EYE_ANCHOR.position.x)
			{
				this.EYE_HORI = MotherBrain.DIRECTION.RIGHT;
			}
			else
			{
				this.EYE_HORI = MotherBrain.DIRECTION.LEFT;
			}
		}
		else
		{
			this.EYE_HORI = MotherBrain.DIRECTION.NULL;
		}
		if (Mathf.Abs(GameMaster.GM.PC.transform.position.y - this.EYE_ANCHOR.position.y) > 40f)
		{
			if (GameMaster.GM.PC.transform.position.y > this.EYE_ANCHOR.position.y)
			{
				this.EYE_VERT = MotherBrain.DIRECTION.UP;
			}
			else
			{
				this.EYE_VERT = MotherBrain.DIRECTION.DOWN;
			}
		}
		else
		{
			this.EYE_VERT = MotherBrain.DIRECTION.NULL;
		}
		// Sprite indices: 0 centre, 1 down, 2 right-down, 3 right, 4 right-up, 5 up, 6 left-up, 7
		// left, 8 left-down. For example, a player 50 units right and 10 above gives RIGHT and
		// NULL, which selects index 3, so EYE_SPRITES needs at least nine entries.
		switch (this.EYE_HORI)
		{
		case MotherBrain.DIRECTION.LEFT:
			switch (this.EYE_VERT)
			{
			case MotherBrain.DIRECTION.UP:
				this.EYES.sprite = this.EYE_SPRITES[6];
				return;
			case MotherBrain.DIRECTION.DOWN:
				this.EYES.sprite = this.EYE_SPRITES[8];
				return;
			default:
				this.EYES.sprite = this.EYE_SPRITES[7];
				return;
			}
		case MotherBrain.DIRECTION.RIGHT:
			switch (this.EYE_VERT)
			{
			case MotherBrain.DIRECTION.UP:
				this.EYES.sprite = this.EYE_SPRITES[4];
				return;
			case MotherBrain.DIRECTION.DOWN:
				this.EYES.sprite = this.EYE_SPRITES[2];
				return;
			default:
				this.EYES.sprite = this.EYE_SPRITES[3];
				return;
			}
		default:
			switch (this.EYE_VERT)
			{
			case MotherBrain.DIRECTION.UP:
				this.EYES.sprite = this.EYE_SPRITES[5];
				return;
			case MotherBrain.DIRECTION.DOWN:
				this.EYES.sprite = this.EYE_SPRITES[1];
				return;
			default:
				this.EYES.sprite = this.EYE_SPRITES[0];
				return;
			}
		}
	}

	public void AGRO()
	{
		// The first decision comes 120 frames after aggro.
		this.FRAMES = 120;
		this.STATE = BONNIE_COLORGRAVE.STATUS.IDLE;
		this.CHIME.SetTrigger("NEXT");
	}

	private void ANIMATION_LOCK_OVER()
	{
		switch (this.HELD_STATUS)
		{
		case BONNIE_COLORGRAVE.STATUS.BEAM:
		{
			foreach (Projectile projectile in this.BEAMS)
			{
				// Beams on the positive-x side fire left and the rest fire right.
				if (projectile.transform.localPosition.x > 0f)
				{
					projectile.Fire(MotherBrain.DIRECTION.LEFT);
				}
				else
				{
					projectile.Fire(MotherBrain.DIRECTION.RIGHT);
				}
				// Each beam's collider is switched on here at firing, after the 54-frame swipe
				// lock.
				projectile.GetComponent<Collider2D>().enabled = true;
			}
			this.FRAMES = UnityEngine.Random.Range(200, 300);
			this.STATE = BONNIE_COLORGRAVE.STATUS.IDLE;
			return;
		}
		case BONNIE_COLORGRAVE.STATUS.RING:
			UnityEngine.Object.Instantiate<GameObject>(this.SPARK_RING, new Vector3(GameMaster.GM.PC.transform.position.x, GameMaster.GM.PC.transform.position.y - 8f, 0f), base.transform.rotation);
			this.FRAMES = UnityEngine.Random.Range(240, 300);
			this.STATE = BONNIE_COLORGRAVE.STATUS.IDLE;
			return;
		case BONNIE_COLORGRAVE.STATUS.BURST:
			this.CLIP = 4;
			this.FRAMES = 0;
			this.STATE = BONNIE_COLORGRAVE.STATUS.BURST;
			return;
		}
		// Any other held status falls back to a plain idle of 180 to 299 frames.
		this.FRAMES = UnityEngine.Random.Range(180, 300);
		this.STATE = BONNIE_COLORGRAVE.STATUS.IDLE;
	}

	private void DECIDE()
	{
		// During the intro DICE rises from 0 to 34 and then 68, so the first attack is always the
		// tap ring and the second is always the swipe, which wakes WREN and ends the intro.
		if (this.INTRO)
		{
			this.DICE += 34;
		}
		else
		{
			// After the intro, 0 to 99 splits as 66 and up for beams, 33 to 65 for the ring, and
			// below 33 for the burst.
			this.DICE = UnityEngine.Random.Range(0, 100);
		}
		if (this.DICE >= 66)
		{
			if (this.INTRO)
			{
				this.WREN.AGRO();
				this.INTRO = false;
			}
			this.PLAYSFX(1);
			this.ANIM.SetTrigger("SWIPE");
			this.FRAMES = 54;
			this.DICE = UnityEngine.Random.Range(0, 100);
			// Only the new wave's beams are kept, so ANIMATION_LOCK_OVER fires just these.
			this.BEAMS.Clear();
			// Second roll: 66 and up spawns beams on both sides, 33 to 65 only at +120, and below
			// 33 only at -120 from the room centre.
			if (this.DICE >= 66)
			{
				this.BEAMS.Add(UnityEngine.Object.Instantiate<GameObject>(this.BEAM, new Vector3(GameMaster.GM.ActiveRoom.transform.position.x - 120f, GameMaster.GM.ActiveRoom.transform.position.y, 0f), base.transform.rotation).GetComponent<Projectile>());
				this.BEAMS.Add(UnityEngine.Object.Instantiate<GameObject>(this.BEAM, new Vector3(GameMaster.GM.ActiveRoom.transform.position.x + 120f, GameMaster.GM.ActiveRoom.transform.position.y, 0f), base.transform.rotation).GetComponent<Projectile>());
			}
			else if (this.DICE >= 33)
			{
				this.BEAMS.Add(UnityEngine.Object.Instantiate<GameObject>(this.BEAM, new Vector3(GameMaster.GM.ActiveRoom.transform.position.x + 120f, GameMaster.GM.ActiveRoom.transform.position.y, 0f), base.transform.rotation).GetComponent<Projectile>());
			}
			else
			{
				this.BEAMS.Add(UnityEngine.Object.Instantiate<GameObject>(this.BEAM, new Vector3(GameMaster.GM.ActiveRoom.transform.position.x - 120f, GameMaster.GM.ActiveRoom.transform.position.y, 0f), base.transform.rotation).GetComponent<Projectile>());
			}
			this.STATE = BONNIE_COLORGRAVE.STATUS.ANIMATION_LOCK;
			this.HELD_STATUS = BONNIE_COLORGRAVE.STATUS.BEAM;
			return;
		}
		if (this.DICE >= 33)
		{
			this.PLAYSFX(2);
			this.ANIM.SetTrigger("TAP");
			this.FRAMES = 66;
			this.STATE = BONNIE_COLORGRAVE.STATUS.ANIMATION_LOCK;
			this.HELD_STATUS = BONNIE_COLORGRAVE.STATUS.RING;
			return;
		}
		this.PLAYSFX(0);
		this.ANIM.SetTrigger("DRUM");
		this.FRAMES = 42;
		this.STATE = BONNIE_COLORGRAVE.STATUS.ANIMATION_LOCK;
		this.HELD_STATUS = BONNIE_COLORGRAVE.STATUS.BURST;
	}

	/// <summary>
	/// BEAM, RING and BURST name the attack held in HELD_STATUS; BURST is also the live state while
	/// the volley runs.
	/// </summary>
	public enum STATUS
	{
		NULL,
		IDLE,
		ANIMATION_LOCK,
		BEAM,
		RING,
		BURST,
		LOCKED
	}
}

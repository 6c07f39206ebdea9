/*
 * Runs a boss whose behaviour depends on MODE. FixedUpdate steps a state machine timed in frames.
 * In IDLE the boss drifts toward WREN_ANCHOR until FRAMES runs out, then DECIDE picks an attack.
 * Each CAST method starts an ANIMATION_LOCK and stores the pending attack in HELD_STATE. When the
 * lock ends, ANIMATION_LOCK_OVER carries out the attack and then returns to IDLE or enters
 * TORNADO. Only HARDMODE takes scythe damage here; after 20 counted hits, SWAP asks the anchor to
 * SWAP_SIDE and the boss travels to it as a tornado.
 */
using UnityEngine;

public class BONNIE_WREN : MonoBehaviour
{
	private enum MAT_STATE
	{
		NORMAL,
		OW
	}

	public enum STATUS
	{
		NULL,
		IDLE,
		TORNADO,
		SMITE,
		BITER,
		PILLARS,
		ANIMATION_LOCK,
		GLARE,
		LOCKED,
		OW,
		DEAD,
		PRENADO
	}

	public STATUS STATE;

	/// <summary>
	/// Attack to carry out once the current ANIMATION_LOCK or PRENADO countdown reaches zero;
	/// ANIMATION_LOCK_OVER reads it.
	/// </summary>
	public STATUS HELD_STATE;

	/// <summary>
	/// Only OW lowers this, and only on HARDMODE, where Awake raises it to 60; with at most 20
	/// counted hits per cycle, that takes at least three cycles.
	/// </summary>
	private int HP = 3;

	private Enemy E;

	private Animator ANIM;

	private SpriteRenderer SpriteRen;

	private MotherBrain.DIRECTION DIR;

	/// <summary>
	/// Countdown in FixedUpdate steps for the current IDLE, ANIMATION_LOCK or PRENADO phase.
	/// </summary>
	private int FRAMES;

	private BoxCollider2D COLL;

	public Enemy.DIFFICULTY MODE;

	public SERPENT_WALL SERPENT_WALL;

	private GameObject SMITE;

	private GameObject TORNADO_HAZ;

	private GameObject BITER;

	/// <summary>
	/// Set when a tornado starts; on non-HARDMODE, reaching the player the first time clears it and
	/// the tornado keeps going, so the run ends on the second arrival.
	/// </summary>
	private bool RETURN;

	private Vector3 TARGET;

	private int DICE;

	/// <summary>
	/// Smites left in the current volley; CAST_SMITE sets it to 4 and each pass through
	/// ANIMATION_LOCK_OVER lowers it by one.
	/// </summary>
	private int CLIP;

	/// <summary>
	/// Hits counted against HP since the last HARDMODE tornado arrival; at 20, OW stops lowering HP
	/// and DECIDE calls SWAP.
	/// </summary>
	private int DMG_TAKEN;

	private MAT_STATE MAT;

	private Material NORM_MAT;

	private Material OW_MAT;

	/// <summary>
	/// Steps left in the hurt flash; while it runs, OW ignores hits.
	/// </summary>
	private int OW_FRAMES;

	/// <summary>
	/// Step size for the non-HARDMODE tornado: it starts at -3, so Vector3.MoveTowards first pushes
	/// away from the player, then it rises 0.2 per step to 6, which takes 45 steps.
	/// </summary>
	private float TORNADO_SPEED;

	public Transform WREN_ANCHOR;

	public BONNIE_COLORGRAVE COLORGRAVE;

	private void Awake()
	{
		DIR = MotherBrain.DIRECTION.RIGHT;
		E = GetComponent<Enemy>();
		// Child 1 holds the sprite and animator; child 0 is the tornado hazard, which stays
		// inactive until a tornado begins.
		ANIM = base.transform.GetChild(1).GetComponent<Animator>();
		COLL = GetComponent<BoxCollider2D>();
		SpriteRen = base.transform.GetChild(1).GetComponent<SpriteRenderer>();
		SpriteRen.flipX = true;
		SMITE = Resources.Load<GameObject>("BOSSES/WREN_SMITE");
		OW_MAT = Resources.Load<Material>("MATS/ENEMY_OW_MAT");
		NORM_MAT = Resources.Load<Material>("MATS/ENEMY_WREN_MAT");
		TORNADO_HAZ = base.transform.GetChild(0).gameObject;
		TORNADO_HAZ.SetActive(value: false);
		ANIM.GetComponent<SpriteRenderer>().material = NORM_MAT;
		// HARDMODE gets the spawner prefab, 60 HP and a facing taken from the room; other modes
		// face left and start the cutscene through GameMaster.
		if (MODE == Enemy.DIFFICULTY.HARDMODE)
		{
			BITER = Resources.Load<GameObject>("BOSSES/WREN_SNAPPER_SPAWNER");
			HP = 60;
			CHECK_FACING();
		}
		else
		{
			BITER = Resources.Load<GameObject>("BOSSES/WREN_SNAPPER");
			DIR = MotherBrain.DIRECTION.LEFT;
			GameMaster.GM.BONNIE_WREN_CUTSCENE(START: true, this);
		}
	}

	private void FixedUpdate()
	{
		// The hurt material stays for 6 steps (OW_FRAMES), then the normal material returns.
		if (MAT == MAT_STATE.OW)
		{
			OW_FRAMES--;
			if (OW_FRAMES <= 0)
			{
				MAT = MAT_STATE.NORMAL;
				ANIM.GetComponent<SpriteRenderer>().material = NORM_MAT;
			}
		}
		switch (STATE)
		{
		case STATUS.ANIMATION_LOCK:
		{
			base.transform.position = Vector3.Lerp(base.transform.position, WREN_ANCHOR.transform.position, 10f * GameMaster.GM.TimeMulti * Time.fixedDeltaTime);
			FRAMES--;
			if (FRAMES <= 0)
			{
				// LOCKED is set before the handler runs; every branch of ANIMATION_LOCK_OVER and
				// DECIDE then assigns the next state.
				STATE = STATUS.LOCKED;
				ANIMATION_LOCK_OVER();
			}
			break;
		}
		case STATUS.IDLE:
		{
			base.transform.position = Vector3.Lerp(base.transform.position, WREN_ANCHOR.transform.position, 10f * GameMaster.GM.TimeMulti * Time.fixedDeltaTime);
			FRAMES--;
			if (FRAMES <= 0)
			{
				STATE = STATUS.LOCKED;
				DECIDE();
			}
			break;
		}
		case STATUS.TORNADO:
			if (MODE == Enemy.DIFFICULTY.HARDMODE)
			{
				// The HARDMODE tornado heads straight for the anchor at 6 units per step, not
				// scaled by TimeMulti. On arrival it turns the hazard off, resets DMG_TAKEN,
				// re-faces the room centre and locks for 60 steps before IDLE.
				base.transform.position = Vector3.MoveTowards(base.transform.position, WREN_ANCHOR.position, 6f);
				if (!(base.transform.position == WREN_ANCHOR.position))
				{
					break;
				}
				TORNADO_HAZ.SetActive(value: false);
				WREN_ANCHOR.GetComponent<WREN_ANCHOR>().ARRIVED();
				DMG_TAKEN = 0;
				FRAMES = 60;
				ANIM.SetBool("TORNADO", value: false);
				STATE = STATUS.ANIMATION_LOCK;
				HELD_STATE = STATUS.IDLE;
				CHECK_FACING();
				break;
			}
			// The non-HARDMODE tornado chases the player's current position at the ramping
			// TORNADO_SPEED, scaled by TimeMulti.
			TORNADO_SPEED = Mathf.MoveTowards(TORNADO_SPEED, 6f, 0.2f);
			base.transform.position = Vector3.MoveTowards(base.transform.position, GameMaster.GM.PC.transform.position, TORNADO_SPEED * GameMaster.GM.TimeMulti);
			if (!(base.transform.position == GameMaster.GM.PC.transform.position))
			{
				break;
			}
			// The first arrival only clears RETURN and records TARGET; the chase goes on and ends
			// at the next arrival.
			if (RETURN)
			{
				RETURN = false;
				if (DIR == MotherBrain.DIRECTION.LEFT)
				{
					TARGET = new Vector3(GameMaster.GM.MainCamera.transform.position.x + 128f, base.transform.position.y, 0f);
				}
				else
				{
					TARGET = new Vector3(GameMaster.GM.MainCamera.transform.position.x - 128f, base.transform.position.y, 0f);
				}
				break;
			}
			TORNADO_HAZ.SetActive(value: false);
			FRAMES = 60;
			ANIM.SetBool("TORNADO", value: false);
			STATE = STATUS.ANIMATION_LOCK;
			HELD_STATE = STATUS.IDLE;
			break;
		case STATUS.NULL:
		case STATUS.DEAD:
			break;
		default:
			// Attack states and LOCKED just drift toward the anchor; PRENADO stays in place while
			// the 120-step wind-up set by SWAP counts down.
			if (STATE != STATUS.PRENADO)
			{
				base.transform.position = Vector3.Lerp(base.transform.position, WREN_ANCHOR.transform.position, 10f * GameMaster.GM.TimeMulti * Time.fixedDeltaTime);
				break;
			}
			// At zero the hazard turns on, and ANIMATION_LOCK_OVER sees HELD_STATE TORNADO and
			// enters TORNADO.
			FRAMES--;
			if (FRAMES <= 0)
			{
				TORNADO_HAZ.SetActive(value: true);
				STATE = STATUS.LOCKED;
				ANIMATION_LOCK_OVER();
			}
			break;
		}
	}

	/// <summary>
	/// Faces the room centre: standing right of the centre gives DIR LEFT with the sprite flipped.
	/// </summary>
	private void CHECK_FACING()
	{
		if (base.transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
		{
			DIR = MotherBrain.DIRECTION.LEFT;
			SpriteRen.flipX = true;
		}
		else
		{
			DIR = MotherBrain.DIRECTION.RIGHT;
			SpriteRen.flipX = false;
		}
	}

	public void SCYTHE_HIT()
	{
		// Scythe hits only do damage on HARDMODE.
		if (MODE == Enemy.DIFFICULTY.HARDMODE)
		{
			OW();
		}
	}

	private void OW()
	{
		// Hits are ignored while dead or during the hurt flash, so hits less than 6 steps apart
		// count once. Every accepted hit gives a coin, even after DMG_TAKEN has reached its cap.
		if (STATE != STATUS.DEAD && MAT == MAT_STATE.NORMAL)
		{
			GameMaster.GM.Save.ADDCOINS(1);
			// Once DMG_TAKEN reaches 20, further hits before the swap leave HP unchanged.
			if (DMG_TAKEN < 20)
			{
				HP--;
				DMG_TAKEN++;
			}
			if (HP <= 0)
			{
				DIE();
				return;
			}
			MotherBrain.MB.PLAY_ENEMY_SFX(53);
			OW_FRAMES = 6;
			MAT = MAT_STATE.OW;
			ANIM.GetComponent<SpriteRenderer>().material = OW_MAT;
		}
	}

	public void DIE()
	{
		// Only HARDMODE can die; the DEAD check stops BEATEN from being called twice.
		if (STATE != STATUS.DEAD && MODE == Enemy.DIFFICULTY.HARDMODE)
		{
			MotherBrain.MB.PLAY_ENEMY_SFX(37);
			ANIM.SetTrigger("KO");
			STATE = STATUS.DEAD;
			COLORGRAVE.BEATEN();
		}
	}

	public void AGRO()
	{
		// Non-HARDMODE snaps the anchor and the boss into place; both modes then idle 60 steps
		// before the first DECIDE.
		if (MODE != Enemy.DIFFICULTY.HARDMODE)
		{
			WREN_ANCHOR.GetComponent<WREN_ANCHOR>().FORCE_SET();
			base.transform.position = WREN_ANCHOR.transform.position;
		}
		FRAMES = 60;
		STATE = STATUS.IDLE;
	}

	/// <summary>
	/// True when the player is looking at the boss: with DIR LEFT the boss must be right of a
	/// right-facing player; otherwise it must be left of a left-facing player.
	/// </summary>
	private bool AM_I_BEHELD()
	{
		switch (DIR)
		{
		case MotherBrain.DIRECTION.LEFT:
			if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT && base.transform.position.x > GameMaster.GM.PC.transform.position.x)
			{
				return true;
			}
			break;
		default:
			if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT && base.transform.position.x < GameMaster.GM.PC.transform.position.x)
			{
				return true;
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// Called when the lock timer expires: the first switch carries out the held attack, the second
	/// picks the next state.
	/// </summary>
	private void ANIMATION_LOCK_OVER()
	{
		switch (HELD_STATE)
		{
		case STATUS.BITER:
			// HARDMODE places two spawners at fixed offsets from the room centre, with the pair of
			// positions depending on DIR; other modes drop one snapper 21 units ahead of the boss
			// and 20 below it.
			if (MODE == Enemy.DIFFICULTY.HARDMODE)
			{
				if (DIR == MotherBrain.DIRECTION.LEFT)
				{
					Object.Instantiate(BITER, GameMaster.GM.ActiveRoom.transform.position + new Vector3(-144f, -112f, 0f), base.transform.rotation);
					Object.Instantiate(BITER, GameMaster.GM.ActiveRoom.transform.position + new Vector3(144f, -112f, 0f), base.transform.rotation);
				}
				else
				{
					Object.Instantiate(BITER, GameMaster.GM.ActiveRoom.transform.position + new Vector3(144f, 112f, 0f), base.transform.rotation);
					Object.Instantiate(BITER, GameMaster.GM.ActiveRoom.transform.position + new Vector3(-144f, -112f, 0f), base.transform.rotation);
				}
			}
			else if (DIR == MotherBrain.DIRECTION.LEFT)
			{
				Object.Instantiate(BITER, base.transform.position + new Vector3(-21f, -20f, 0f), base.transform.rotation);
			}
			else
			{
				Object.Instantiate(BITER, base.transform.position + new Vector3(21f, -20f, 0f), base.transform.rotation);
			}
			break;
		case STATUS.PILLARS:
			SERPENT_WALL.BEGIN();
			break;
		case STATUS.SMITE:
		{
			// Each pass casts one smite; with CLIP at 4 that gives four casts, 60 steps apart,
			// then a 60-step IDLE.
			CLIP--;
			if (MODE == Enemy.DIFFICULTY.HARDMODE)
			{
				// HARDMODE leads the player by 96 units on each rounded input axis; with X and Y
				// input both 1 it lands at the player position plus (96, 96).
				Object.Instantiate(SMITE, GameMaster.GM.PC.transform.position + new Vector3(Mathf.RoundToInt(InputManager.IM.X) * 96, Mathf.RoundToInt(InputManager.IM.Y) * 96, 0f), base.transform.rotation);
			}
			else if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
			{
				// Other modes offset along X only, by 48 units when the player walks and 96 when
				// running, times the rounded input X; any other movement state spawns nothing,
				// though CLIP still drops.
				switch (GameMaster.GM.PC.MSTATUS)
				{
				case PlayerCharacter.MovementState.NORMAL:
					Object.Instantiate(SMITE, GameMaster.GM.PC.transform.position - Vector3.right * 48f * (float)Mathf.RoundToInt(InputManager.IM.X), base.transform.rotation);
					break;
				case PlayerCharacter.MovementState.RUNNING:
					Object.Instantiate(SMITE, GameMaster.GM.PC.transform.position - Vector3.right * 96f * (float)Mathf.RoundToInt(InputManager.IM.X), base.transform.rotation);
					break;
				}
			}
			else
			{
				switch (GameMaster.GM.PC.MSTATUS)
				{
				case PlayerCharacter.MovementState.NORMAL:
					Object.Instantiate(SMITE, GameMaster.GM.PC.transform.position + Vector3.right * 48f * (float)Mathf.RoundToInt(InputManager.IM.X), base.transform.rotation);
					break;
				case PlayerCharacter.MovementState.RUNNING:
					Object.Instantiate(SMITE, GameMaster.GM.PC.transform.position + Vector3.right * 96f * (float)Mathf.RoundToInt(InputManager.IM.X), base.transform.rotation);
					break;
				}
			}
			// If the volley isn't finished, the animation is triggered again with another 60-step
			// lock holding SMITE, which the second switch leaves alone.
			if (CLIP <= 0)
			{
				FRAMES = 60;
				STATE = STATUS.IDLE;
			}
			else
			{
				MotherBrain.MB.PLAY_ENEMY_SFX(110);
				FRAMES = 60;
				ANIM.SetTrigger("RESMITE");
				STATE = STATUS.ANIMATION_LOCK;
				HELD_STATE = STATUS.SMITE;
			}
			break;
		}
		case STATUS.GLARE:
			MotherBrain.MB.PLAY_ENEMY_SFX(111);
			// The glare only does damage if the player is looking at the boss as it ends.
			if (AM_I_BEHELD())
			{
				GameMaster.GM.PC.TakeDMG(1, base.transform.position);
			}
			break;
		}
		// SMITE is skipped here because the first switch already chose its next state.
		switch (HELD_STATE)
		{
		case STATUS.TORNADO:
			RETURN = true;
			if (MODE == Enemy.DIFFICULTY.HARDMODE)
			{
				if (DIR == MotherBrain.DIRECTION.LEFT)
				{
					TARGET = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x - 112f, base.transform.position.y, 0f);
				}
				else
				{
					TARGET = new Vector3(GameMaster.GM.MainCamera.transform.position.x + 112f, base.transform.position.y, 0f);
				}
			}
			else
			{
				// Resets the ramp, so each non-HARDMODE tornado starts by backing away from the
				// player.
				TORNADO_SPEED = -3f;
				if (DIR == MotherBrain.DIRECTION.LEFT)
				{
					TARGET = new Vector3(GameMaster.GM.MainCamera.transform.position.x - 128f, base.transform.position.y, 0f);
				}
				else
				{
					TARGET = new Vector3(GameMaster.GM.MainCamera.transform.position.x + 128f, base.transform.position.y, 0f);
				}
			}
			STATE = STATUS.TORNADO;
			TORNADO_HAZ.SetActive(value: true);
			break;
		default:
			// After a glare, or after any HARDMODE attack, the pause is 180 to 299 steps, since
			// Random.Range leaves out its upper int bound; other non-HARDMODE attacks rest 60
			// steps.
			if (HELD_STATE == STATUS.GLARE)
			{
				FRAMES = Random.Range(180, 300);
				STATE = STATUS.IDLE;
			}
			else if (MODE == Enemy.DIFFICULTY.HARDMODE)
			{
				FRAMES = Random.Range(180, 300);
				STATE = STATUS.IDLE;
			}
			else
			{
				FRAMES = 60;
				STATE = STATUS.IDLE;
			}
			break;
		case STATUS.SMITE:
			break;
		}
	}

	private void DECIDE()
	{
		if (MODE == Enemy.DIFFICULTY.HARDMODE)
		{
			// After 20 counted hits the next choice is a side swap, not an attack; otherwise biter
			// and smite are 50/50.
			if (DMG_TAKEN >= 20)
			{
				SWAP();
				return;
			}
			DICE = Random.Range(0, 100);
			if (DICE >= 50)
			{
				CAST_BITER();
			}
			else
			{
				CAST_SMITE();
			}
		}
		else
		{
			// DICE 0–99 splits into four equal quarters: 75 and up tornado, 50 and up biter, 25
			// and up glare, lower smite.
			DICE = Random.Range(0, 100);
			if (DICE >= 75)
			{
				CAST_TORNADO();
			}
			else if (DICE >= 50)
			{
				CAST_BITER();
			}
			else if (DICE >= 25)
			{
				CAST_GLARE();
			}
			else
			{
				CAST_SMITE();
			}
		}
	}

	/// <summary>
	/// Starts the HARDMODE move: asks the anchor to SWAP_SIDE, plays the tornado animation and
	/// waits 120 steps in PRENADO before the tornado launches.
	/// </summary>
	private void SWAP()
	{
		MotherBrain.MB.PLAY_ENEMY_SFX(58);
		STATE = STATUS.PRENADO;
		HELD_STATE = STATUS.TORNADO;
		WREN_ANCHOR.GetComponent<WREN_ANCHOR>().SWAP_SIDE();
		FRAMES = 120;
		ANIM.SetBool("TORNADO", value: true);
	}

	private void CAST_SMITE()
	{
		CLIP = 4;
		MotherBrain.MB.PLAY_ENEMY_SFX(110);
		FRAMES = 60;
		ANIM.SetTrigger("SMITE");
		STATE = STATUS.ANIMATION_LOCK;
		HELD_STATE = STATUS.SMITE;
	}

	private void CAST_PILLARS()
	{
		FRAMES = 54;
		ANIM.SetTrigger("CLAP");
		STATE = STATUS.ANIMATION_LOCK;
		HELD_STATE = STATUS.PILLARS;
	}

	private void CAST_TORNADO()
	{
		MotherBrain.MB.PLAY_ENEMY_SFX(58);
		FRAMES = 52;
		ANIM.SetBool("TORNADO", value: true);
		STATE = STATUS.ANIMATION_LOCK;
		HELD_STATE = STATUS.TORNADO;
	}

	private void CAST_BITER()
	{
		// HARDMODE uses the clap animation with a 54-step lock; other modes use the snake
		// animation with 52.
		if (MODE == Enemy.DIFFICULTY.HARDMODE)
		{
			FRAMES = 54;
			ANIM.SetTrigger("CLAP");
			STATE = STATUS.ANIMATION_LOCK;
			HELD_STATE = STATUS.BITER;
		}
		else
		{
			FRAMES = 52;
			ANIM.SetTrigger("SNAKE");
			STATE = STATUS.ANIMATION_LOCK;
			HELD_STATE = STATUS.BITER;
		}
	}

	private void CAST_GLARE()
	{
		FRAMES = 72;
		ANIM.SetTrigger("GLARE");
		STATE = STATUS.ANIMATION_LOCK;
		HELD_STATE = STATUS.GLARE;
	}
}

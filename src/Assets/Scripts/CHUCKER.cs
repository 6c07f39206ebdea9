/*
 * Drives an axe-throwing enemy through a countdown state machine that uses one shared Frames
 * timer. It faces the player on spawn and waits 120 ticks in IDLE. THROW then faces the player
 * again and waits 18 ticks in COOLDOWN before the child DK_AXE is thrown, leaving the enemy in
 * ACTION until CATCH re-arms it for another 200-tick IDLE. While armed, ShieldCheck blocks hits
 * that don't come from the allowed directions, and SlideKick kills only when the player faces the
 * same way it does. When GROUND_CHECK finds no ground, FixedUpdate applies gravity instead of
 * running the state machine.
 */
using UnityEngine;

public class CHUCKER : MonoBehaviour {
    private enum OVERSTATE {
		NORMAL,
		DEAD,
		IMMUNE,
		STUNNED,
		COOLDOWN,
		ANIMATION,
		ACTION,
		KICKED,
		IDLE
	}

	/// <summary>
	/// Defaults to NORMAL until Awake sets IDLE; DEAD, NORMAL and ACTION have no case in
	/// FixedUpdate, so the timer stops in those states.
	/// </summary>
	private OVERSTATE OSTATE;

	public Animator ANIM; //animator
	private SpriteRenderer SpriteRen; //in preparation for bilateral movement
	private BoxCollider2D Coll;
	private int Frames; //an all-purpose timer for all states
	private DK_AXE AXE;
	public MotherBrain.DIRECTION DIR; //which way we's facing
	private Enemy E; //the enemy class conveys basic information such as stunframes and death states
	private float YSpeed;
	private enum ARMED_STATE {
		ARMED,
		UNARMED
	}
	private ARMED_STATE WEAPON;
	private enum GroundState { GROUNDED, FALLING }
	private GroundState GROUND;
	private void Awake() {
        E = GetComponent<Enemy>();
		ANIM = GetComponent<Animator>();
		SpriteRen = GetComponent<SpriteRenderer>();
		Coll = GetComponent<BoxCollider2D>();
		// The first throw comes after 120 fixed ticks in IDLE.
		Frames = 120;
		// The axe is the DK_AXE on the second child, so the child order in the prefab matters.
		AXE = transform.GetChild(1).GetComponent<DK_AXE>();
		//orient towards player
		if (GameMaster.GM.PC.transform.position.x > transform.position.x) {
			SpriteRen.flipX = false;
			DIR = MotherBrain.DIRECTION.RIGHT;
		}
		else {
			SpriteRen.flipX = true;
			DIR = MotherBrain.DIRECTION.LEFT;
		}
		OSTATE = OVERSTATE.IDLE;
	}

	public void SLIDE_KICK() {
		OSTATE = OVERSTATE.DEAD;
	}

	private void FixedUpdate() {
		if (GROUND == GroundState.FALLING) {
			// While falling, vertical motion replaces the state machine, and each step is snapped
			// through PixelLock.
			transform.position = MotherBrain.MB.PixelLock(transform.position + (Vector3.up * YSpeed));
			// Gravity subtracts 0.11 per tick, clamped to [-4.5, 6]: starting from 0, the fall
			// reaches the -4.5 cap after about 41 ticks.
			YSpeed = Mathf.Clamp(YSpeed - 0.11f, -4.5f, 6f);
			if (MotherBrain.MB.GROUND_CHECK(16, transform)) {
				YSpeed = 0f;
				GROUND = GroundState.GROUNDED;
			}
		}
		else {
			// Each timed state counts Frames down and moves on when it reaches 0; KICKED instead
			// counts up.
			switch (OSTATE) {
				case OVERSTATE.KICKED:
					transform.position += Vector3.up;
					Frames++;
					if (Frames >= 12) { //death after being slide kicked
						OSTATE = OVERSTATE.DEAD;
					}
					break;
				case OVERSTATE.STUNNED:
					if (Frames <= 0) { //normal after lost axe
						OSTATE = OVERSTATE.NORMAL;
					}
					else {
						Frames--;
					}
					break;
				case OVERSTATE.COOLDOWN: //axe graphically disappears and a new one is created right now
					if (Frames <= 0) {
						AXE.THROW(DIR, transform);
						OSTATE = OVERSTATE.ACTION;
					}
					else {
						Frames--;
					}
					break;
				case OVERSTATE.ANIMATION: //axe soon created
					if (Frames <= 0) {
						OSTATE = OVERSTATE.ACTION;
						AXE.THROW(DIR, transform);
					}
					else {
						Frames--;
					}
					break;
				case OVERSTATE.IDLE: //axe is in possession
					if (Frames <= 0) { //the chuck does this when he's about to throw another axe
						WEAPON = ARMED_STATE.UNARMED;
						THROW();
					}
					else {
						Frames--;
					}
					break;
			}
		}
    }
	/// <summary>
	/// Ignored once DEAD. Otherwise it re-arms and restarts IDLE with 200 ticks before the next
	/// throw.
	/// </summary>
	public void CATCH() { //baby gets his shit back
		if (OSTATE != OVERSTATE.DEAD) {
			WEAPON = ARMED_STATE.ARMED;
			ANIM.SetTrigger("CATCH");
			Frames = 200;
			OSTATE = OVERSTATE.IDLE;
		}
	}

	public void THROW() {
		AXE.transform.position = transform.position;
		if (GameMaster.GM.PC.transform.position.x > transform.position.x) {
			SpriteRen.flipX = false;
			DIR = MotherBrain.DIRECTION.RIGHT;
		}
		else {
			SpriteRen.flipX = true;
			DIR = MotherBrain.DIRECTION.LEFT;
		}
		ANIM.SetTrigger("THROW");
		Frames = 18; //one axe creation tick to make sure there are no duplicate axes
		OSTATE = OVERSTATE.COOLDOWN;
	}

	public void BallHit(JesterBall Ball) {
		// A hit that gets past the shield deals damage; a shielded hit knocks back, unless it
		// travels DOWN.
		if (!ShieldCheck(Ball.DIR)) {
			E.TAKE_DAMAGE();
		}
		else {
			if (Ball.DIR != MotherBrain.DIRECTION.DOWN) {
				E.SLIDE_KB();
			}
		}
    }

	public void FIREHIT(MotherBrain.DIRECTION D) {
		if (!ShieldCheck(D)) {
			E.TAKE_DAMAGE();
		}
		else {
			if (D != MotherBrain.DIRECTION.DOWN) {
				E.SLIDE_KB();
			}
		}
	}

	public void GROUND_CHECK() {
		if (!MotherBrain.MB.GROUND_CHECK(16,transform)) {
			GROUND = GroundState.FALLING;
		}
	}

	public void Vault(PlayerCharacter PC) {
	}

	/// <summary>
	/// Unarmed, any slide kick kills. Armed and facing LEFT, it dies only if the player also faces
	/// LEFT; facing RIGHT, it dies unless the player faces LEFT. A failed kick knocks the enemy
	/// back and reflects the player.
	/// </summary>
	public void SlideKick() {
		if (WEAPON == ARMED_STATE.UNARMED) {
			SLIDE_KICK();
			GetComponent<Enemy>().SLIDE_Death();
		}
		else {
			switch (DIR) {
				default:
					break;
				case MotherBrain.DIRECTION.LEFT:
					if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT) {
						SLIDE_KICK();
						GetComponent<Enemy>().SLIDE_Death();
					}
					else {
						GetComponent<Enemy>().SLIDE_KB();
						GameMaster.GM.PC.SLIDE_REFLECT();
					}
					break;
				case MotherBrain.DIRECTION.RIGHT:
					if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT) {
						GetComponent<Enemy>().SLIDE_KB();
						GameMaster.GM.PC.SLIDE_REFLECT();
					}
					else {
						SLIDE_KICK();
						GetComponent<Enemy>().SLIDE_Death();
					}
					break;
			}

		}
	}

	/// <summary>
	/// Example: facing RIGHT and armed, a ball with DIR RIGHT, UPRIGHT, DOWNRIGHT or UP returns
	/// false and damages; DIR LEFT returns true. SCYTHE and BLAZING ball modes return false first,
	/// whatever the stance.
	/// </summary>
	public bool ShieldCheck(MotherBrain.DIRECTION D) {
		switch (GameMaster.GM.PC.Ball.CHIME_MODE) //jester ball modes that ignore stances
		{
			case JesterBall.MODE.SCYTHE:
				return false;
			case JesterBall.MODE.BLAZING:
				return false;
		}
		if (WEAPON == ARMED_STATE.UNARMED) {//shield invalid while attacking
			return false;
		}
		else {
			switch (DIR) {
				default:
					break;
				case MotherBrain.DIRECTION.LEFT:
					switch (D) {
						case MotherBrain.DIRECTION.LEFT:
							return false;
						case MotherBrain.DIRECTION.UPLEFT:
							return false;
						case MotherBrain.DIRECTION.DOWNLEFT:
							return false;
						case MotherBrain.DIRECTION.UP:
							return false;
						default:
							return true;
					}
				case MotherBrain.DIRECTION.RIGHT:
					switch (D) {
						case MotherBrain.DIRECTION.RIGHT:
							return false;
						case MotherBrain.DIRECTION.UPRIGHT:
							return false;
						case MotherBrain.DIRECTION.DOWNRIGHT:
							return false;
						case MotherBrain.DIRECTION.UP:
							return false;
						default:
							return true;
					}
			}
		}
		// Reached only when DIR is neither LEFT nor RIGHT.
		return false;
	}
}

/*
 * Patrols an enemy back and forth along one axis in 16-unit tiles. Awake starts the patrol through
 * MovePrep, which either queues the next tile or calls TurnAround. FixedUpdate walks each tile in
 * Speed-sized steps and calls MovePrep again when a tile ends. Each turn refills the DIST_LEFT
 * budget and adds a 60-frame pause, and a ball or vault hit damages the attached Enemy and halts
 * the bird.
 */
using UnityEngine;

public class BIRD : MonoBehaviour
{
	public MotherBrain.DIRECTION DIR;

	private BIRD.STATUS STATE;

	private Animator ANIM;

	private int Turns;

	private int ToMove;

	public int FrameDelay;

	private int DelayedFrames;

	public int Speed;

	public int DIST;

	private int DIST_LEFT;

	private Enemy E;

	private void Awake()
	{
		this.ANIM = base.GetComponent<Animator>();
		this.E = base.GetComponent<Enemy>();
		// When DIR is left at the enum's default, the bird plays its static animation and, with
		// STATE still IDLE, never moves.
		if (this.DIR == default(MotherBrain.DIRECTION))
		{
			this.ANIM.SetTrigger("STATIC");
			return;
		}
		this.DIST_LEFT = this.DIST;
		this.MovePrep();
	}

	private void FixedUpdate()
	{
		switch (this.STATE)
		{
		case BIRD.STATUS.WAITING:
			this.DelayedFrames--;
			if (this.DelayedFrames <= 0)
			{
				this.STATE = BIRD.STATUS.MOVING;
			}
			return;
		case BIRD.STATUS.STUNNED:
			if (this.FrameDelay > 0)
			{
				this.FrameDelay--;
				return;
			}
			this.ANIM.SetTrigger("RECOVER");
			this.STATE = BIRD.STATUS.MOVING;
			return;
		case BIRD.STATUS.MOVING:
			break;
		default:
			return;
		}
		if (this.ToMove <= 0)
		{
			return;
		}
		// Throttles movement: with FrameDelay 2 the counter goes 0, 1, 2, so a step lands on every
		// third frame.
		if (this.DelayedFrames >= this.FrameDelay)
		{
			this.DelayedFrames = 0;
			switch (this.DIR)
			{
			case MotherBrain.DIRECTION.LEFT:
				base.transform.position -= Vector3.right * (float)this.Speed;
				break;
			case MotherBrain.DIRECTION.RIGHT:
				base.transform.position += Vector3.right * (float)this.Speed;
				break;
			case MotherBrain.DIRECTION.UP:
				base.transform.position += Vector3.up * (float)this.Speed;
				break;
			case MotherBrain.DIRECTION.DOWN:
				base.transform.position -= Vector3.up * (float)this.Speed;
				break;
			}
			// With Speed 4 a 16-unit tile takes four steps; once ToMove reaches zero or below, the
			// next tile is planned.
			this.ToMove -= this.Speed;
			if (this.ToMove <= 0)
			{
				this.STATE = BIRD.STATUS.IDLE;
				this.MovePrep();
				return;
			}
		}
		else
		{
			this.DelayedFrames++;
		}
	}

	private void MovePrep()
	{
		// Each approved tile costs 16 from DIST_LEFT, so DIST 48 allows three tiles before the
		// bird turns.
		if (this.DIST_LEFT <= 0)
		{
			this.TurnAround();
			return;
		}
		if (MotherBrain.MB.MoveCheck(base.transform.position, this.DIR, false, 16))
		{
			this.DIST_LEFT -= 16;
			this.ToMove = 16;
			this.STATE = BIRD.STATUS.MOVING;
			return;
		}
		this.TurnAround();
	}

	private void TurnAround()
	{
		this.DIST_LEFT = this.DIST;
		switch (this.DIR)
		{
		case MotherBrain.DIRECTION.LEFT:
			this.DIR = MotherBrain.DIRECTION.RIGHT;
			break;
		case MotherBrain.DIRECTION.RIGHT:
			this.DIR = MotherBrain.DIRECTION.LEFT;
			break;
		case MotherBrain.DIRECTION.UP:
			this.DIR = MotherBrain.DIRECTION.DOWN;
			break;
		case MotherBrain.DIRECTION.DOWN:
			this.DIR = MotherBrain.DIRECTION.UP;
			break;
		}
		// The first tile after a turn is queued here without MoveCheck and without charging
		// DIST_LEFT.
		this.ToMove = 16;
		this.DelayedFrames = 60;
		this.STATE = BIRD.STATUS.WAITING;
	}

	public void BallHit(JesterBall Ball)
	{
		// IDLE makes FixedUpdate return at once, and nothing in this class leaves IDLE, so a hit
		// bird stops patrolling.
		this.STATE = BIRD.STATUS.IDLE;
		this.E.TAKE_DAMAGE();
	}

	public void VaultHit()
	{
		this.STATE = BIRD.STATUS.IDLE;
		this.E.TAKE_DAMAGE();
		GameMaster.GM.PC.Vault();
	}

	private enum STATUS
	{
		IDLE,
		MOVING,
		STUNNED,
		WAITING
	}
}

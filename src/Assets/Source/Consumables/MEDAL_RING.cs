/*
 * Shows the medals earned on a level. On creation it starts just below the player and shows only
 * the medals the level earned. Each physics step then slides every icon toward its slot around the
 * ring. Once the target icon arrives, it waits 80 steps, then makes each icon's sprite transparent
 * and turns on that sprite's first child.
 */
using UnityEngine;

public class MEDAL_RING : MonoBehaviour {

	public Transform SPEED;
	public Transform TARGET;
	public Transform LONG;
	public Transform UNTOUCHABLE;
	public Transform COIN;


	/// <summary>
	/// Physics steps left in the PRE_DIE pause; set to 80 when the target icon reaches its slot.
	/// </summary>
	private int COUNTER;

	/// <summary>
	/// IDLE and OVER have no case in FixedUpdate, so nothing happens in them; Awake goes straight
	/// to GOING.
	/// </summary>
	private enum ACTIVE_STATE { IDLE, GOING, PRE_DIE, OVER}
	private ACTIVE_STATE STATUS;

	public void Awake () {
		// Starts 8 world units below the player; every icon slot is an offset from this point.
		transform.position = GameMaster.GM.PC.transform.position - Vector3.up * 8;
		if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
		{
			UNTOUCHABLE.gameObject.SetActive(GameMaster.GM.LEVEL.UNDAMAGED);
			// The coin medal needs at least 100 coins: 99 hides it and 100 shows it.
			if (GameMaster.GM.LEVEL.COINS >= 100)
				COIN.gameObject.SetActive(true);
			else
				COIN.gameObject.SetActive(false);
		}
		else
		{
			UNTOUCHABLE.gameObject.SetActive(false);
			COIN.gameObject.SetActive(false);
		}
		
		SPEED.gameObject.SetActive(GameMaster.GM.LEVEL.SPEED);
		TARGET.gameObject.SetActive(GameMaster.GM.LEVEL.TARGET_TESTED);
		LONG.gameObject.SetActive(GameMaster.GM.LEVEL.LONGSHOT);
		
		STATUS = ACTIVE_STATE.GOING;
	}

	/// <summary>
	/// Slot offsets from the ring: speed at top centre, target and long to its left and right,
	/// untouchable and coin lower at the far sides.
	/// </summary>
	private Vector3 SPEED_TAR = new Vector3(0 , 28, 0);
	private Vector3 TARGET_TAR = new Vector3(-16, 20, 0);
	private Vector3 LONG_TAR = new Vector3(16, 20, 0);
	private Vector3 TOUCH_TAR = new Vector3(-24, 4, 0);
	private Vector3 COIN_TAR = new Vector3(24 , 4, 0);

	private void FixedUpdate () {
		switch (STATUS)
		{
			case ACTIVE_STATE.GOING :
				// Only TARGET's arrival is checked, so any icon still short of its slot at that
				// moment stops where it is.
				if (TARGET.position != transform.position + TARGET_TAR)
				{
					// MoveTowards goes at most 2 units per step and never overshoots, so while the
					// ring stays put TARGET lands exactly on its slot.
					TARGET.position = Vector3.MoveTowards(TARGET.position , transform.position + TARGET_TAR , 2);
					LONG.position = Vector3.MoveTowards(LONG.position , transform.position + LONG_TAR , 2);
					SPEED.position = Vector3.MoveTowards(SPEED.position , transform.position + SPEED_TAR , 2);
					UNTOUCHABLE.position = Vector3.MoveTowards(UNTOUCHABLE.position , transform.position + TOUCH_TAR , 2);
					COIN.position = Vector3.MoveTowards(COIN.position , transform.position + COIN_TAR , 2);
					// Each visible child is put at MotherBrain.MB.PixelLock of its parent's
					// position, so the parent keeps the unrounded value for the next step.
					TARGET.GetChild(0).transform.position = MotherBrain.MB.PixelLock(TARGET.position);
					LONG.GetChild(0).transform.position = MotherBrain.MB.PixelLock(LONG.position);
					SPEED.GetChild(0).transform.position = MotherBrain.MB.PixelLock(SPEED.position);
					UNTOUCHABLE.GetChild(0).transform.position = MotherBrain.MB.PixelLock(UNTOUCHABLE.position);
					COIN.GetChild(0).transform.position = MotherBrain.MB.PixelLock(COIN.position);
				}
				else
				{
					COUNTER = 80;
					STATUS = ACTIVE_STATE.PRE_DIE;
				}
			break;
			case ACTIVE_STATE.PRE_DIE :
				COUNTER --;
				if (COUNTER <= 0)
					END();
			break;
		}
	}

	private void END()
	{
		// Setting OVER first means FixedUpdate never reaches END again.
		STATUS = ACTIVE_STATE.OVER;
		// Medals hidden in Awake get the same changes but stay unseen, because their parent object
		// is inactive.
		TARGET.GetChild(0).GetChild(0).gameObject.SetActive(true);
		LONG.GetChild(0).GetChild(0).gameObject.SetActive(true);
		SPEED.GetChild(0).GetChild(0).gameObject.SetActive(true);
		UNTOUCHABLE.GetChild(0).GetChild(0).gameObject.SetActive(true);
		COIN.GetChild(0).GetChild(0).gameObject.SetActive(true);
		TARGET.GetChild(0).GetComponent<SpriteRenderer>().color = Color.clear;
		LONG.GetChild(0).GetComponent<SpriteRenderer>().color = Color.clear;
		SPEED.GetChild(0).GetComponent<SpriteRenderer>().color = Color.clear;
		UNTOUCHABLE.GetChild(0).GetComponent<SpriteRenderer>().color = Color.clear;
		COIN.GetChild(0).GetComponent<SpriteRenderer>().color = Color.clear;
	}

}

/*
 * Shows a chest whose reward is chosen by CONTAINS, and restores it as already open on load when
 * save data marks its reward as collected. On load, collected chests go through OPENED, which
 * flips the linked cubes, disables the collider and jumps the animator to its open pose. OPEN is
 * the entry point for opening. Portal fragments hand off to DAWN_FRAGMENT, pickups play a quick
 * effect and grant at once, and every other type locks the game, calls GRANT, and runs the
 * OPEN_TIME coroutine for the animation, cube flips, dialogue and ITEM_GET display. Medal chests
 * start with their collider disabled until UNLOCK re-enables it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CHEST : MonoBehaviour {
    /* LITTLE HANDED WONDER CHEST
	 * 
	 * CHEST HAS SEVERAL VARIANTS THAT PERFORM DIFFERENT ACTIONS ON OPENING IT
	 * ALL CHESTS RESULT IN FLIPCUBES OPENING
	 * WHILE CHESTS CANNOT BE COLLECTED AFTER OPENING, ITEM REWARD - IF ANY - WILL BE CLAIMED
	 * 
	 * */
	public enum ITEM {
		NOTHING,
		CHOCOLATE,
		FRUIT,
		STAR,
		PEPPER,
		FLOUR,
		POCKET1,
		POCKET2,
		POCKET3,
		POCKET4,
		POCKET5,
		MEDAL,
		PORTAL_FRAGMENT,
		SCYTHE_DROP,
		SCYTHE_THROW,
		HP_UPGRADE,
		MAGIC_UPGRADE,
		PICKUP
	}
	/// <summary>
	/// Every switch in this class keys on CONTAINS. Values with no case in Awake (NOTHING,
	/// PORTAL_FRAGMENT, SCYTHE_THROW, HP_UPGRADE, MAGIC_UPGRADE, PICKUP) fall to the default
	/// branch, which caches the Animator and collider but sets no item sprite.
	/// </summary>
	[SerializeField]
	public ITEM CONTAINS;
	private Animator ANIM;
	private Sprite ITEM_SPRITE;
	private Collider2D COLL;
	public List <FLIP_CUBE> LB; //list of flip cubes to flip upon opening the chest
	private enum STATUS { //chest cannot be collected after opening, but pickup word will persist
		CLOSED, OPEN
	}
	
	/// <summary>
	/// Starts as CLOSED, the enum's default value; OPEN ignores every call once this is OPEN.
	/// </summary>
	private STATUS OPEN_STATE;
	/// <summary>
	/// The dialogue list is a field, so each line added in OPEN_TIME joins any earlier entries
	/// before being passed to InitiateChat.
	/// </summary>
	List<UI.Speech> Chatter = new List<UI.Speech>();

	void Awake () {
		//there are multiple chest types
		//the most common type offers a set chat by default, nullified if already claimed
		//other chests also grant an ability or item if not already collected
		switch (CONTAINS)
		{
			//MEDAL CHESTS ARE PERMANENT AND REWARD COINS
			case ITEM.MEDAL:
				COLL = GetComponent<Collider2D>();
				COLL.enabled = false; //medal chests are locked by default until challenges are completed
				ITEM_SPRITE = GameMaster.GM.UI.ITEMS[39];
				// The medal flag is stored per level, indexed by the current level ID, so the same
				// chest prefab tracks a separate medal in each level.
				if (GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LEVEL.ID].TARGET_MEDAL == SaveSystem.COLLECTABLE.COLLECTED) {
					OPENED();
				}
				break;
			case ITEM.CHOCOLATE:
				// Each collectable case uses one index for both its save slot and its sprite:
				// PEPPER checks COLLECTION[0] and shows ITEMS[0]. GRANT writes the same slot, so
				// after the chest is opened, a reload of the level takes the OPENED path.
				if (GameMaster.GM.Save.Data.COLLECTION[2] == SaveSystem.COLLECTABLE.COLLECTED) {
					OPENED();
				}
				else {
					ITEM_SPRITE = GameMaster.GM.UI.ITEMS[2];
					ANIM = GetComponent<Animator>();
				}
				break;
			case ITEM.FRUIT:
				if (GameMaster.GM.Save.Data.COLLECTION[6] == SaveSystem.COLLECTABLE.COLLECTED) {
					OPENED();
				}
				else {
					ITEM_SPRITE = GameMaster.GM.UI.ITEMS[6];
					ANIM = GetComponent<Animator>();
				}
				break;
			case ITEM.STAR:
				if (GameMaster.GM.Save.Data.COLLECTION[8] == SaveSystem.COLLECTABLE.COLLECTED) {
					OPENED();
				}
				else {
					ITEM_SPRITE = GameMaster.GM.UI.ITEMS[8];
					ANIM = GetComponent<Animator>();
				}
				break;
			case ITEM.PEPPER:
				if (GameMaster.GM.Save.Data.COLLECTION[0] == SaveSystem.COLLECTABLE.COLLECTED) {
					OPENED();
				}
				else {
					ITEM_SPRITE = GameMaster.GM.UI.ITEMS[0];
					ANIM = GetComponent<Animator>();
				}
				break;
			case ITEM.FLOUR:
				if (GameMaster.GM.Save.Data.COLLECTION[4] == SaveSystem.COLLECTABLE.COLLECTED) {
					OPENED();
				}
				else {
					ITEM_SPRITE = GameMaster.GM.UI.ITEMS[4];
					ANIM = GetComponent<Animator>();
				}
				break;
			case ITEM.POCKET1:
				if (GameMaster.GM.Save.Data.COLLECTION[10] == SaveSystem.COLLECTABLE.COLLECTED) {
					OPENED();
				}
				else {
					ITEM_SPRITE = GameMaster.GM.UI.ITEMS[10];
					ANIM = GetComponent<Animator>();
				}
				break;
			case ITEM.POCKET2:
				if (GameMaster.GM.Save.Data.COLLECTION[11] == SaveSystem.COLLECTABLE.COLLECTED) {
					OPENED();
				}
				else {
					ITEM_SPRITE = GameMaster.GM.UI.ITEMS[11];
					ANIM = GetComponent<Animator>();
				}
				break;
			case ITEM.POCKET3:
				if (GameMaster.GM.Save.Data.COLLECTION[12] == SaveSystem.COLLECTABLE.COLLECTED) {
					OPENED();
				}
				else {
					ITEM_SPRITE = GameMaster.GM.UI.ITEMS[12];
					ANIM = GetComponent<Animator>();
				}
				break;
			case ITEM.POCKET4:
				if (GameMaster.GM.Save.Data.COLLECTION[13] == SaveSystem.COLLECTABLE.COLLECTED) {
					OPENED();
				}
				else {
					ITEM_SPRITE = GameMaster.GM.UI.ITEMS[13];
					ANIM = GetComponent<Animator>();
				}
				break;
			case ITEM.POCKET5:
				if (GameMaster.GM.Save.Data.COLLECTION[14] == SaveSystem.COLLECTABLE.COLLECTED) {
					OPENED();
				}
				else {
					ITEM_SPRITE = GameMaster.GM.UI.ITEMS[14];
					ANIM = GetComponent<Animator>();
				}
				break;
			// Scythe-drop chests have no save check, so they start closed on every load.
			case ITEM.SCYTHE_DROP:
				ITEM_SPRITE = GameMaster.GM.UI.ITEMS[44];
				COLL = GetComponent<Collider2D>();
				ANIM = GetComponent<Animator>();
				break;
			default:
				ANIM = GetComponent<Animator>();
				COLL = GetComponent<Collider2D>();
				break;
		}
   }

	public void COLLECTED() {
		return;
	}

	/// <summary>
	/// Entry point for opening; the OPEN_STATE guard is checked once on entry, and in this method
	/// only the default branch sets it to OPEN.
	/// </summary>
	public void OPEN() {
		if (OPEN_STATE == STATUS.CLOSED) {
			switch (CONTAINS) {
				// Locks game state and delegates the rest to DAWN_FRAGMENT.COLLECT, returning
				// without touching the collider or OPEN_STATE.
				case ITEM.PORTAL_FRAGMENT:
					GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
					GetComponent<DAWN_FRAGMENT>().COLLECT();
					return;
				case ITEM.PICKUP:
					PICKUP_TIME();
					break;
				default:
					// The collider is disabled, the player halted and the game locked first, and
					// OPEN_STATE is set before the coroutine starts, so a second call during the
					// animation does nothing.
					GetComponent<Collider2D>().enabled = false;
					GameMaster.GM.PC.HALT_SPEED();
					GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
					OPEN_STATE = STATUS.OPEN;
					// Collection save flags are written here, before the animation. The medal flag
					// and coins are written later, inside OPEN_TIME.
					GRANT();
					StartCoroutine(OPEN_TIME());
					break;
			}
		}
	}

	/// <summary>
	/// Runs the opening sequence: the player's chest animation, then 0.4 s later the chest's OPEN
	/// trigger, then 1 s later the cube flips, jingle, per-item reward or dialogue, and finally
	/// ITEM_GET, about 1.4 s after the start.
	/// </summary>
	IEnumerator OPEN_TIME() {

		GameMaster.GM.PC.AnimTrigger("CHEST");
		if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
		{
			// When the active character is BONNIE, her ball is hidden for the sequence and brought
			// back by GO_BONNIE at the end.
			GameMaster.GM.PC.Ball.Hide(TRUE:true);
		}
		GameMaster.GM.LoadSFX(54);
		yield return new WaitForSeconds(0.4f);
		if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
		{
			ANIM.SetTrigger("OPEN");
		}
		else
		{
			ANIM.SetTrigger("OPEN");
		}
		yield return new WaitForSeconds(1f);
		foreach (FLIP_CUBE i in LB) {
			i.AUTO_OPEN();
		}
		

		GameMaster.GM.BGM.PlayJingle(41);
		// Only medal, the scythe items and the five food items have extra handling here; pocket
		// items and the rest go straight to ITEM_GET.
		switch (CONTAINS) {
			case ITEM.MEDAL:
				// This level's medal is marked collected before TARGET_COUNT() is read, and the
				// achievement is granted only if it is not already completed and the count is at
				// least 20.
				GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LEVEL.ID].TARGET_MEDAL = SaveSystem.COLLECTABLE.COLLECTED;
				if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[18] != SaveSystem.ACHIEVEMENT.COMPLETED 
					&& GameMaster.GM.Save.TARGET_COUNT() >= 20) {
					GameMaster.GM.GrantAchievement(18);
				}
				// The 50 coins are added twice: to the save's total and to the current level's
				// coin count.
				GameMaster.GM.Save.ADDCOINS(50);
				GameMaster.GM.LEVEL.Add_Coin(50);
				break;
			case ITEM.SCYTHE_DROP:	
				GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.SCYTHE_DROP);
				Chatter.Add(UI.CreateSpeech(0, 0, "HOW DID I FORGET THIS?*THIS PLACE IS REALLY*MESSING WITH MY HEAD.*AT LEAST I CAN SLAM*AGAIN.","BONNIE", 0));
				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;
			case ITEM.SCYTHE_THROW:
				Chatter.Add(UI.CreateSpeech(2, 0, "MY SCYTHE'S ENCHANTMENT!*THIS SHOULD BE ENOUGH.*TIME FOR SOME PAYBACK.", "BONNIE", 0));
				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;
			case ITEM.CHOCOLATE:
				Chatter.Add(UI.CreateSpeech(0, 0, "OH MY GOSH.*I KNOW I SHOULDN'T EAT IT.*BUT THIS divine chocolate*LOOKS TOO GOOD. . .", "", 0));
				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;
			case ITEM.FRUIT:
				Chatter.Add(UI.CreateSpeech(0, 0, "OH GOSH,*A spirit fruit?*IS-*IS THIS EDIBLE?", "", 0));
				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;
			case ITEM.STAR:
				Chatter.Add(UI.CreateSpeech(0, 0, "IS THIS?*OH COOL!*A star bean.*TOUCHING IT IS MAKING MY SKIN TINGLE.", "", 0));
				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;
			case ITEM.PEPPER:
				Chatter.Add(UI.CreateSpeech(0, 0, "WOAH,*AN ignis chili!*I BETTER NOT TOUCH MY EYES.", "", 0));
				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;
			case ITEM.FLOUR:
				Chatter.Add(UI.CreateSpeech(0, 0, "HEY!*cloud flour!*I BET SOMETHING GREAT COULD*BE MADE WITH THIS.", "", 0));
				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;
		}
		// ITEM_GET displays ITEM_SPRITE, which Awake assigns only for the medal, scythe-drop and
		// collectable cases.
		GameMaster.GM.PC.ITEM_GET(ITEM_SPRITE);
		
		if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
		{
			GameMaster.GM.PC.Ball.GO_BONNIE();
		}
	}

	/// <summary>
	/// Instant path for PICKUP chests: no game lock, coroutine, collider change or OPEN_STATE
	/// change, only hiding the chest sprite.
	/// </summary>
	private void PICKUP_TIME()
	{
		// Spawns the TICKET effect 8 units above the player, using this chest's rotation.
		Instantiate(Resources.Load<GameObject>("FX/TICKET"), GameMaster.GM.PC.transform.position + Vector3.up * 8f, transform.rotation);
		GetComponent<SpriteRenderer>().enabled = false;
		GameMaster.GM.BGM.PlayJingle(83);
		GRANT();
		GameMaster.GM.PC.ITEM_GET(ITEM_SPRITE);
	}

	/// <summary>
	/// Applies the reward's lasting effect. Collectables set their save slot, scythe items equip a
	/// pocket item, HP_UPGRADE heals by 1 and PICKUP defers to the Pickup component. MEDAL,
	/// MAGIC_UPGRADE and NOTHING do nothing here.
	/// </summary>
	private void GRANT() {
		switch (CONTAINS) {
			case ITEM.PICKUP:
				GetComponent<Pickup>().GRANT();
				break;
			case ITEM.SCYTHE_DROP:
				GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.SCYTHE_DROP);
				break;
			case ITEM.SCYTHE_THROW:
				GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.SCYTHE_THROW);
				break;
			case ITEM.HP_UPGRADE:
				GameMaster.GM.PC.Heal(1);
				break;
			case ITEM.CHOCOLATE:
				GameMaster.GM.Save.Data.COLLECTION[2] = SaveSystem.COLLECTABLE.COLLECTED;
				break;
			case ITEM.FRUIT:
				GameMaster.GM.Save.Data.COLLECTION[6] = SaveSystem.COLLECTABLE.COLLECTED;
				break;
			case ITEM.STAR:
				GameMaster.GM.Save.Data.COLLECTION[8] = SaveSystem.COLLECTABLE.COLLECTED;
				break;
			case ITEM.PEPPER:
				GameMaster.GM.Save.Data.COLLECTION[0] = SaveSystem.COLLECTABLE.COLLECTED;
				break;
			case ITEM.FLOUR:
				GameMaster.GM.Save.Data.COLLECTION[4] = SaveSystem.COLLECTABLE.COLLECTED;
				break;
			case ITEM.POCKET1:
				GameMaster.GM.Save.Data.COLLECTION[10] = SaveSystem.COLLECTABLE.COLLECTED;
				break;
			case ITEM.POCKET2:
				GameMaster.GM.Save.Data.COLLECTION[11] = SaveSystem.COLLECTABLE.COLLECTED;
				break;
			case ITEM.POCKET3:
				GameMaster.GM.Save.Data.COLLECTION[12] = SaveSystem.COLLECTABLE.COLLECTED;
				break;
			case ITEM.POCKET4:
				GameMaster.GM.Save.Data.COLLECTION[13] = SaveSystem.COLLECTABLE.COLLECTED;
				break;
			case ITEM.POCKET5:
				GameMaster.GM.Save.Data.COLLECTION[14] = SaveSystem.COLLECTABLE.COLLECTED;
				break;
		}
	}

	/// <summary>
	/// Puts an already-claimed chest straight into its final state, with no sound, dialogue or
	/// reward.
	/// </summary>
	private void OPENED() {
		//if this chest is already open, its animation should already be at its linear conclusion
		foreach (FLIP_CUBE i in LB) {
			i.AUTO_OPEN();
		}
		// Fetches the Animator itself because the collected branches in Awake call this before
		// caching ANIM.
		ANIM = GetComponent<Animator>();
		GetComponent<Collider2D>().enabled = false;
		OPEN_STATE = STATUS.OPEN;
		ANIM.SetTrigger("AUTO_OPEN");
	}

	/// <summary>
	/// Enables the collider cached in Awake, which is assigned only for medal, scythe-drop and
	/// default chests, and fires the UNLOCK animation.
	/// </summary>
	public void UNLOCK() {
		if (CONTAINS == ITEM.MEDAL) {
			// Only medal chests activate their first child object when unlocked.
			transform.GetChild(0).gameObject.SetActive(true);
		}
		ANIM = GetComponent<Animator>();
		COLL.enabled = true;
		ANIM.SetTrigger("UNLOCK");
	}
}

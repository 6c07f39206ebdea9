/*
 * Fills one save-slot button from the save file for its slot. OnEnable and DELETED pick the mode
 * from the deploy platform and call Setup. Setup reads PS{n}.syr from the persistent data path
 * when it exists and sets Icons from the data: character portrait, completion sprite, progress
 * badges and a demo lock. Otherwise it shows the slot as empty. GetPercent turns the save into a
 * completion percentage.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class SAVE_BUTTON : MonoBehaviour
{
	public SaveSystem.Slot SaveSlot;

	public List<SpriteRenderer> Icons;

	private string ID;

	private bool Empty;

	private int TSlot;

	private float PERCENT;

	private void OnEnable()
	{
		switch (GameMaster.GM.DEPLOY_PLATFORM)
		{
		case GameMaster.PLATFORM.DEMO:
		{
			this.Setup(true);
			break;
		}
		case GameMaster.PLATFORM.PAX_DEMO:
		{
			// This demo always shows the slot as empty and never reads the file.
			this.Icons[1].gameObject.SetActive(false);
			this.Icons[0].sprite = null;
			this.Icons[3].sprite = GameMaster.GM.UI.HudSprites[101];
			base.transform.GetChild(0).gameObject.SetActive(false);
			break;
		}
		default:
		{
			this.Setup(false);
			break;
		}
		}
	}

	public void DELETED()
	{
		if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
		{
			this.Setup(true);
			return;
		}
		this.Setup(false);
	}

	public void Setup(bool DEMO)
	{
		// Clears any earlier demo lock before re-reading, so a slot refreshed after deletion is
		// usable again.
		base.GetComponent<UIButton>().DISABLE_BUTTON(false);
		this.Icons[2].gameObject.SetActive(false);
		switch (this.SaveSlot)
		{
		case SaveSystem.Slot.Slot1:
			this.ID = "1";
			break;
		case SaveSystem.Slot.Slot2:
			this.ID = "2";
			break;
		case SaveSystem.Slot.Slot3:
			this.ID = "3";
			break;
		}
		// SaveSlot maps to the file name, for example Slot2 reads PS2.syr; the binder resolves the
		// stored types for BinaryFormatter.
		if (System.IO.File.Exists(Application.persistentDataPath + "/PS" + this.ID + ".syr"))
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			binaryFormatter.Binder = new SaveSystem.SaveBinder();
			System.IO.FileStream fileStream = System.IO.File.Open(Application.persistentDataPath + "/PS" + this.ID + ".syr", System.IO.FileMode.Open);
			PlayerData playerData = (PlayerData)binaryFormatter.Deserialize(fileStream);
			fileStream.Close();
			if (playerData.PlayerStats.CHOSEN_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
			{
				this.Icons[0].sprite = GameMaster.GM.UI.HudSprites[102];
			}
			else
			{
				this.Icons[0].sprite = GameMaster.GM.UI.HudSprites[104];
			}
			// HudSprites indices 0 to 100 are indexed directly by the rounded percent, while 101
			// is the empty-slot sprite.
			this.Icons[3].sprite = GameMaster.GM.UI.HudSprites[Mathf.RoundToInt(this.GetPercent(playerData))];
			if (Mathf.RoundToInt(this.GetPercent(playerData)) >= 100)
			{
				this.Icons[3].transform.GetChild(0).gameObject.SetActive(true);
			}
			else
			{
				this.Icons[3].transform.GetChild(0).gameObject.SetActive(false);
			}
			if (playerData.PlayerStats.LEVELS[24].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
			{
				this.Icons[1].gameObject.SetActive(true);
			}
			if (playerData.PlayerStats.Quests[16] == SaveSystem.Quest.QUESTCOMPLETE)
			{
				this.Icons[1].transform.GetChild(0).gameObject.SetActive(true);
			}
			if (playerData.PlayerStats.NON_NPC_QUESTS[4] == SaveSystem.Quest.QUESTCOMPLETE)
			{
				this.Icons[1].transform.GetChild(1).gameObject.SetActive(true);
			}
			// In demo builds, a save that has completed level index 6 gets a disabled button with
			// the lock icon shown.
			if (DEMO && playerData.PlayerStats.LEVELS[6].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
			{
				this.DEMO_LOCK();
			}
			base.transform.GetChild(0).gameObject.SetActive(true);
			return;
		}
		this.Icons[1].gameObject.SetActive(false);
		this.Icons[0].sprite = null;
		this.Icons[3].sprite = GameMaster.GM.UI.HudSprites[101];
		base.transform.GetChild(0).gameObject.SetActive(false);
	}

	private void DEMO_LOCK()
	{
		base.GetComponent<UIButton>().DISABLE_BUTTON(true);
		this.Icons[2].gameObject.SetActive(true);
	}

	private float GetPercent(PlayerData data)
	{
		// Each call starts from zero.
		this.PERCENT = 0f;
		using (List<SaveSystem.LEVEL>.Enumerator enumerator = data.PlayerStats.LEVELS.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				SaveSystem.LEVEL level = enumerator.Current;
				SaveSystem.LEVEL.STATE completionstate = level.COMPLETIONSTATE;
				// A level counts 0.5 when its state is neither the default nor INCOMPLETE, and
				// each of its six collectibles adds 0.208, so a fully finished level gives 1.748.
				if (completionstate != default(SaveSystem.LEVEL.STATE) && completionstate != SaveSystem.LEVEL.STATE.INCOMPLETE)
				{
					this.PERCENT += 0.5f;
				}
				if (level.SPEED_MEDAL == SaveSystem.COLLECTABLE.COLLECTED)
				{
					this.PERCENT += 0.208f;
				}
				if (level.TARGET_MEDAL == SaveSystem.COLLECTABLE.COLLECTED)
				{
					this.PERCENT += 0.208f;
				}
				if (level.LONGSHOT_MEDAL == SaveSystem.COLLECTABLE.COLLECTED)
				{
					this.PERCENT += 0.208f;
				}
				if (level.SECONDROSE == SaveSystem.COLLECTABLE.COLLECTED)
				{
					this.PERCENT += 0.208f;
				}
				if (level.FIRSTROSE == SaveSystem.COLLECTABLE.COLLECTED)
				{
					this.PERCENT += 0.208f;
				}
				if (level.THIRDROSE == SaveSystem.COLLECTABLE.COLLECTED)
				{
					this.PERCENT += 0.208f;
				}
			}
		}
		using (List<SaveSystem.COLLECTABLE>.Enumerator enumerator2 = data.PlayerStats.BOOKS.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				if (enumerator2.Current == SaveSystem.COLLECTABLE.COLLECTED)
				{
					this.PERCENT += 0.208f;
				}
			}
		}
		using (List<SaveSystem.COLLECTABLE>.Enumerator enumerator2 = data.PlayerStats.SWORDS.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				if (enumerator2.Current == SaveSystem.COLLECTABLE.COLLECTED)
				{
					this.PERCENT += 0.208f;
				}
			}
		}
		using (List<SaveSystem.COLLECTABLE>.Enumerator enumerator2 = data.PlayerStats.SOULS.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				if (enumerator2.Current == SaveSystem.COLLECTABLE.COLLECTED)
				{
					this.PERCENT += 0.208f;
				}
			}
		}
		// Books, swords and souls each add 0.208, then a flat 0.12 is added.
		this.PERCENT += 0.12f;
		if (this.PERCENT >= 100f)
		{
			GameMaster.GM.GrantElite(2);
			return 100f;
		}
		// Capping at 99 keeps 99.6 from rounding up to 100, so only a real 100 shows the
		// full-completion marker and grants elite 2.
		if (this.PERCENT >= 99f)
		{
			return 99f;
		}
		return Mathf.Clamp(this.PERCENT, 0f, 100f);
	}
}

/*
 * Animates a character portrait by switching its SpriteRenderer among four sprites for the current
 * expression: mouth open or closed, each with eyes open or blinking. Each FixedUpdate, while
 * GameMaster.GM.UI.QUERY_KEYBOARD() is true and the reported speaker equals ID, the portrait picks
 * up the reported emote, reloads that expression's sprites and flips the mouth every 12 steps.
 * When the query is false, an open mouth is closed. A separate countdown drives blinking, and
 * END_TALK forces a closed mouth with open eyes.
 */
using System;
using UnityEngine;

public class INGAME_PORTRAIT : MonoBehaviour
{
	private void Awake()
	{
		this.SR = base.GetComponent<SpriteRenderer>();
		// Starts on expression 0 of this ID's character entry, so GameMaster.GM.UI.PORTS must
		// already be filled when Awake runs.
		this.OPEN_BLINK = GameMaster.GM.UI.PORTS.CHARACTERS[this.ID].EXPRESSIONS[0].OPEN_BLINK;
		this.CLOSED_BLINK = GameMaster.GM.UI.PORTS.CHARACTERS[this.ID].EXPRESSIONS[0].CLOSED_BLINK;
		this.OPEN_MOUTH = GameMaster.GM.UI.PORTS.CHARACTERS[this.ID].EXPRESSIONS[0].OPEN_MOUTH;
		this.CLOSED_MOUTH = GameMaster.GM.UI.PORTS.CHARACTERS[this.ID].EXPRESSIONS[0].CLOSED_MOUTH;
		this.CUR_EXP = 0;
	}

	private void FixedUpdate()
	{
		this.SPEAKER = GameMaster.GM.UI.SPEAKER_QUERY();
		if (GameMaster.GM.UI.QUERY_KEYBOARD() && this.SPEAKER == this.ID)
		{
			this.EXP = GameMaster.GM.UI.EMOTE_QUERY();
			if (this.CUR_EXP != this.EXP && this.SPEAKER == this.ID)
			{
				this.CUR_EXP = this.EXP;
				this.OPEN_BLINK = GameMaster.GM.UI.PORTS.CHARACTERS[this.ID].EXPRESSIONS[this.CUR_EXP].OPEN_BLINK;
				this.CLOSED_BLINK = GameMaster.GM.UI.PORTS.CHARACTERS[this.ID].EXPRESSIONS[this.CUR_EXP].CLOSED_BLINK;
				this.OPEN_MOUTH = GameMaster.GM.UI.PORTS.CHARACTERS[this.ID].EXPRESSIONS[this.CUR_EXP].OPEN_MOUTH;
				this.CLOSED_MOUTH = GameMaster.GM.UI.PORTS.CHARACTERS[this.ID].EXPRESSIONS[this.CUR_EXP].CLOSED_MOUTH;
				switch (this.FACE_STATE)
				{
				case INGAME_PORTRAIT.FACE.CLOSED_NORMAL:
					this.SR.sprite = this.CLOSED_MOUTH;
					break;
				case INGAME_PORTRAIT.FACE.OPEN_NORMAL:
					this.SR.sprite = this.OPEN_MOUTH;
					break;
				case INGAME_PORTRAIT.FACE.CLOSED_BLINKING:
					this.SR.sprite = this.CLOSED_BLINK;
					break;
				case INGAME_PORTRAIT.FACE.OPEN_BLINK:
					this.SR.sprite = this.OPEN_BLINK;
					break;
				}
			}
			// MOUTH_DEL starts at 0, so the first speaking step goes to -1 and toggles
			// immediately; after that the mouth flips every 12 steps.
			this.MOUTH_DEL--;
			if (this.MOUTH_DEL <= 0)
			{
				this.MOUTH_DEL = 12;
				this.MOUTH_TOGGLE();
			}
		}
		else if (this.FACE_STATE == INGAME_PORTRAIT.FACE.OPEN_NORMAL && !GameMaster.GM.UI.QUERY_KEYBOARD())
		{
			this.FACE_STATE = INGAME_PORTRAIT.FACE.CLOSED_NORMAL;
			this.SR.sprite = this.CLOSED_MOUTH;
		}
		else if (this.FACE_STATE == INGAME_PORTRAIT.FACE.OPEN_BLINK && !GameMaster.GM.UI.QUERY_KEYBOARD())
		{
			this.FACE_STATE = INGAME_PORTRAIT.FACE.CLOSED_BLINKING;
			this.SR.sprite = this.CLOSED_BLINK;
		}
		// BLINK_COUNTER also starts at 0, so the first step triggers a blink.
		this.BLINK_COUNTER--;
		if (this.BLINK_COUNTER <= 0)
		{
			this.Blink();
		}
	}

	/// <summary>
	/// Flips only the mouth half of FACE_STATE and leaves the eyes as they are.
	/// </summary>
	public void MOUTH_TOGGLE()
	{
		switch (this.FACE_STATE)
		{
		case INGAME_PORTRAIT.FACE.CLOSED_NORMAL:
			this.FACE_STATE = INGAME_PORTRAIT.FACE.OPEN_NORMAL;
			this.SR.sprite = this.OPEN_MOUTH;
			return;
		case INGAME_PORTRAIT.FACE.OPEN_NORMAL:
			this.FACE_STATE = INGAME_PORTRAIT.FACE.CLOSED_NORMAL;
			this.SR.sprite = this.CLOSED_MOUTH;
			return;
		case INGAME_PORTRAIT.FACE.CLOSED_BLINKING:
			this.FACE_STATE = INGAME_PORTRAIT.FACE.OPEN_BLINK;
			this.SR.sprite = this.OPEN_BLINK;
			return;
		case INGAME_PORTRAIT.FACE.OPEN_BLINK:
			this.FACE_STATE = INGAME_PORTRAIT.FACE.CLOSED_BLINKING;
			this.SR.sprite = this.CLOSED_BLINK;
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Eyes stay shut for 10 to 13 steps and open for 100 to 239, because the integer Random.Range
	/// excludes its max. The mouth state is kept.
	/// </summary>
	private void Blink()
	{
		switch (this.FACE_STATE)
		{
		case INGAME_PORTRAIT.FACE.CLOSED_NORMAL:
			this.SR.sprite = this.CLOSED_BLINK;
			this.BLINK_COUNTER = UnityEngine.Random.Range(10, 14);
			this.FACE_STATE = INGAME_PORTRAIT.FACE.CLOSED_BLINKING;
			return;
		case INGAME_PORTRAIT.FACE.OPEN_NORMAL:
			this.SR.sprite = this.OPEN_BLINK;
			this.BLINK_COUNTER = UnityEngine.Random.Range(10, 14);
			this.FACE_STATE = INGAME_PORTRAIT.FACE.OPEN_BLINK;
			return;
		case INGAME_PORTRAIT.FACE.CLOSED_BLINKING:
			this.SR.sprite = this.CLOSED_MOUTH;
			this.BLINK_COUNTER = UnityEngine.Random.Range(100, 240);
			this.FACE_STATE = INGAME_PORTRAIT.FACE.CLOSED_NORMAL;
			return;
		case INGAME_PORTRAIT.FACE.OPEN_BLINK:
			this.SR.sprite = this.OPEN_MOUTH;
			this.BLINK_COUNTER = UnityEngine.Random.Range(100, 240);
			this.FACE_STATE = INGAME_PORTRAIT.FACE.OPEN_NORMAL;
			return;
		default:
			return;
		}
	}

	public void END_TALK()
	{
		// Eyes are reset too, and the next countdown expiry then starts a fresh blink.
		this.FACE_STATE = INGAME_PORTRAIT.FACE.CLOSED_NORMAL;
		this.SR.sprite = this.CLOSED_MOUTH;
	}

	public int ID;

	private int CUR_EXP;

	private SpriteRenderer SR;

	private Sprite OPEN_BLINK;

	private Sprite CLOSED_BLINK;

	private Sprite OPEN_MOUTH;

	private Sprite CLOSED_MOUTH;

	private int SPEAKER;

	private int EXP;

	private INGAME_PORTRAIT.TextSpeed TXT;

	private INGAME_PORTRAIT.FACE FACE_STATE;

	private int BLINK_COUNTER;

	private int MOUTH_DEL;

	/// <summary>
	/// Each state pairs a mouth value with an eye value, and each state maps to exactly one of the
	/// four cached sprites.
	/// </summary>
	private enum FACE
	{
		CLOSED_NORMAL,
		CLOSED_BLINKING,
		OPEN_NORMAL,
		OPEN_BLINK
	}

	private enum TextSpeed
	{
		FiveFrame,
		FourFrame,
		ThreeFrame,
		TwoFrame,
		OneFrame,
		NoFrame,
		INSTANT
	}
}

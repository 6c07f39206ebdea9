/*
 * Supplies speech for three named non-player characters and starts it through the game's UI. Awake
 * caches sibling components and turns the inspector-chosen NAME into the speaker string. Chat and
 * BONNIE_CHAT each clear the shared Chatter list and add at most one line, chosen by character
 * and, for Chat, by the stage stored in save quest slot 42. Each then passes the list to
 * GameMaster.GM.UI.InitiateChat. Awake has to run before either chat method, because until then
 * NameString is null and every line goes out with no speaker name.
 */
using System.Collections.Generic;
using UnityEngine;

public class ACOLYTE : MonoBehaviour
{
	public enum NAMED {ZARYN, XEROS, PRIZZ}
	public NAMED NAME;
	string NameString;
	/// <summary>
	/// Both chat methods reuse this one list; clearing it first stops a line from an earlier
	/// conversation being sent again with the new one.
	/// </summary>
	List<UI.Speech> Chatter = new List<UI.Speech>();
	Interactable Int;
	NPC NPCSettings;
	int QID;
	/// <summary>
	/// Passed as the first argument of every CreateSpeech call here. The three characters share it
	/// and differ only in speaker name and the last argument.
	/// </summary>
	int ID = 43;
	int DICE;
	bool Greeted;
	bool GenericSaid;
	bool Evented;
	Animator Anim;

	void Awake()
	{
		Int = GetComponent<Interactable>();
		Anim = GetComponent<Animator>();
		NPCSettings = GetComponent<NPC>();
		// NAME is read only here, so changing it after Awake leaves NameString at the old speaker.
		// The switch covers all three enum values; any other integer cast into NAME leaves
		// NameString null.
		switch(NAME)
		{
			case NAMED.XEROS: NameString = "XEROS"; return;
			case NAMED.ZARYN: NameString = "ZARYN"; return;
			case NAMED.PRIZZ: NameString = "PRIZZ"; return;
			default: return;
		}
	}

	Animator EmoteAnim;

	/// <summary>
	/// Unlike Chat, this ignores quest progress: each character always says one fixed line. The
	/// final CreateSpeech argument stays tied to the character, 4 for XEROS, 3 for ZARYN and 7 for
	/// PRIZZ, matching the values used in Chat.
	/// </summary>
	public void BONNIE_CHAT()
	{
		Chatter.Clear();
		switch(NAME)
		{
			case NAMED.XEROS: Chatter.Add(UI.CreateSpeech(ID, 0, "KEEP ME FREE OF YOUR*BUSINESS, UNDERWORLDER.", NameString, 4)); break;
			case NAMED.ZARYN: Chatter.Add(UI.CreateSpeech(ID, 0, "BE RESPECTFUL.*YOU TREAD IN THE TEMPLE OF*A SCALE.", NameString, 3)); break;
			case NAMED.PRIZZ: Chatter.Add(UI.CreateSpeech(ID, 0, "I WANT TO EXPERIENCE THE*RESORTS MYSELF.*THEY LOOK SO FUN FROM UP*HERE.", NameString, 7)); break;
			default: break;
		}
		// Chatter is handed over even when no case added a line.
		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}

	/// <summary>
	/// Chooses a line with two switches: the outer one on the character, the inner one on the save
	/// data's stage for quest slot 42, with one line per stage from STAGE1 to QUESTCOMPLETE.
	/// </summary>
	public void Chat()
	{
		Chatter.Clear();
		switch(NAME)
		{
			case NAMED.XEROS:
				// All three characters read the same quest slot, so their lines advance together.
				// For example, at STAGE3 XEROS says "IMPRESSIVE." while PRIZZ gets the line about
				// both eyes; a stage value with no case here adds nothing.
				switch(GameMaster.GM.Save.Data.Quests[42])
				{
					case SaveSystem.Quest.STAGE1: Chatter.Add(UI.CreateSpeech(ID, 0, "LEAVE ME, UNDERWORLDER.*UNLESS YOU WISH TO HELP*CONVINCE FIONE THERE IS*NOTHING GOOD WAITING IN YOUR*WORLD.", NameString, 4)); break;
					case SaveSystem.Quest.STAGE2: Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD LUCK.", NameString, 4)); break;
					case SaveSystem.Quest.STAGE3: Chatter.Add(UI.CreateSpeech(ID, 0, "IMPRESSIVE.", NameString, 4)); break;
					case SaveSystem.Quest.STAGE4: Chatter.Add(UI.CreateSpeech(ID, 0, "IF WE ARE TO DIE,*THEN WE DIE.*I AM NOT CONCERNED.* *METEOR OR NO, MY FATE IS*WRITTEN.", NameString, 4)); break;
					case SaveSystem.Quest.STAGE5: Chatter.Add(UI.CreateSpeech(ID, 0, "YOU DEFEATED THE GRAVEN AND*SAVED OUR TEMPLE.*MY THANKS, UNDERWORLDER.", NameString, 4)); break;
					case SaveSystem.Quest.QUESTCOMPLETE: Chatter.Add(UI.CreateSpeech(ID, 0, "SHOULD TROUBLE FIND YOU,*SEEK US OUT.*WE WILL REPAY OUR DEBT.", NameString, 4)); break;
					default: break;
				}
				break;
			case NAMED.ZARYN:
				switch(GameMaster.GM.Save.Data.Quests[42])
				{
					case SaveSystem.Quest.STAGE1: Chatter.Add(UI.CreateSpeech(ID, 0, "YOU COME IN THE WAKE OF*GRAVEN.*AM I TO TRUST YOU ARE AGAINST*THEM?", NameString, 3)); break;
					case SaveSystem.Quest.STAGE2: Chatter.Add(UI.CreateSpeech(ID, 0, "RECOVER THE LOST EYES BEFORE*THE GRAVEN AND YOU WILL HAVE*YOUR AUDIENCE.* *AS AN ASIDE, IF YOU COULD*CLOSE YOUR GATE BEFORE*FIONE SNEAKS THROUGH, THAT*WOULD BE APPRECIATED.", NameString, 3)); break;
					case SaveSystem.Quest.STAGE3: Chatter.Add(UI.CreateSpeech(ID, 0, "BE RESPECTFUL.*YOU ARE TO MEET A SCALE.*EMBRACE THIS HONOR WITH PRIDE.", NameString, 3)); break;
					case SaveSystem.Quest.STAGE4: Chatter.Add(UI.CreateSpeech(ID, 0, "SO THOSE GRAVEN HAD ANOTHER*TRICK UP THEIR VILE SLEEVES.*I WILL PREPARE EVACUATIONS.* *ZEAL WILL ATTEND YOU IN*TRYING TO STOP THE GRAVEN.", NameString, 3)); break;
					case SaveSystem.Quest.STAGE5: Chatter.Add(UI.CreateSpeech(ID, 0, "NOT ONLY HAVE YOU DEFEATED*THE GRAVEN, BUT ALSO SAVED OUR* astral temple.*YOU HAVE MY THANKS.*blindgaze WISHES TO MEET*WITH YOU.", NameString, 3)); break;
					case SaveSystem.Quest.QUESTCOMPLETE: Chatter.Add(UI.CreateSpeech(ID, 0, "WE OWE YOU A DEBT.*I WILL NOT FORGET IT.", NameString, 3)); break;
					default: break;
				}
				break;
			case NAMED.PRIZZ:
				switch(GameMaster.GM.Save.Data.Quests[42])
				{
					case SaveSystem.Quest.STAGE1: Chatter.Add(UI.CreateSpeech(ID, 0, "WOAH!*SOMEONE FROM THE underworld!*ARE YOU CHASING THOSE GRAVEN?* *THEY ESCAPED BEFORE WE COULD*CATCH THEM.*I CAN'T BELIEVE THE GATE*IS REALLY BACK AGAIN. . .*I HOPE FIONE DOESN'T USE IT.", NameString, 7));
					break;
					case SaveSystem.Quest.STAGE2:
					Chatter.Add(UI.CreateSpeech(ID, 0, "YOU ARE TRYING TO GET AN*AUDIENCE WITH BLINDGAZE?*BE CAREFUL IN THOSE OLD*TEMPLE RUINS.", NameString, 7)); break;
					case SaveSystem.Quest.STAGE3:
					Chatter.Add(UI.CreateSpeech(ID, 0, "YOU BROUGHT BACK BOTH EYES?*WOW.*I BET ZEAL IS ALL KINDS OF*JEALOUS.*HE HAS BEEN WANTING TO DO THAT*FOR AGES, BUT ZARYN WOULDN'T*LET HIM.", NameString, 7)); break;
					case SaveSystem.Quest.STAGE4:
					Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T WANT TO LEAVE.*NOT ANYMORE.*THIS IS THE ONLY HOME I'VE*KNOWN.*PLUS,*I CAN'T LEAVE BLINDGAZE TO*FACE IT ALONE.*I'LL STAY HERE WITH HER.", NameString, 7)); break;
					case SaveSystem.Quest.STAGE5:
					Chatter.Add(UI.CreateSpeech(ID, 0, "YOU SAVED BLINDGAZE AND OUR*HOME.*THANK YOU SO MUCH.* *I REALLY DIDN'T WANT TO STAY*HERE AND DIE.*THOUGH,*IT WAS THE RIGHT THING TO DO.", NameString, 7));
					break;
					case SaveSystem.Quest.QUESTCOMPLETE:
					Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE A HERO TO US NOW, YOU*KNOW.*WHAT ARE YOU GOING TO DO NOW?*A VACATION?", NameString, 7)); break;
					default: break;
				}
				break;
		}
		// Placed after the switch, so every branch, including one that added nothing, ends with
		// the same InitiateChat call.
		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}
}

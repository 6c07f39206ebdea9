/*
 * Runs a caretaker NPC's conversations and places it at a random spot each time it wakes. Chat
 * turns the NPC to the player and picks a script from the save. An INACTIVE entry at its own ID
 * plays the introduction and sets STAGE0. Otherwise the dating-advice event plays if it is due, or
 * else a dice roll made at the first greeting picks idle lines whose pool depends on whether quest
 * 41 has started. Every script goes to the shared UI chat as a list of speech lines.
 */
using UnityEngine;
using System.Collections.Generic;

public class PARSLEY : MonoBehaviour
{
    int ID = 13;
    string NameString = "PARSLEY";
    Interactable Int;
    NPC NPCSettings;
    List<UI.Speech> Chatter = new List<UI.Speech>();
    int QID;
    public enum EVENT_STATUS : int
    {
        OPEN, EVENTED
    }
    public EVENT_STATUS E_STATE;
    int DICE;
    bool Greeted = false;
    bool GenericSaid = false;
    bool Evented = false;
    Animator Anim, EmoteAnim;
    NPC.QuestionState Question;
    bool QYes, QNo;

    /// <summary>
    /// SpawnCheck here only repositions the NPC; it never deactivates it.
    /// </summary>
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }

    void QuestionReset()
    {
        QYes = false; QNo = false;
    }

    /// <summary>
    /// Chatter is cleared first because Meet, NormalLoop and DATING_ADVICE only append. The
    /// introduction path skips the dice roll, so DICE is fixed on the first talk after it.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();

        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            Meet();
        }
        else
        {
            if (!Greeted)
            {
                DICE = Random.Range(0, 100);
                Greeted = true;
            }

            // Evented is set before FireEvent, so the event is tried at most once per component
            // lifetime. E_STATE and the saved collectable guard it as well.
            if (EventCheck() == true && Evented == false) { Evented = true; FireEvent(); }
            else NormalLoop();
        }
    }

    /// <summary>
    /// Ignores quest state and clears Chatter itself, but unlike Chat it does not turn the NPC
    /// toward the player.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        // LINE 01
        Chatter.Add(UI.CreateSpeech(2, 0, "SUP OLD LADY.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BONNIE?*SO GOOD TO SEE YOU AGAIN.*HAVE YOU BEEN WELL?", NameString, 5));
        // LINE 03
        Chatter.Add(UI.CreateSpeech(2, 9, "CAN'T COMPLAIN.*YOU SURE GOT OLD.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HA!*AS HAVE YOU DEAR.*HOW'S YOUR HEARING?", NameString, 5));
        // LINE 05
        Chatter.Add(UI.CreateSpeech(2, 0, "BETTER THAN EVER.*HOW'S CLAIRE?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE'S DOING WELL.*YOU KNOW SHE LIT UP WHEN*SHE HEARD YOU WERE BACK.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU SHOULD SEE HER.", NameString, 5));
        // LINE 06
        Chatter.Add(UI.CreateSpeech(2, 0, "KNOWING HER SHE'S PROBABLY*OUT THERE TRYING TO FIND*ME.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(2, 7, "HONESTLY,*ALL THE UNGIFTED I KNOW ARE*SOMETHING ELSE.", "BONNIE", 6));
        // LINE 08
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S NICE SEEING YOU AGAIN,*BONNIE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 9, "YEAH.*YOU TOO PARSLEY.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }

    /// <summary>
    /// Draws from two pools keyed on quest 41. While it is INACTIVE, DICE splits at 66 and 33 into
    /// three single lines; afterwards it splits at 50 into two pairs. For example, DICE 60 gives
    /// the sunrise line before quest 41 starts and the cooking pair after.
    /// </summary>
    public void NormalLoop()
    {
        if (GameMaster.GM.Save.Data.Quests[41] == SaveSystem.Quest.INACTIVE)
        {
            if (DICE >= 66)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO, YOUNG ONE.*HAVE YOU COME TO PAY TRIBUTE*TO OATHBIND?", NameString, 5));
            }
            else if (DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT A LOVELY DAY TO BE ALIVE.*DID YOU TAKE A MOMENT TO*APPRECIATE THE SUNRISE?*IT WAS BREATHTAKING.", NameString, 5));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD DAY.*I PRAY THINGS ARE GOING WELL*FOR YOU.", NameString, 5));
            }
        }
        else
        {
            if (DICE >= 50)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE BEEN COOKING FOR OATHBIND.*DO YOU HAVE ANY IDEA HOW*MUCH SHE EATS?", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "PROTEIN THIS, PROTEIN THAT.*AT THIS RATE I'LL NEED TO*GET ACOLYTES TO HELP.", NameString, 5));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "YOU DID A WONDERFUL THING*RETURNING THE LAST OF THE*OATHBLADES.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "MOST ASSUREDLY, OUR FUTURE*IS BRIGHTENED WITH A SCALE*AT OUR SIDE ONCE MORE.", NameString, 5));
            }
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Setting STAGE0 routes every later talk to the dice and event branch.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELCOME TO OATH'S REST,*YOUNG ONE.",NameString,5));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT IS THIS PLACE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT IS SAID THAT THE SCALE*OATHBIND SACRIFICED HERSELF*HERE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FRAGMENTED HERSELF INTO*COUNTLESS BLADES TO BE*WIELDED AGAINST THE GRAVEN*AND THEIR HATEFUL MASTER.*I COME AND TAKE CARE OF THIS*PLACE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHILE THE OATHEN REVERE IT AND*MAKE PILGRIMAGES HERE,*THEY DON'T THINK TO KEEP THE*PLACE TIDY, YOU SEE.*IF THIS WERE THE PLACE I WAS*TO REST FOREVER, I WOULDN'T*WANT IT TO BECOME A MESS.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S THOUGHTFUL OF YOU.*I'M BELLE BY THE WAY.*NICE TO MEET YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PARSLEY.*PLEASE DO TREAD RESPECTFULLY*IN THIS PLACE.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Returns true only while quest 17 is exactly STAGE1 and DATING_ADVICE slot 7 is not
    /// COLLECTED, and never once E_STATE is EVENTED.
    /// </summary>
    public bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED) return false;
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[7] != SaveSystem.COLLECTABLE.COLLECTED) return true;
        return false;
    }

    /// <summary>
    /// Hides child 0 only when the quest helper option is ON; any other toggle value matches no
    /// case and leaves it visible.
    /// </summary>
    void FireEvent()
    {
        var Q = GameMaster.GM.Save.PlayerOptions.QUEST_HELPER;
        switch (Q)
        {
            case SaveSystem.TOGGLE.ON:
                this.transform.GetChild(0).gameObject.SetActive(false);
                break;
        }
        
        // The event is marked in E_STATE and in the save before the lines are queued. From then on
        // EventCheck returns false, and the saved collectable keeps it false after a reload.
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[7] != SaveSystem.COLLECTABLE.COLLECTED)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.DATING_ADVICE[7] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }
    }

    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "HELLO PARSLEY.*HOW ARE YOU DOING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST ANOTHER DAY IN PARADISE.*WHAT IS IT YOU ARE WANTING TO*ASK?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "WELL. . .*A FRIEND OF MINE IS WANTING TO*TRY AND PUT HIMSELF OUT THERE*AGAIN.*HE'S SCARED THOUGH, I THINK,*AND WANTS ADVICE,*SO I'M GOING AROUND ASKING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SUCH A KIND HEART.*HE SHOULD NOT WORRY.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TELL HIM TO BE HIMSELF AND*ENJOY FULLY THE MOMENTS*OF HIS LIFE, BE THEY*ALONE OR WITH OTHERS.*SO LONG AS YOU ARE YOUR TRUE*SELF, YOU HAVE NOTHING LEFT TO*DOUBT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "THAT MAY BE TOO COMPLICATED*FOR HIM.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST TELL HIM TO SHUT IT AND*ASK HER OUT ALREADY THEN.*MY BEST WISHES TO YOUR FRIEND.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears Chatter and records the answer; the flag stays set until QuestionReset.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Yes == true) QYes = true;
        else QNo = true;
    }

    /// <summary>
    /// Flips a coin: values 50..99 of 0..99 send the NPC to an integer x in 512..711, otherwise to
    /// one in -64..127. The y is always -32 and z is 0.
    /// </summary>
    public void SpawnCheck()
    {
        if (Random.Range(0, 100) >= 50) transform.position = new Vector3(Random.Range(512, 712), -32, 0);
        else transform.position = new Vector3(Random.Range(-64, 128), -32, 0);
    }
}

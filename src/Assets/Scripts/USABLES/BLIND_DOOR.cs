/*
 * Runs the scripted dialogue and quest progress for a door tied to quest slot 42. BLIND_START
 * shows or hides the first child object depending on the quest helper option and the quest stage.
 * GET_QUEST and REMIND_QUEST check whether level 21 has been completed; if it has, they unlock the
 * LEVEL_DOOR on this object, advance the quest to STAGE3 and use the matching lines. The remaining
 * methods fill the shared Chatter list with a short line for other locked doors and pass it to the
 * UI's chat.
 */
using System.Collections.Generic;
using UnityEngine;

public class BLIND_DOOR : MonoBehaviour
{
    /// <summary>
    /// A single list is reused by every method, so each one clears it before adding its lines.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    public void BLIND_START()
    {

        // The child object is shown only when the helper option is ON and the quest is at LOCKED,
        // STAGE0, STAGE1 or STAGE2; any later stage, or the helper being OFF, hides it.
        switch(GameMaster.GM.Save.PlayerOptions.QUEST_HELPER)
        {
            case SaveSystem.TOGGLE.ON:
                switch (GameMaster.GM.Save.Data.Quests[42])
                {
                    case SaveSystem.Quest.LOCKED:
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    case SaveSystem.Quest.STAGE0:
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    case SaveSystem.Quest.STAGE1:
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    case SaveSystem.Quest.STAGE2:
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    default:
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;
                }
                break;
            case SaveSystem.TOGGLE.OFF:
                transform.GetChild(0).gameObject.SetActive(false);
                break;
        }
    }

    public void GET_QUEST()
    {
        // The quest is set to STAGE2 first and is then raised straight to STAGE3 if level 21 is
        // already complete.
        GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE2;
        Chatter.Clear();
        if(GameMaster.GM.Save.Data.LEVELS[21].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
        {
            // The child object is hidden only when the helper is ON, because BLIND_START already
            // keeps it hidden when the helper is OFF.
            switch (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER)
            {
                case SaveSystem.TOGGLE.ON:
                    transform.GetChild(0).gameObject.SetActive(false);
                    break;
            }
            GetComponent<LEVEL_DOOR>().BLIND_UNLOCK();
            GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE3;
            Chatter.Add(UI.CreateSpeech(43, 0, "YOU CANNOT ENTER THERE.",
                "ZARYN", 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT IS IT?",
                "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(43, 0, "THIS DOOR LEADS TO THE*PRIVATE CHAMBER OF THE*SCALE, BLINDGAZE.",
                "ZARYN", 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "A LIVING SCALE?!*WHY CAN'T I SEE HER?",
                "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(43, 0, "IF YOU WISH TO GAIN ENTRY,*COLLECT HER TWO EYES BEFORE*THOSE VILE GRAVEN DO.*THEY ARE LOST IN THE RUINS*OF FALLEN TEMPLES WATCHING*THE SKIES.",
                "ZARYN", 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "BUT I HAVE THEM RIGHT HERE?",
                "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(43, 0, "OH. . .*WELL DONE.*PLEASE BE RESPECTFUL OF*THIS HONOR AND ENTER.",
                "ZARYN", 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(43, 0, "YOU CANNOT ENTER THERE.",
                "ZARYN", 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT IS IT?",
                "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(43, 0, "THIS DOOR LEADS TO THE*PRIVATE CHAMBER OF THE*SCALE, BLINDGAZE.",
                "ZARYN", 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "A LIVING SCALE?!*WHY CAN'T I SEE HER?",
                "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(43, 0, "IF YOU WISH TO GAIN ENTRY*COLLECT HER TWO EYES BEFORE*THOSE VILE GRAVEN DO.*THEY ARE LOST IN THE RUINS*OF FALLEN TEMPLES WATCHING*THE SKIES.",
                "ZARYN", 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "SURE.*I WAS GOING AFTER THOSE*GRAVEN ANYWAY.",
                "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void REMIND_QUEST()
    {
        Chatter.Clear();
        // The unlock and the quest advance are the same as in GET_QUEST, but the child object is
        // not touched.
        if (GameMaster.GM.Save.Data.LEVELS[21].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
        {
            GetComponent<LEVEL_DOOR>().BLIND_UNLOCK();
            GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE3;
            Chatter.Add(UI.CreateSpeech(43, 0, "HAVE YOU FORGOTTEN?*IF YOU WISH AN AUDIENCE*WITH BLINDGAZE YOU WILL*NEED TO FIND HER TWO EYES*FROM THE RUINED TEMPLES.",
                "ZARYN", 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "BUT I HAVE THEM RIGHT HERE?",
                "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(43, 0, "OH. . .*WELL DONE.*PLEASE BE RESPECTFUL OF*THIS HONOR AND ENTER.",
                "ZARYN", 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(43, 0, "HAVE YOU FORGOTTEN?*IF YOU WISH AN AUDIENCE*WITH BLINDGAZE YOU WILL*NEED TO FIND HER TWO EYES*FROM THE RUINED TEMPLES.",
                "ZARYN", 3));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void PRISON_LOCKED()
    {
        Chatter.Clear();
        // The line depends on the active character: BONNIE gets two lines and any other character
        // gets one.
        if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
        {
            Chatter.Add(UI.CreateSpeech(2, 7, "I FEEL LIKE I'M FORGETTING*SOMETHING. . .",
                "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(2, 9, "AH WELL.*MUST NOT BE THAT IMPORTANT.",
                "BONNIE", 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "IT'S LOCKED UP TIGHT. . .",
                "BELLE", 8));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void KITCHEN_LOCKED()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(20, 0, "OH!*PLEASE, DON'T GO BACK THERE*RIGHT NOW.*IT'S A COMPLETE MESS.",
                "SARIAH", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
}

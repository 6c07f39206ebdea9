/*
 * Runs the dialogue of one NPC whose quest slot and speaker id are both the value in ID. Chat is
 * the main entry point: while the quest slot is INACTIVE it writes STAGE0 and plays the
 * introduction. Afterwards it plays one of three conversations chosen by a die rolled once per
 * component instance. Each conversation appends speech entries to the shared Chatter list and
 * hands it to the UI. EventCheck, BONNIE_CHAT, Reply and ReactEmote are further public entry
 * points that share the same list and save data.
 */
using System.Collections.Generic;
using UnityEngine;

public class AURA : MonoBehaviour
{
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }

    public enum STATUS
    {
        SWAMP,
        STONE,
        CRYPT_GATE
    }

    enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special
    }

    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// Used both as the index into Save.Data.Quests and as the speaker id passed to
    /// UI.CreateSpeech, so changing it moves both.
    /// </summary>
    int ID = 71;
    string NameString = "AURA";
    List<UI.Speech> Chatter = new List<UI.Speech>();
    int QID;

    /// <summary>
    /// Holds a roll from 0 to 99. It is made once and then kept while Greeted stays true, so the
    /// same conversation repeats until the component is recreated.
    /// </summary>
    int DICE;
    bool Greeted;

    bool GenericSaid;
    bool Evented;

    Animator Anim;
    Animator EmoteAnim;

    NPC.QuestionState Question;
    bool QYes;
    bool QNo;

    public STATUS POS_STATE;
    public EVENT_STATUS E_STATE;

    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        // ReactEmote relies on NPCSettings, so an NPC component must sit on the same object.
        NPCSettings = GetComponent<NPC>();
    }

    public void Chat()
    {
        // Cleared here because MEET and NormalLoop only append, so they start from an empty list.
        Chatter.Clear();
        // The switch has only a default case, so every POS_STATE value takes the same path.
        switch (POS_STATE)
        {
            default:
                // MEET moves the quest off INACTIVE, so later calls go to the normal loop.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    MEET();
                } else
                {
                    if (!Greeted)
                    {
                        // Random.Range with integer arguments excludes the upper bound, giving 0
                        // to 99.
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                    }
                    NormalLoop();
                }
                break;
        }
    }

    private void MEET()
    {
        // The stage is written before any speech is built, so the next Chat call goes to
        // NormalLoop.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(
            UI.CreateSpeech(
                ID, 0, "FINALLY YOU'VE MADE IT*HERE.", NameString,
                5
                ));
        Chatter.Add(
            UI.CreateSpeech(
                (int)ActorString.Belle, 4, "FINALLY?", "BELLE", 
                8
                ));
        Chatter.Add(
            UI.CreateSpeech
            (ID, 0, "YOUR THREAD WAS TO BRING*YOU HERE.", NameString, 
                5
                ));
        Chatter.Add(
            UI.CreateSpeech(
                (int)ActorString.Belle, 4, "I'M SORRY,*WHAT?*MY THREAD?", "BELLE", 
                8
                ));
        Chatter.Add(
            UI.CreateSpeech(ID, 0, "IT WILL ALL MAKE SENSE*IN TIME. ", NameString,
                5
                ));
        Chatter.Add(
            UI.CreateSpeech(
                (int)ActorString.Belle, 4, "OK. . . ?", "BELLE",
                8
                ));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void NormalLoop()
    {
        // The roll falls into three bands. 66 to 99 (34 values) picks this talk, 33 to 65 (33
        // values) the second and 0 to 32 (33 values) the last. A roll of 50, for example, fails
        // this test, passes DICE >= 33 and plays the second conversation.
        if (DICE >= 66)
        {
            Chatter.Add(
            UI.CreateSpeech(ID, 0, "I HOPE YOU ARE WELL TODAY.", NameString,
                5
                ));
            Chatter.Add(
                UI.CreateSpeech(
                    (int)ActorString.Belle, 4, "DOIN' ALRIGHT.*HOW ABOUT YOU?", "BELLE",
                    8
                    ));
            Chatter.Add(
                UI.CreateSpeech(ID, 0, "EAGER TO RETURN HOME,*BUT I HAD TO SEE IF THE*THREADS HAD CHANGED.", NameString,
                    5
                    ));
            Chatter.Add(
                UI.CreateSpeech(
                    ID, 0, ". . .*BUT OUR EFFORTS HAVE NOT YET*MANAGED ANYTHING*SUBSTANTIAL. . .", NameString,
                    5
                    ));
            Chatter.Add(
                UI.CreateSpeech(
                    (int)ActorString.Belle, 4, "WHY DO YOU KEEP TALKING*ABOUT THREADS?", "BELLE",
                    8
                    ));
            Chatter.Add(
                UI.CreateSpeech(ID, 0, "THE THREADS ARE SIMPLY*THE CURRENT PATH.*IT IS BY OUR ACTIONS,*THE IMPACT OF OUR SPIRITS*AND WILL UPON REALITY,*THAT WE SHAPE AND CHANGE IT.*I AM ABLE TO SEE A GLIMPSE*INTO WHERE THEY LEAD.", NameString,
                    5
                    ));
            Chatter.Add(
                UI.CreateSpeech(
                    (int)ActorString.Belle, 4, "THAT'S CRAZY.*YOU'RE SAYING THESE BANNERS*SHOW THE FUTURE?", "BELLE",
                    8
                    ));
            Chatter.Add(
                UI.CreateSpeech(ID, 0, "INDEED,*FOR CERTAIN THINGS.", NameString,
                    5
                    ));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(
                UI.CreateSpeech(
                    (int)ActorString.Belle, 4, "IS THAT OTHER GIRL ALWAYS*SO MEAN?", "BELLE",
                    8
                    ));
            Chatter.Add(
                UI.CreateSpeech(ID, 0, "ILLY?*SHE DOESN'T CARE MUCH FOR*SOCIALIZING.*HER PRIORITIES LIE. . .*ELSEWHERE.", NameString,
                    5
                    ));
            Chatter.Add(
                UI.CreateSpeech(
                    (int)ActorString.Belle, 4, "YEAH,*I CAN TELL.", "BELLE",
                    8
                    ));
            Chatter.Add(
                UI.CreateSpeech(ID, 0, "I AM THANKFUL FOR HER.*SHE MAKES SURE I AM SAFE.", NameString,
                    5
                    ));
            Chatter.Add(
                UI.CreateSpeech(
                    (int)ActorString.Belle, 4, "SO LIKE A BODYGUARD?", "BELLE",
                    8
                    ));
            Chatter.Add(
                UI.CreateSpeech(ID, 0, "YES,*FOR THE MOMENT.", NameString,
                    5
                    ));
        }
        else
        {
            Chatter.Add(
            UI.CreateSpeech(
                (int)ActorString.Belle, 4, "STILL STARING AT THE*THREADS?", "BELLE",
                8
                ));
            Chatter.Add(
                UI.CreateSpeech(ID, 0, "WHILE I STUDY THEM,*COUNTLESS PEOPLE ARE OUT*THERE IMPACTING THESE*THREADS.*THE SMALLEST OF THINGS*COULD CHANGE IT.", NameString,
                    5
                    ));
            Chatter.Add(
                UI.CreateSpeech(
                    (int)ActorString.Belle, 4, "SO HOW CAN YOU EVER*CONFIDENTLY LEAVE?", "BELLE",
                    8
                    ));
            Chatter.Add(
                UI.CreateSpeech(
                    ID, 0, "VAST CHANGES HAPPEN SO*RARELY.*THE LAST TIME WAS ABOUT*FOUR YEARS AGO.", NameString,
                    5
                    ));
            Chatter.Add(
                UI.CreateSpeech(
                    (int)ActorString.Belle, 4, "WHAT HAPPENED?", "BELLE",
                    8
                    ));
            Chatter.Add(
                UI.CreateSpeech(
                    ID, 0, "ANOTHER CROWN-BEARER*APPEARED.", NameString,
                    5
                    ));

        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void FireEvent()
    {
        switch (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER)
        {
            case SaveSystem.TOGGLE.ON:
                transform.GetChild(0).gameObject.SetActive(false);
                break;
        }
        //Spontaneous
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[(int)QuestNames.INK] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[(int)GameMaster.DatingAdvice.INK_ROUTE] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                GameMaster.GM.Save.Data.DATING_ADVICE[(int)GameMaster.DatingAdvice.INK_ROUTE] = SaveSystem.COLLECTABLE.COLLECTED;
                DATING_ADVICE();
            }
        } 
    }

    /// <summary>
    /// Reports whether the INK dating-advice talk is available, which needs INK at STAGE1 and the
    /// INK_ROUTE advice still uncollected. The switch has only a default case, so E_STATE does not
    /// change the answer.
    /// </summary>
    public bool EventCheck()
    {
        switch(E_STATE)
        {
            default:
                if (GameMaster.GM.Save.Data.Quests[(int)QuestNames.INK] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[(int)GameMaster.DatingAdvice.INK_ROUTE] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    return true;
                } else
                {
                    return false;
                }
        }
    }

    /// <summary>
    /// Clears Chatter and plays a fixed exchange with BONNIE; it neither reads nor writes the quest
    /// slot.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU. . .*YOU AREN'T MEANT TO BE HERE.", NameString,
                5
                ));
        Chatter.Add(UI.CreateSpeech(2, 0, "YEAH,*I GET THAT A LOT.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO.*YOU DON'T UNDERSTAND.*THE THREADS. . .*HOW IS THIS POSSIBLE?", NameString,
                5
                ));
        Chatter.Add(UI.CreateSpeech(2, 7, "THREADS?*LOOK LADY, DON'T HAVE A*BREAKDOWN. I'LL LEAVE,*ALRIGHT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO. . .*I HAVE TO WARN HIM.*THIS LEVEL OF ABERRATION*SHOULDN'T BE POSSIBLE. . .", NameString,
                5
                ));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Appends a fixed six-line advice exchange to Chatter and starts the chat.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(
                UI.CreateSpeech(
                    (int)ActorString.Belle, 4, "GOT A SEC?", "BELLE",
                    8
                    ));
        Chatter.Add(
                UI.CreateSpeech(
                    ID, 0, "UH HUH?", NameString,
                    5
                    ));
        Chatter.Add(
                UI.CreateSpeech(
                    (int)ActorString.Belle, 5, "GOT ANY DATING ADVICE?", "BELLE",
                    8
                    ));
        Chatter.Add(
                UI.CreateSpeech(
                    ID, 0, "UH. . .*BATHE?", NameString,
                    5
                    ));
        Chatter.Add(
                UI.CreateSpeech(
                    (int)ActorString.Belle, 7, "PERFECT.*THANKS,*I'M SURE THAT NEVER*CROSSED THEIR MIND.", "BELLE",
                    8
                    ));
        Chatter.Add(
                UI.CreateSpeech(
                    ID, 0, "HAPPY TO HELP!", NameString,
                    5
                    ));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Every Question value takes the default branch, which records the answer by setting QYes or
    /// QNo.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            default:
                if (Yes == true)
                {
                    //Yes
                    QYes = true;
                }
                else
                {
                    //No
                    QNo = true;
                }
                break;
        }

    }

    /// <summary>
    /// Turns the NPC toward the player through the NPC component cached in Awake.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}

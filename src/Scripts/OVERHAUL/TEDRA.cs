/*
 * Drives the Tedra NPC in two placements. On a level she says two lines, and once the text typer
 * goes idle she disables her interaction and collider and plays HIDE. On the bridge she appears
 * only on a 10% roll while save quest 2 is locked, and talking plays one of three exchanges picked
 * by a roll made at the first greeting. Reply stores yes/no flags, and BONNIE_CHAT is a separate
 * scripted exchange.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TEDRA_NPC : MonoBehaviour
{
    /// <summary>
    /// Chosen per instance in the Inspector. Awake reads it through SpawnCheck, so it must be set
    /// before the object wakes.
    /// </summary>
    public enum STATUS
    {
        LEVEL,BRIDGE    
    };
    public STATUS POS_STATE;

    private int ID = 24;
    private string NameString = "TEDRA";
    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Reused speech list. Chat and BONNIE_CHAT clear it before filling it, so lines from an
    /// earlier talk are not replayed.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// DICE holds a 0–99 roll. SpawnCheck uses it for the spawn chance, and Chat rolls it again on
    /// the first bridge greeting.
    /// </summary>
    private int QID, DICE;
    private bool Greeted;
    private Animator Anim;
    private Animator EmoteAnim;
    private NPC.QuestionState Question;
    private bool QYes, QNo;
    
    public enum EVENT_STATUS
    {
        OPEN, EVENTED
    }
    public EVENT_STATUS E_STATE;
    
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }

    private void QuestionReset()
    {
        QYes = false; QNo = false;
    }
    
    public void Chat()
    {
        Chatter.Clear();
        switch (POS_STATE)
        {
            case STATUS.LEVEL:
                NPCSettings.FacePlayer();
                LEVEL_CHAT();
                break;
            case STATUS.BRIDGE:
                // The conversation roll happens only once per object lifetime, so repeat talks on
                // the bridge replay the same exchange.
                if (!Greeted)
                {
                    Greeted = true;
                    DICE = Random.Range(0, 100);
                }
                BRIDGE_LOOP();
                break;
        }
    }

    public void LEVEL_CHAT()
    {
        // The collider goes off immediately. TELEPORT_DELAY later disables the Interactable as
        // well and plays HIDE once the text has finished.
        GetComponent<Collider2D>().enabled = false;
        Chatter.Add(UI.CreateSpeech(ID,2,"WHAT?!",NameString,7)); 
        Chatter.Add(UI.CreateSpeech(ID,2,"HOW DID YOU GET HERE?*WHATEVER.*LATER HUMAN!",NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter,UI.QuestionType.NULL);
        StartCoroutine(TELEPORT_DELAY());
    }

    IEnumerator TELEPORT_DELAY()
    {
        // Waits frame by frame until the UI typer reports INACTIVE, meaning the chat started in
        // LEVEL_CHAT is over, before hiding.
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        GetComponent<Interactable>().enabled = false;
        GetComponent<Collider2D>().enabled = false;
        Anim.SetTrigger("HIDE");
    }
    public void BRIDGE_LOOP()
    {
        // The roll is split three ways: 66–99 (34 of 100 rolls) gives this exchange, 33–65 (33
        // rolls) the next one and 0–32 (33 rolls) the last. For example, DICE 40 picks the middle
        // one.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID,0,"WHAT DO YOU WANT HUMAN?",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,5, "WHY ARE YOU HERE?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY SHOULDN'T I BE HERE?*THIS WAS OUR HOME TOO.*BEFORE YOU HUMANS STOLE IT*FROM US.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 7, "DIDN'T THE GRAVEN ATTACK*FIRST?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "PFT.*YEAH WHATEVER.*AND I BET YOU THINK GREVENKREL*THREW THE FIRST PUNCH TOO.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 6, "HOW SHOULD I KNOW?*THAT'S ANCIENT HISTORY!", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOT TO US!", NameString,7));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID,0,"HOME IS SO ALIVE AND FULL OF*COLOR. . .*YOU HUMANS DON'T KNOW WHAT*YOU HAVE.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 4, "THEN STOP FIGHTING.*LIVE HERE IN PEACE.", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH RIGHT,*LIKE WE COULD LIVE IN HARMONY*WITH HUMANS ANYMORE AFTER WHAT*YOU DID TO US.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU CAN'T HOLD US ACCOUNTABLE*FOR OUR ANCESTORS.", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .",NameString,7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SOME OF THEM ARE STILL ALIVE.", NameString,7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1,5,"QUITE A VIEW HUH?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,1,"YEAH,*UNTIL A HUMAN CAME AND RUINED*IT.",NameString,7));
            Chatter.Add(UI.CreateSpeech(1,7,"WHY DO YOU TALK TO ME IF YOU*JUST WANT TO BE ENEMIES?","BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID,0,". . .",NameString,7));
            Chatter.Add(UI.CreateSpeech(ID,0,"I DON'T KNOW.*PART OF ME HOPED I COULD SEE*THAT HUMANS AREN'T ALL BAD,*LIKE THAT MINER FROM BACK*THEN. . .",NameString,7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUT INSTEAD,*I'VE ONLY HAD OLD WOUNDS*REOPENED.*LEER AND I ARE GOING TO TAKE*OUR REVENGE ON THIS WORLD.", NameString,7));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*AND THAT MEANS ON YOU TOO,*HUMAN.", NameString,7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void BONNIE_CHAT()
    {
        // Clears the list itself because this exchange is not started through Chat.
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 8, "CAN YOU STOP LEAVING THOSE*CAULDRONS EVERYWHERE?*THEY REEK.","BONNIE",6));
        Chatter.Add(UI.CreateSpeech(2, 0, "ALSO THAT WHOLE SKULL*THING LOOKS LIKE A RABBIT.*PEOPLE ARE GOING TO THINK*I'M LEAVING THOSE AROUND.","BONNIE",6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT'S THE SYMBOL OF THE*GRAVEN.*OUR PEOPLE AND OUR HOME.", NameString,7));
        Chatter.Add(UI.CreateSpeech(2, 8, "I DON'T CARE WHAT IT IS.*QUIT LEAVING IT EVERYWHERE.","BONNIE",6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AT THIS RATE NONE OF THEM*WILL GO OFF ANYWAY.", NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter,UI.QuestionType.NULL);
    }
    
    /// <summary>
    /// The answer is recorded only in QYes or QNo. QuestionReset clears both flags.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            default:
                break;
        }

        if (Yes)
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }

    public bool EventCheck()
    {
        return false;
    }

    public void SpawnCheck()
    {
        // Only bridge instances are filtered here; level instances stay as placed.
        if (POS_STATE == STATUS.BRIDGE)
        {
            if (GameMaster.GM.Save.Data.Quests[2] == SaveSystem.Quest.LOCKED)
            {
                // Integer Random.Range excludes the upper bound, so DICE is 0–99. DICE >= 90 gives
                // a 10% chance that she appears sitting, which hides the parent's first child
                // instead of her.
                DICE = Random.Range(0, 100);
                if (DICE >= 90)
                {
                    transform.parent.GetChild(0).gameObject.SetActive(false);
                    GetComponent<Animator>().Play("TEDRA_SIT");
                }
                else
                {
                    transform.parent.GetChild(0).gameObject.SetActive(true);
                    gameObject.SetActive(false);
                }
            }
            else
            {
                // Once quest 2 is no longer LOCKED she never appears here: the parent's first
                // child is shown and this object deactivates.
                transform.parent.GetChild(0).gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
        }
    }
}

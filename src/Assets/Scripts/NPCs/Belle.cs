/*
 * Answers talk requests by clearing the pending speech list, calling GameMaster.GM.CRELON(true)
 * and switching off this object's 2D collider; Chat and BONNIE_CHAT do the same thing and queue no
 * speech. Reply only records a yes or no answer in two flags, and ReactEmote turns the character
 * through the NPC component cached in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class BELLE : MonoBehaviour
{
    private int ID = 1;

    private string NameString = "BELLE";

    private Interactable Int;

    // New streamlined characteristic behaviors
    private NPC NPCSettings;

    public enum EVENT_STATUS
    {
        OPEN = 0,
        EVENTED = 1,
    }

    private int QID;

    private int DICE;

    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    private List<UI.Speech> Chatter = new List<UI.Speech>();

    private Animator Anim;
    private Animator EmoteAnim;
    private enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special,
    }

    private NPC.QuestionState Question;

    private bool QYes;
    private bool QNo;

    public EVENT_STATUS E_STATE = EVENT_STATUS.OPEN;

    private void Awake()
    {
        // All three must sit on this GameObject; a missing one stays null, and ReactEmote would
        // then throw a NullReferenceException.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    public void Chat()
    {
        Chatter.Clear();
        
        GameMaster.GM.CRELON(true);
        GetComponent<Collider2D>().enabled = false;
    }

    public void Reply(bool Yes)
    {
        Chatter.Clear();

        if (Yes)
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }

    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        GameMaster.GM.CRELON(true);
        GetComponent<Collider2D>().enabled = false;
    }

    /// <summary>
    /// Fixed to false, so this character has no event path.
    /// </summary>
    public bool EventCheck()
    {
        // Normal Belle NPC checks to see if an event should fire
        return false;
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}

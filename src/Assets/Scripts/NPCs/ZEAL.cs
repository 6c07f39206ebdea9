using System.Collections.Generic;
using UnityEngine;

public class ZEAL : MonoBehaviour
{
    private NPC NPCSettings;

    //Dialog
    private int ID = 0; // No file gives ZEAL a speaker id or voice: 0 and 0, as speakers without a portrait of their own use (src/Objects/Inspect.cs)
    private string NameString = "ZEAL";
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    //Question Stuff
    private bool QYes;
    private bool QNo;

    private void Awake()
    {
        NPCSettings = GetComponent<NPC>();
    }

    // No file holds what ZEAL says: the plainest chat that runs, the name and one line (placeholder).
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 0));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    // Placeholder as in Chat(): no file holds what ZEAL says to Bonnie.
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 0));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Yes)
            QYes = true;
        else
            QNo = true;
    }

    // No file gives ZEAL an event: the quest helper stays off.
    public bool EventCheck()
    {
        return false;
    }
}

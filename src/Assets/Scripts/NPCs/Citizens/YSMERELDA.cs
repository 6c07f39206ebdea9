using System.Collections.Generic;
using UnityEngine;

public class YSMERELDA : MonoBehaviour
{
    private NPC NPCSettings;

    //Dialog
    private int ID = 46; // Speaker id and voice (7) as YSMERELDA's lines in src/Assets/Scripts/NPC/Actual/EMA.cs and src/Scripts/GameMaster.cs use them
    private string NameString = "YSMERELDA";
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    //Question Stuff
    private bool QYes;
    private bool QNo;

    private void Awake()
    {
        NPCSettings = GetComponent<NPC>();
    }

    // No file holds what YSMERELDA says: the plainest chat that runs, the name and one line (placeholder).
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    // Placeholder as in Chat(): no file holds what YSMERELDA says to Bonnie.
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 7));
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

    // No file gives YSMERELDA an event: the quest helper stays off.
    public bool EventCheck()
    {
        return false;
    }
}

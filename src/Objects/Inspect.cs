/*
 * Holds the dialogue for an inspectable object and opens it through GameMaster's UI. Awake turns
 * each Text line into a speech entry unless ANCIENTS is set, in which case ANCIENTS_TEXT is shown
 * as authored.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inspect : MonoBehaviour
{
    public List<string> Text;

    public bool ANCIENTS;
    public List<UI.Speech> ANCIENTS_TEXT;

    private void Awake()
    {
        CHAT.Clear();
        if (!ANCIENTS)
        {
            foreach (var A in Text)
            {
                CHAT.Add(UI.CreateSpeech(0, 0, A, "", 0));
            }
        }
    }

    private List<UI.Speech> CHAT = new List<UI.Speech>();

    public void InspectObject()
    {
        if (ANCIENTS)
        {
            GameMaster.GM.UI.InitiateChat(ANCIENTS_TEXT, UI.QuestionType.NULL);
          
        }
        else
        {
            GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.NULL);
        }
    }
}

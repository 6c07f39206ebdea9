/*
 * Speaks the GREETING on the first TALK_TO and the LOOP line on every later call, loading the four
 * FACE sprites into the portraits.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUEST_NPC : MonoBehaviour
{
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    private bool GREETED;
    public string NAME, GREETING, LOOP;
    public Sprite FACE1, FACE2, FACE3, FACE4;
    public int V_ID;
    public void TALK_TO()
    {
        // Cleared on each call so only the one new line is sent.
        Chatter.Clear();
        if (GREETED)
        {
            Chatter.Add(UI.CreateSpeech(0, 0, LOOP, NAME, V_ID));
        }
        else
        {
            GREETED = true;
            Chatter.Add(UI.CreateSpeech(0, 0, GREETING, NAME, V_ID));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        GameMaster.GM.UI.PORTS.LOAD_FAKE(FACE1, FACE2, FACE3, FACE4);
    }
}

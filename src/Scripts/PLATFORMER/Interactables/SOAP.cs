/*
 * Offers a soap tied to a location: CHECK_SOAP shows its description followed by a queued
 * question, and PICK_SOAP starts a timed bath sequence. The coroutine closes the chat and runs a
 * door transition over the mirror's appear animation. It moves the player and ball during the
 * transition, sets them bathing, and hands control back a second later.
 */
using System.Collections.Generic;
using UnityEngine;
public class SOAP : MonoBehaviour
{
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    public enum LOCATION
    {
        CIRCUS,RUINS,SWAMP,LIBRARY,ASTRAL, CIRCUS_HOLLOW,RUINS_HOLLOW,SWAMP_HOLLOW
    }
    public LOCATION SOAP_LOCATION;
    public GameObject MIRROR;
    public void CHECK_SOAP()
    {
        // Clearing first keeps repeated checks from stacking earlier descriptions.
        Chatter.Clear();
        switch (SOAP_LOCATION)
        {
            case LOCATION.CIRCUS: Chatter.Add(UI.CreateSpeech(0, 0, "A PINK HERBAL SOAP." + "*" + "IT SMELLS LIKE CANDY AND"+ "*"+ "BALLOONS.")); break;
            case LOCATION.RUINS: Chatter.Add(UI.CreateSpeech(0, 0, "A SOAP OF CLAY AND" + "*" + "VITILIZING MINERALS." + "*" + "IT SMELLS LIKE A FOREST.")); break;
            case LOCATION.SWAMP: Chatter.Add(UI.CreateSpeech(0, 0, "A SOAP OF MUD AND DRIED" + "*" + "PETALS." + "*" + "IT SMELLS OLD.")); break;
            case LOCATION.LIBRARY: Chatter.Add(UI.CreateSpeech(0, 0, "A SOAP OF MIXED PIGMENTS." + "*" + "IT SMELLS LIKE A ROOM FULL" + "*" + "OF BOOKS.")); break;
            case LOCATION.ASTRAL: Chatter.Add(UI.CreateSpeech(0, 0, "THE TAG IS MISSING." + "*" + "IT SMELLS OUT OF THIS WORLD.")); break;
            case LOCATION.CIRCUS_HOLLOW: Chatter.Add(UI.CreateSpeech(0, 0, "A PURPLE HERBAL SOAP." + "*" + "IT SMELLS LIKE LICORICE.")); break;
            case LOCATION.RUINS_HOLLOW: Chatter.Add(UI.CreateSpeech(0, 0, "A DARK BLUE SOAP." + "*" + "IT SMELLS ANCIENT AND"+ "*"+ "MOSSY.")); break;
            case LOCATION.SWAMP_HOLLOW: Chatter.Add(UI.CreateSpeech(0, 0, "A DEEP MUDDY GREEN HERBAL" + "*" + "SOAP."+ "*"+ "IT LOOKS LIKE IT WOULD MAKE A"+ "*"+ "LOT OF BUBBLES.")); break;
        }
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "USE THIS SOAP?";
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    public void PICK_SOAP()
    {
        GameMaster.GM.CUTSCENE(true); StartCoroutine(SOAP_TIME());
    }
    System.Collections.IEnumerator SOAP_TIME()
    {
        GameMaster.GM.UI.ChatOver(); GameMaster.GM.UI.FORCE_CLOSE_QUESTION(); GameMaster.GM.UI.STATUS = UI.UISTATE.INACTIVE;
        GameMaster.GM.UI.FORCE_ACTIVATE_HUD();
        GameMaster.GM.UI.DOOR_TRANSITION(true);
        // The mirror needs an Animator and a BATH_BOARD; PREPARE runs only after one second of the
        // transition.
        MIRROR.SetActive(true); MIRROR.GetComponent<Animator>().SetTrigger("APPEAR");
        yield return new WaitForSeconds(1);
        MIRROR.GetComponent<BATH_BOARD>().PREPARE();
        // Player and ball are placed at the same fixed point, and FORCED_ROOM_CHECK runs for that
        // position before the transition is ended.
        GameMaster.GM.PC.transform.position = new Vector2(896, -752);
        GameMaster.GM.PC.Ball.transform.position = new Vector2(896, -752);
        GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
        GameMaster.GM.UI.DOOR_TRANSITION(false);
        GameMaster.GM.PC.PSTATUS = PlayerCharacter.STATUS.BATHING;
        GameMaster.GM.PC.ANIM.SetTrigger("BATH");
        // The ball enters its bath state only when the character is not BONNIE.
        if(GameMaster.GM.PC.ACTIVE_CHARACTER!=PlayerCharacter.CHARACTER.BONNIE) { GameMaster.GM.PC.Ball.BATH(true); }
        yield return new WaitForSeconds(1);
        // Gameplay resumes one second after the bath animation starts.
        GameMaster.GM.GAMESTATE = GameMaster.STATE.INGAME;
    }
}

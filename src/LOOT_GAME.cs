/*
 * One component serves three roles chosen by ROLE: a game entrance, a bath entrance and a prize
 * box. INT is the interaction entry point. For the two entrances it queues a yes/no question and
 * opens chat, and Reply gets the answer, checks for at least 100 coins, charges them and calls
 * LD.ENTER_DOOR. For a prize box it locks the game state and the player, plays the reveal
 * animation and passes ID to GAME_HOST.REVEAL_PRIZE.
 */
using System.Collections.Generic;
using UnityEngine;

public class LOOT_GAME : MonoBehaviour {
    //--Editor Assigned Variables
    public OBJECT_ROLE ROLE;
    public LOOT_BOX GAME_HOST;
    /// <summary>
    /// Passed unchanged to REVEAL_PRIZE, where 1 and 2 select those slots and any other value
    /// selects the third.
    /// </summary>
    public int ID;
    //--Global Objects and Scripts

    //--Global Variables

    //--Fetched Variables
    SpriteRenderer SR;
    Animator ANIM;

    public LEVEL_DOOR LD;

    //--Interal Variables
    List<UI.Speech> Chatter = new List<UI.Speech>();

    //--Constants
    public enum OBJECT_ROLE { ENTRANCE, LOOTBOX, BATH_ENTRANCE }

    private void Awake()
    {
        // Only LOOTBOX objects fetch the animator and child renderer, so LOAD_PRIZE and the
        // LOOTBOX branch of INT need ROLE to be LOOTBOX.
        if(ROLE == OBJECT_ROLE.LOOTBOX)
        {
            ANIM = GetComponent<Animator>();
            SR = transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        }
    }

    public void LOAD_PRIZE(Sprite S)
    {
        SR.sprite = S;
    }

    public void INT()
    {
        Chatter.Clear();
        switch(ROLE)
        {
            case OBJECT_ROLE.BATH_ENTRANCE:
                // The question text is queued before InitiateChat opens the INTERACT chat. The
                // player's answer comes back through Reply.
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "TAKE A BATH?";
                Chatter.Add(UI.CreateSpeech(69, 0, "NEED SOME CLARITY?*THE BATH IS WAITING FOR*YOU.*ONLY 100 COINS.", "BETH", 7));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
                break;
            case OBJECT_ROLE.ENTRANCE:
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PLAY THE GAME?";
                Chatter.Add(UI.CreateSpeech(35, 0, "CARE TO TEST YOUR LUCK AND*PICK A PRIZE FROM THE SHUFFLE*ROOM?*ONLY 100 COINS PER TRY.*EVERYONE'S A WINNER!", "PRIZEMASTER", 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
                break;
            case OBJECT_ROLE.LOOTBOX:
                GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
                GameMaster.GM.PC.CutsceneLock(true);
                ANIM.SetTrigger("REVEAL");
                GAME_HOST.REVEAL_PRIZE(ID);
                break;
        }
    }

    public void Reply(bool ANSWER)
    {
        Chatter.Clear();
        switch(ROLE)
        {
            case OBJECT_ROLE.ENTRANCE:
                if(ANSWER)
                {
                    // Exactly 100 coins is enough. The fee is taken before entering the door, and
                    // a short balance only gets the host's refusal with no charge.
                    if(GameMaster.GM.Save.Data.COINS >= 100)
                    {
                        GameMaster.GM.Save.ADDCOINS(-100);
                        LD.ENTER_DOOR();
                    }
                    else
                    {
                        Chatter.Add(UI.CreateSpeech(35, 0, "OH DEAR IT LOOKS LIKE YOU'RE A*BIT SHORT.*BE SURE TO COME BACK LATER!", "PRIZEMASTER", 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    }
                }
                else
                {
                    // Declining ends the chat without taking any coins.
                    GameMaster.GM.UI.ChatOver();
                }
                break;
            case OBJECT_ROLE.BATH_ENTRANCE:
                if(ANSWER)
                {
                    if(GameMaster.GM.Save.Data.COINS >= 100)
                    {
                        // Children 0 to 7 are hidden before paying and entering, so this object
                        // needs at least eight children.
                        transform.GetChild(0).gameObject.SetActive(false);
                        transform.GetChild(1).gameObject.SetActive(false);
                        transform.GetChild(2).gameObject.SetActive(false);
                        transform.GetChild(3).gameObject.SetActive(false);
                        transform.GetChild(4).gameObject.SetActive(false);
                        transform.GetChild(5).gameObject.SetActive(false);
                        transform.GetChild(6).gameObject.SetActive(false);
                        transform.GetChild(7).gameObject.SetActive(false);
                        GameMaster.GM.Save.ADDCOINS(-100);
                        LD.ENTER_DOOR();
                    }
                    else
                    {
                        Chatter.Add(UI.CreateSpeech(69, 0, "HM. . .*THAT DOESN'T LOOK LIKE*ENOUGH COINS.*MAYBE NEXT TIME?", "BETH", 7));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    }
                }
                else
                {
                    GameMaster.GM.UI.ChatOver();
                }
                break;
        }

    }

    
}

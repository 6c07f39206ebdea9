/*
 * Runs the prize-pick room. Each time the object is enabled, the three prizes are dealt to three
 * slots in random order. REVEAL_PRIZE, which LOOT_GAME boxes call with their ID, pauses the music,
 * records the winning slot and starts a 60-tick wait. FixedUpdate then calls REWARD, which pays
 * coins and opens the host's chat. Once the chat UI is inactive, FixedUpdate resumes the music and
 * leaves through LD. STATE carries the sequence from REVEALING to CHAT_WAIT and back to WAITING.
 */
using System.Collections.Generic;
using UnityEngine;

public class LOOT_BOX : MonoBehaviour {
    //--Editor Assigned Variables
    private enum PRIZE { ONE_COIN, FIFTY_COIN, HUNDRED_COIN }
    private enum STATUS { WAITING, REVEALING, REWARD_TIME, CHAT_WAIT }
    //--Global Objects and Scripts

    //--Global Variables
    STATUS STATE;
    PRIZE SLOT1, SLOT2, SLOT3, WINNER;
    //--Fetched Variables
    public LEVEL_DOOR LD;


    //--Interal Variables
    List<PRIZE> SHUFFLER = new List<PRIZE>();
    /// <summary>
    /// Used by SHUFFLE_PRIZES as a random index and by the reveal as a tick countdown.
    /// </summary>
    int DEL;
    /// <summary>
    /// Sprites are indexed in prize order (ONE_COIN, FIFTY_COIN, HUNDRED_COIN) and renderers by
    /// slot. Both lists need at least three entries.
    /// </summary>
    public List<Sprite> PRIZE_SPRITES;
    public List<SpriteRenderer> PRIZE_SR;
    List<UI.Speech> Chatter = new List<UI.Speech>();


    //--Constants
    

    private void OnEnable()
    {
        // Reshuffled each time the object is activated, so every activation deals a new
        // arrangement.
        SHUFFLE_PRIZES();
    }

    private void FixedUpdate()
    {
        switch(STATE)
        {
            case STATUS.WAITING:

                break;
            case STATUS.REVEALING:
                DEL--;
                // STATE goes back to WAITING before REWARD runs, and REWARD then moves it on to
                // CHAT_WAIT.
                if(DEL <= 0)
                {
                    STATE = STATUS.WAITING;
                    REWARD();
                }
                break;
            case STATUS.REWARD_TIME:

                break;
            case STATUS.CHAT_WAIT:
                if (GameMaster.GM.UI.Typer == UI.Keyboard.INACTIVE) // the prize's chat is over (WAITING is only a full page's pause)
                {
                    GameMaster.GM.BGM.UNPAUSE();
                    STATE = STATUS.WAITING;
                    LD.ENTER_DOOR();
                }
                break;
        }
    }

    public void REVEAL_PRIZE(int ID)
    {
        GameMaster.GM.BGM.Pause();
        GetComponent<AudioSource>().Play();
        DEL = 60;
        // ID 1 and 2 pick those slots. Any other ID, including 0 or 4, falls to slot 3.
        if(ID == 1)
        {
            WINNER = SLOT1;
        }
        else if (ID == 2)
        {
            WINNER = SLOT2;
        }
        else
        {
            WINNER = SLOT3;
        }
        STATE = STATUS.REVEALING;
    }

    public void REWARD()
    {
        // Payouts: ONE_COIN adds 1 coin, FIFTY_COIN 50, HUNDRED_COIN 200. The list is cleared
        // first so only this prize's line is shown.
        Chatter.Clear();
        switch(WINNER)
        {
            case PRIZE.ONE_COIN:
                Chatter.Add(UI.CreateSpeech(35, 0, "HEY A WINNER!*ONE RECENTLY POLISHED COIN.", "PRIZEMASTER", 5));
                GameMaster.GM.Save.ADDCOINS(1);
                break;
            case LOOT_BOX.PRIZE.FIFTY_COIN:
                Chatter.Add(UI.CreateSpeech(35, 0, "A WINNER!*A WHOLE FIFTY COINS.*I BET YOU ARE FEELING QUITE*LUCKY.", "PRIZEMASTER", 5));
                GameMaster.GM.Save.ADDCOINS(50);
                break;
            case LOOT_BOX.PRIZE.HUNDRED_COIN:
                Chatter.Add(UI.CreateSpeech(35, 0, "WELL WELL.*AREN'T WE LUCKY.*YOU SHOULD SEE HOW YOUR LUCK*HOLDS UP TO MORE ROUNDS.", "PRIZEMASTER", 5));
                GameMaster.GM.Save.ADDCOINS(200);
                break;
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        STATE = STATUS.CHAT_WAIT;
        
    }

    public void SHUFFLE_PRIZES()
    {
        SHUFFLER.Clear();
        SHUFFLER.Add(PRIZE.ONE_COIN);
        SHUFFLER.Add(PRIZE.FIFTY_COIN);
        SHUFFLER.Add(PRIZE.HUNDRED_COIN);
        // Draws without replacement, removing each pick, so the slots always hold three different
        // prizes. For example, draws 2, 0, 0 give HUNDRED_COIN, ONE_COIN, FIFTY_COIN.
        DEL = Random.Range(0, SHUFFLER.Count);
        SLOT1 = SHUFFLER[DEL];
        SHUFFLER.RemoveAt(DEL);

        DEL = Random.Range(0, SHUFFLER.Count);
        SLOT2 = SHUFFLER[DEL];
        SHUFFLER.RemoveAt(DEL);

        DEL = Random.Range(0, SHUFFLER.Count);
        SLOT3 = SHUFFLER[DEL];
        SHUFFLER.RemoveAt(DEL);
        // Each slot shows the sprite of the prize it holds, so the picture matches what
        // REVEAL_PRIZE will pay.
        switch (SLOT1)
        {
            case PRIZE.ONE_COIN:
                PRIZE_SR[0].sprite = PRIZE_SPRITES[0];
                break;
            case PRIZE.FIFTY_COIN:
                PRIZE_SR[0].sprite = PRIZE_SPRITES[1];
                break;
            case PRIZE.HUNDRED_COIN:
                PRIZE_SR[0].sprite = PRIZE_SPRITES[2];
                break;
        }
        switch (SLOT2)
        {
            case PRIZE.ONE_COIN:
                PRIZE_SR[1].sprite = PRIZE_SPRITES[0];
                break;
            case PRIZE.FIFTY_COIN:
                PRIZE_SR[1].sprite = PRIZE_SPRITES[1];
                break;
            case PRIZE.HUNDRED_COIN:
                PRIZE_SR[1].sprite = PRIZE_SPRITES[2];
                break;
        }
        switch (SLOT3)
        {
            case PRIZE.ONE_COIN:
                PRIZE_SR[2].sprite = PRIZE_SPRITES[0];
                break;
            case PRIZE.FIFTY_COIN:
                PRIZE_SR[2].sprite = PRIZE_SPRITES[1];
                break;
            case PRIZE.HUNDRED_COIN:
                PRIZE_SR[2].sprite = PRIZE_SPRITES[2];
                break;
        }
    }
}

/*
 * Runs one shop slot in a level: it sets the slot's price and seller when loaded, pitches the item
 * in a chat, and on a yes answer charges coins and hands over the item. Awake picks COST and
 * SELLER from the Inspector-set Slot and SELLER, the save data and the game mode, and can swap a
 * food slot to SOLD_OUT_FOOD. AskToBuy builds the pitch and opens a PURCHASE question. Reply
 * routes the answer to PURCHASE, TOO_POOR or SAID_NO. All of these fill the shared CHAT list and
 * hand it to GameMaster.GM.UI.InitiateChat. So COST, SELLER and Slot must be settled by Awake
 * before any pitch or sale.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Slot and SELLER are public, so Unity serializes them and each placed shop object can start with
/// its own item and merchant. COST is private and is always worked out in Awake.
/// </summary>
public class ShopItem : MonoBehaviour
{
    //This script deals with purchasing, selling, and pricing merchandise throughout the levels

    public enum Item { BARRIER, SKIPRING, LIFE, PANCAKE, CUPCAKE, COOKIE, EMPTY, PERFUME, DRUMS, ARCANE_OBJECT, 
        BANDAGE, ARCANE_KEY, CURSED_SKULL, MOURN_SUIT, HEARTH_BOOT, FLAN, STAR_ESPRESSO, SOLD_OUT_FOOD, FREE_SAMPLE, 
        STOPWATCH, FORGE_ARMOR, OATH_WRAP, GRAVE_MASK, GOLDEN_BANDAGE, WELL };

    /// <summary>
    /// Awake may overwrite this with SOLD_OUT_FOOD. Every later method then branches on the new
    /// value, not on the Inspector choice.
    /// </summary>
    public Item Slot = Item.BARRIER;

    /// <summary>
    /// Stays at the int default of 0 unless a branch in Awake sets it. The same number is deducted
    /// in PURCHASE, compared in CanAfford and printed in most pitches. A sold-out food slot keeps
    /// the price of its original food. An already-owned PERFUME, DRUMS or ARCANE_OBJECT keeps 0.
    /// </summary>
    int COST;

    public enum MERCHANT { ELINORE, PRIZEMASTER, MAGGIE, CLAIRE};
    /// <summary>
    /// The Inspector value only picks which branch of Awake's first switch runs. The second switch
    /// then overwrites it for most non-food items. For example, a WELL placed with ELINORE ends up
    /// sold by PRIZEMASTER.
    /// </summary>
    public MERCHANT SELLER = MERCHANT.ELINORE;

    #region PRIVATE VARIABLES

    //Private useful variables
    enum REGEN_STATE { IDLE, REGEN };
    REGEN_STATE REGEN;
    int FRAMES;

    /// <summary>
    /// One list reused for every conversation. Each method that speaks clears it first, so lines
    /// from an earlier pitch or reply never leak into the next chat.
    /// </summary>
    List<UI.Speech> CHAT = new List<UI.Speech>();

    #endregion

    /// <summary>
    /// Runs in two stages. First come the food prices and stock, chosen by seller and mode. Then
    /// come per-item prices, which can override the seller. A final check can hide the whole object
    /// in arcade mode. The first stage can change Slot, and the second stage reads the changed
    /// value.
    /// </summary>
    private void Awake()
    {
        // When the saved chosen character is BONNIE, the object is switched off and no pricing
        // happens. COST stays 0.
        if(GameMaster.GM.Save.Data.CHOSEN_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
        {
            gameObject.SetActive(false);
        }
        else
        {
            switch (SELLER)//Check Stock By Seller
            {
                // Elinore sells the five foods at fixed prices. Each is in stock only when its
                // COLLECTION entry in the save is COLLECTED.
                case MERCHANT.ELINORE:

                    switch (Slot)
                    {
                        case Item.PANCAKE:
                            SELLER = MERCHANT.ELINORE;
                            COST = 50;

                            // Example: if COLLECTION[5] is anything but COLLECTED, the pancake
                            // shows sprite ITEMS[41] and becomes SOLD_OUT_FOOD. COST is still set
                            // to 50, but AskToBuy never offers a purchase for that slot.
                            if (GameMaster.GM.Save.Data.COLLECTION[5] != SaveSystem.COLLECTABLE.COLLECTED)
                            {
                                GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                // Once Slot is SOLD_OUT_FOOD, the per-item switch below matches no
                                // case. AskToBuy then takes its sold-out branch.
                                Slot = Item.SOLD_OUT_FOOD;
                            }
                            break;

                        case Item.CUPCAKE:
                            SELLER = MERCHANT.ELINORE;
                            COST = 130;

                            if (GameMaster.GM.Save.Data.COLLECTION[1] != SaveSystem.COLLECTABLE.COLLECTED)
                            {
                                GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                Slot = Item.SOLD_OUT_FOOD;
                            }
                            break;

                        // Here the stock check comes before the price assignment. The result
                        // matches the pancake case, because COST and SELLER are set either way.
                        case Item.COOKIE:

                            if (GameMaster.GM.Save.Data.COLLECTION[3] != SaveSystem.COLLECTABLE.COLLECTED)
                            {
                                GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                Slot = Item.SOLD_OUT_FOOD;
                            }
                            SELLER = MERCHANT.ELINORE;
                            COST = 150;
                            break;

                        case Item.FLAN:

                            if (GameMaster.GM.Save.Data.COLLECTION[7] != SaveSystem.COLLECTABLE.COLLECTED)
                            {
                                GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                Slot = Item.SOLD_OUT_FOOD;
                            }

                            SELLER = MERCHANT.ELINORE;
                            COST = 200;

                            break;

                        case Item.STAR_ESPRESSO:

                            if (GameMaster.GM.Save.Data.COLLECTION[9] != SaveSystem.COLLECTABLE.COLLECTED)
                            {
                                GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                Slot = Item.SOLD_OUT_FOOD;
                            }

                            SELLER = MERCHANT.ELINORE;
                            COST = 150;

                            break;
                    }

                    break;

                // Claire's prices depend on the game mode. In adventure mode her food is free but
                // uses the same stock gate as Elinore's. In arcade mode it is priced and has no
                // stock gate.
                case MERCHANT.CLAIRE:

                    switch(GameMaster.GM.GMODE)
                    {
                        case GameMaster.GAME_MODE.ADVENTURE:

                            switch (Slot)
                            {
                                // In adventure mode the cost is 0, so CanAfford always passes.
                                // PURCHASE still calls ADDCOINS with -0.
                                case Item.PANCAKE:
                                    COST = 0;

                                    if (GameMaster.GM.Save.Data.COLLECTION[5] != SaveSystem.COLLECTABLE.COLLECTED)
                                    {
                                        GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                        Slot = Item.SOLD_OUT_FOOD;
                                    }
                                    break;

                                case Item.CUPCAKE:
                                    COST = 0;

                                    if (GameMaster.GM.Save.Data.COLLECTION[1] != SaveSystem.COLLECTABLE.COLLECTED)
                                    {
                                        GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                        Slot = Item.SOLD_OUT_FOOD;
                                    }
                                    break;

                                case Item.COOKIE:

                                    if (GameMaster.GM.Save.Data.COLLECTION[3] != SaveSystem.COLLECTABLE.COLLECTED)
                                    {
                                        GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                        Slot = Item.SOLD_OUT_FOOD;
                                    }
                                    COST = 0;
                                    break;

                                case Item.FLAN:

                                    if (GameMaster.GM.Save.Data.COLLECTION[7] != SaveSystem.COLLECTABLE.COLLECTED)
                                    {
                                        GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                        Slot = Item.SOLD_OUT_FOOD;
                                    }

                                    COST = 0;

                                    break;

                                case Item.STAR_ESPRESSO:

                                    if (GameMaster.GM.Save.Data.COLLECTION[9] != SaveSystem.COLLECTABLE.COLLECTED)
                                    {
                                        GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                        Slot = Item.SOLD_OUT_FOOD;
                                    }

                                    COST = 0;

                                    break;
                            }

                            break;

                        // These arcade prices also appear as literal numbers in Claire's arcade
                        // pitch text in AskToBuy. Changing one here does not change what she says.
                        case GameMaster.GAME_MODE.ARCADE:

                            switch (Slot)
                            {
                                case Item.PANCAKE:
                                    COST = 30;
                                    break;

                                case Item.CUPCAKE:
                                    COST = 60;
                                    break;

                                case Item.COOKIE:
                                    COST = 125;
                                    break;

                                case Item.FLAN:
                                    COST = 150;
                                    break;

                                // Star espresso is free even in arcade mode, and its arcade pitch
                                // quotes no price.
                                case Item.STAR_ESPRESSO:
                                    COST = 0;
                                    break;
                            }

                            break;
                    }

                    break;
            }

            // Runs for every seller after the food stage. Most cases force SELLER, so the
            // Inspector SELLER matters only for food and for the three collectibles that were
            // already bought.
            switch (Slot)
            {
                // The well costs nothing. Its effect in PURCHASE is paid in lives, not coins.
                case Item.WELL:
                    SELLER = MERCHANT.PRIZEMASTER;
                    COST = 0;
                    break;

                case Item.MOURN_SUIT:
                    SELLER = MERCHANT.PRIZEMASTER;
                    COST = 50;
                    break;

                case Item.HEARTH_BOOT:
                    SELLER = MERCHANT.PRIZEMASTER;
                    COST = 220;
                    break;

                case Item.FORGE_ARMOR:
                    SELLER = MERCHANT.PRIZEMASTER;
                    COST = 460;
                    break;

                case Item.OATH_WRAP:
                    SELLER = MERCHANT.PRIZEMASTER;
                    COST = 100;
                    break;

                case Item.GRAVE_MASK:
                    SELLER = MERCHANT.PRIZEMASTER;
                    COST = 900;
                    break;

                case Item.GOLDEN_BANDAGE:
                    SELLER = MERCHANT.PRIZEMASTER;
                    COST = 800;
                    break;

                // Maggie's items are free, so any coin total of 0 or more passes CanAfford.
                case Item.STOPWATCH:
                    SELLER = MERCHANT.MAGGIE;
                    COST = 0;
                    break;

                case Item.FREE_SAMPLE:
                    SELLER = MERCHANT.MAGGIE;
                    COST = 0;
                    break;

                case Item.ARCANE_KEY:
                    SELLER = MERCHANT.ELINORE;
                    COST = 100;
                    break;

                case Item.BARRIER:
                    SELLER = MERCHANT.ELINORE;
                    COST = 50;
                    break;

                case Item.SKIPRING:
                    SELLER = MERCHANT.ELINORE;
                    COST = 999;
                    break;

                case Item.LIFE:
                    SELLER = MERCHANT.ELINORE;
                    COST = 50;
                    break;

                // A price of 1 matches the singular "COIN" in the cursed skull pitch.
                case Item.CURSED_SKULL:
                    SELLER = MERCHANT.ELINORE;
                    COST = 1;
                    break;

                case Item.BANDAGE:
                    SELLER = MERCHANT.ELINORE;
                    COST = 80;
                    break;

                // A one-time collectible. If the save already marks COLLECTION[18] as collected,
                // the slot is hidden through PRE_BOUGHT and SELLER and COST are left unset.
                // PURCHASE sets that same entry, so the item stays hidden on later loads.
                case Item.PERFUME:
                    if (GameMaster.GM.Save.Data.COLLECTION[18] == SaveSystem.COLLECTABLE.COLLECTED)
                        PRE_BOUGHT();
                    else
                    {
                        SELLER = MERCHANT.PRIZEMASTER;
                        COST = 500;
                    }
                    break;

                // Same one-time pattern as the perfume, keyed on COLLECTION[20].
                case Item.DRUMS:
                    if (GameMaster.GM.Save.Data.COLLECTION[20] == SaveSystem.COLLECTABLE.COLLECTED)
                        PRE_BOUGHT();
                    else
                    {
                        SELLER = MERCHANT.PRIZEMASTER;
                        COST = 750;
                    }

                    break;

                // Same one-time pattern, keyed on COLLECTION[19].
                case Item.ARCANE_OBJECT:

                    if (GameMaster.GM.Save.Data.COLLECTION[19] == SaveSystem.COLLECTABLE.COLLECTED)
                        PRE_BOUGHT();
                    else
                    {
                        SELLER = MERCHANT.PRIZEMASTER;
                        COST = 900;
                    }

                    break;
            }
        }

        // Runs after either branch above. In arcade mode, an active BONNIE character hides the
        // slot even though it has already been priced. This test reads the live PC character, not
        // the saved choice used at the top.
        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE && GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
        {
            gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Hides the item by turning off its renderer and collider while the GameObject stays active.
    /// This differs from the SetActive(false) calls in Awake.
    /// </summary>
    public void PRE_BOUGHT()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<Collider2D>().enabled = false;
    }

    /// <summary>
    /// Applies a sale in a fixed order: charge, jingle, merchant's closing line, item effect, then
    /// retire the slot. The caller must check affordability first; Reply does this through
    /// CanAfford.
    /// </summary>
    public void PURCHASE()
    {
        // A negative amount takes the price away. For example, 120 coins and a COST of 50 leave
        // 70.
        GameMaster.GM.Save.ADDCOINS(-COST);

        GameMaster.GM.BGM.PlayJingle(45);

        // Turned off at once so the slot cannot be triggered again while the closing chat runs.
        // Only the free sample turns it back on.
        GetComponent<Collider2D>().enabled = false;
        CHAT.Clear();

        //Dealers chats:
        switch(SELLER)
        {
            case MERCHANT.MAGGIE:

                switch(Slot)
                {
                    case Item.FREE_SAMPLE:

                        CHAT.Add(UI.CreateSpeech(49, 0, "GREAT!*NOW JUST USE THE ITEM TO*REACH THE EXIT.", "MAGGIE", 5));

                        // The free sample stays collidable so the player can take another one. The
                        // retire step near the end also skips it.
                        GetComponent<Collider2D>().enabled = true;

                        break;

                    case Item.STOPWATCH:

                        CHAT.Add(UI.CreateSpeech(49, 0, "DO BE CAREFUL.*IT IS QUITE OLD.", "MAGGIE", 5));

                        break;

                    default:

                        CHAT.Add(UI.CreateSpeech(49, 0, "WHAT DID YOU JUST STEAL*FROM ME?", "MAGGIE", 5));

                        break;
                }

                break;

            case MERCHANT.ELINORE:

                CHAT.Add(UI.CreateSpeech(5, 0, "THANK YOU SO MUCH FOR YOUR*PURCHASE.*DO COME AGAIN.", "ELINORE", 6));

                break;

            case MERCHANT.PRIZEMASTER:

                // The well takes all lives in exchange for points. Example: 3 lives add 3 × 5000 =
                // 15000 points, then LIVES is set to 0.
                if(Slot == Item.WELL)
                {
                    GameMaster.GM.Save.ADDPOINTS(GameMaster.GM.Save.ARCADE.LIVES * 5000);
                    GameMaster.GM.Save.ARCADE.LIVES = 0;

                    CHAT.Add(UI.CreateSpeech(35, 0, "BEST OF LUCK OUTLIVING YOUR*GREED.", "PRIZEMASTER", 5));
                }
                else
                    CHAT.Add(UI.CreateSpeech(35, 0, "DO ENJOY THAT HIGH QUALITY*ITEM.", "PRIZEMASTER", 5));

                break;

            case MERCHANT.CLAIRE:

                CHAT.Add(UI.CreateSpeech(9, 0, "PLEASE ENJOY.", "CLAIRE", 7));

                break;
        }

        // Grants the item. This runs before the sprite swap below, so each ITEM_GET call receives
        // the item's own sprite, not the sold-out one.
        switch(Slot)//Items
        {
            case Item.STOPWATCH:
                
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.STOPWATCH);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;

            case Item.CURSED_SKULL:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.SKULLED);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;

            case Item.BANDAGE:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.BANDAGE);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;

            case Item.ARCANE_KEY:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.ARCANE_KEY);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;

            case Item.BARRIER:

                // Reply has already refused the sale if a barrier is active. Reaching here means
                // the player had no barrier.
                GameMaster.GM.PC.ENGAGE_BARRIER();

                break;

            case Item.SKIPRING:

                // The skip ring equips the COWARDS_CHICKEN pocket item and, unlike most items,
                // makes no ITEM_GET call.
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.COWARDS_CHICKEN);

                break;

            case Item.LIFE:

                // Adds one life straight to the save, with no pocket item and no ITEM_GET.
                GameMaster.GM.Save.ADDLIVES(1);

                break;

            case Item.FREE_SAMPLE:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.FREE_SAMPLE);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;

            case Item.PANCAKE:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.FLOAT);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;

            case Item.CUPCAKE:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.FIREBALL);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;

            case Item.COOKIE:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.WINGS);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;

            case Item.FLAN:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.INVULN);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;

            case Item.PERFUME:

                // Marks the collectible as owned. On the next Awake this makes the slot call
                // PRE_BOUGHT.
                GameMaster.GM.Save.Data.COLLECTION[18] = SaveSystem.COLLECTABLE.COLLECTED;

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);



                break;

            case Item.DRUMS:

                GameMaster.GM.Save.Data.COLLECTION[20] = SaveSystem.COLLECTABLE.COLLECTED;

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;

            case Item.ARCANE_OBJECT:

                GameMaster.GM.Save.Data.COLLECTION[19] = SaveSystem.COLLECTABLE.COLLECTED;

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;

            case Item.HEARTH_BOOT:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.HEARTH_BOOT);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;

            case Item.GOLDEN_BANDAGE:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.GOLDEN_BANDAGE);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;


            case Item.GRAVE_MASK:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.GRAVE_MASK);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;


            case Item.MOURN_SUIT:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.MOURN_SUIT);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;


            case Item.FORGE_ARMOR:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.FORGE_ARMOR);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;


            case Item.OATH_WRAP:

                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.OATH_WRAP);

                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);

                break;

        }

        // Every item except the free sample is retired: it shows sprite ITEMS[41] (the same one
        // used for sold-out food) and its Interactable and collider are turned off, so the slot
        // can be bought only once per load.
        if(Slot != Item.FREE_SAMPLE)
        {
            GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];

            GetComponent<Interactable>().enabled = false;
            GetComponent<Collider2D>().enabled = false;
        }

        // The closing chat uses QuestionType.NULL, so no second yes/no follows a sale.
        GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Builds the sales pitch in two passes and opens it as a question. The first pass handles
    /// items priced by Slot alone. The second handles food, whose wording depends on the seller and
    /// the mode. A slot normally matches only one of the two passes.
    /// </summary>
    public void AskToBuy()
    {
        CHAT.Clear();

        // Stores this slot's Interactable on the shared GameMaster before the question opens.
        GameMaster.GM.HeldInt = GetComponent<Interactable>();

        // Food slots and SOLD_OUT_FOOD have no case here, so they add nothing in this pass.
        switch (Slot)//Pitch items
        {
            case Item.STOPWATCH:

                CHAT.Add(UI.CreateSpeech(49, 0, "AH,*MY OLD STOPWATCH.", "MAGGIE", 5));
                CHAT.Add(UI.CreateSpeech(49, 0, "WOULD YOU LIKE TO BORROW*IT?", "MAGGIE", 5));

                // Every offer sets these two UI fields together: the flag that queues question
                // text and the question itself.
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BORROW IT?";

                break;

            case Item.FREE_SAMPLE:

                CHAT.Add(UI.CreateSpeech(49, 0, "THIS IS A FREE SAMPLE FROM*CLAIRE.*GIVE IT A TRY.", "MAGGIE", 5));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "TAKE IT?";

                break;

            case Item.BARRIER:

                // COST is formatted into the line, so the price quoted always matches what
                // PURCHASE will deduct.
                CHAT.Add(UI.CreateSpeech(5, 0, "WOULD YOU LIKE TO PURCHASE A MAGICAL BARRIER FOR " + COST.ToString() +" COINS?", "ELINORE", 6));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE BARRIER?";
                break;

            case Item.SKIPRING:

                CHAT.Add(UI.CreateSpeech(5, 0, "AH YES A COWARDS RING.  TERRIBLY USEFUL. WOULD YOU LIKE TO PURCHASE ONE FOR " + COST.ToString() + " COINS?", "ELINORE", 6));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A SKIP RING?";

                break;

            case Item.LIFE:

                CHAT.Add(UI.CreateSpeech(5, 0, "LUCK NOT FAVORING YOU?*PICK UP SOME EXTRA CHANCES*AT LIFE FOR ONLY " + COST.ToString() + " COINS.", "ELINORE", 6));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A LIFE?";

                break;

            case Item.CURSED_SKULL:

                // Arcade mode gets a variant that also mentions points being tripled. The question
                // is the same in both modes.
                if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
                {
                    CHAT.Add(UI.CreateSpeech(5, 0, "LOOKING TO TAKE A RISK FOR A*GREATER REWARD?*CARRYING THAT WILL RESULT IN*INSTANT DEATH BUT ALL COINS*AND POINTS ARE TRIPLED.*THE PRICE IS JUST " + COST.ToString() + " COIN.", "ELINORE", 6));

                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                    GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A CURSED*SKULL?";
                }
                else
                {
                    CHAT.Add(UI.CreateSpeech(5, 0, "LOOKING TO TAKE A RISK FOR A*GREATER REWARD?*CARRYING THAT WILL RESULT IN*INSTANT DEATH BUT ALL COINS*ARE TRIPLED.*THE PRICE IS JUST " + COST.ToString() + " COIN.", "ELINORE", 6));

                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                    GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A CURSED*SKULL?";
                }

                break;

            case Item.BANDAGE:

                CHAT.Add(UI.CreateSpeech(5, 0, "LOOKING FOR SOME EMERGENCY*HEALING?*THIS BANDAGE WILL GET YOU*FIXED UP IN A FLASH.*THE PRICE IS " + COST.ToString() + " COINS EACH.", "ELINORE", 6));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A*BANDAGE?";

                break;

            case Item.ARCANE_KEY:

                CHAT.Add(UI.CreateSpeech(5, 0, "THIS IS INDEED A SPECIAL ITEM.*YOU SEE THIS KEY WILL OPEN*any LOCK.*I'M SURE YOU UNDERSTAND ITS*HIGH VALUE.*THE PRICE IS " + COST.ToString() + " COINS EACH.", "ELINORE", 6));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE AN ARCANE*KEY?";

                break;

            case Item.MOURN_SUIT:

                CHAT.Add(UI.CreateSpeech(35, 0, "RUN FREELY UNDERWATER WITH THE*MOURNSUIT.", "PRIZEMASTER", 5));
                CHAT.Add(UI.CreateSpeech(35, 0, "YOURS FOR ONLY " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BUY THE MOURN*SUIT?";
                break;


            case Item.FORGE_ARMOR:

                // The 50 in this line is fixed text and does not come from any price in this
                // class.
                CHAT.Add(UI.CreateSpeech(35, 0, "IF YOU HAVE IT'S 50 COIN TOLL*THE FORGE ARMOR WILL*PROTECT YOU.", "PRIZEMASTER", 5));
                CHAT.Add(UI.CreateSpeech(35, 0, "YOURS FOR ONLY " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BUY THE FORGE*ARMOR?";

                break;


            case Item.OATH_WRAP:

                CHAT.Add(UI.CreateSpeech(35, 0, "VAULTING OR SLIDE KICKING*ENEMIES WILL OCCASIONALLY*HEAL YOU.", "PRIZEMASTER", 5));
                CHAT.Add(UI.CreateSpeech(35, 0, "YOURS FOR ONLY " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BUY THE OATH*WRAP?";

                break;

            case Item.GOLDEN_BANDAGE:

                // The 100 coin toll here is fixed text, separate from the 800 price in COST.
                CHAT.Add(UI.CreateSpeech(35, 0, "THE GOLDEN BANDAGE WILL PROVIDE*LIMITLESS HEALING SO LONG AS*YOU YOU HAVE ITS 100 COIN*TOLL.", "PRIZEMASTER", 5));
                CHAT.Add(UI.CreateSpeech(35, 0, "YOURS FOR ONLY " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BUY THE*GOLDEN BANDAGE?";

                break;

            case Item.HEARTH_BOOT:

                CHAT.Add(UI.CreateSpeech(35, 0, "THE HEARTH BOOTS WILL HEIGHTEN*YOUR JUMP.", "PRIZEMASTER", 5));
                CHAT.Add(UI.CreateSpeech(35, 0, "YOURS FOR ONLY " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BUY THE HEARTH*BOOTS?";

                break;

            case Item.GRAVE_MASK:

                CHAT.Add(UI.CreateSpeech(35, 0, "THE GRAVE MASK WILL ALLOW YOU*TO JUMP IN THE AIR.", "PRIZEMASTER", 5));
                CHAT.Add(UI.CreateSpeech(35, 0, "YOURS FOR ONLY " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BUY THE GRAVE*MASK?";

                break;

            // Pitches trading lives for points. COST is 0, so a yes always reaches PURCHASE.
            case Item.WELL:

                CHAT.Add(UI.CreateSpeech(35, 0, "FEELING GREEDY ARE WE?*SACRIFICE ALL YOUR LIVES*TO THE WELL FOR POINTS.", "PRIZEMASTER", 5));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "SACRIFICE YOUR*LIVES?";

                break;

            case Item.PERFUME:
                CHAT.Add(UI.CreateSpeech(35, 0, "AH,*THAT IS A RARE PERFUME.*THE PRICE IS " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE THE*PERFUME?";

                break;

            case Item.DRUMS:

                CHAT.Add(UI.CreateSpeech(35, 0, "LOOKING TO START A BAND?*THAT IS A HIGH QUALITY*DRUM SET.*THE PRICE IS " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE THE*DRUM SET?";

                break;

            case Item.ARCANE_OBJECT:

                CHAT.Add(UI.CreateSpeech(35, 0, "A HISTORIAN IN THE MAKING?*THIS IS QUITE A RARE AND*VALUABLE ARTIFACT.*THE PRICE IS " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));

                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE THE*ARTIFACT?";

                break;
        }

        // Second pass: food pitches for Elinore and Claire. Items sold by Maggie or the
        // Prizemaster add no lines here.
        switch(SELLER)//Pitch seller items
        {
            case MERCHANT.ELINORE:

                switch (Slot)
                {
                    // Star espresso sold by Elinore adds no line in this pass.
                    case Item.STAR_ESPRESSO:
                        break;

                    case Item.PANCAKE:
                        CHAT.Add(UI.CreateSpeech(5, 0, "CLAIRE HAS BEEN SELLING ME*THESE WONDERFUL PANCAKES.*I HAVE TO SELL THEM AT A*PREMIUM SO SHE CAN GET HER*CUT, YOU KNOW.*ONLY "+COST.ToString() + " COINS.", "ELINORE", 6));
                        
                        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                        GameMaster.GM.UI.HELD_QUESTION = "PURCHASE SKYCAKES?";
                        
                        break;
                        
                    case Item.CUPCAKE:
                        
                        CHAT.Add(UI.CreateSpeech(5, 0, "WOULD YOU LIKE TO PURCHASE*ONE OF CLIARE'S CUPCAKES?*INCLUDING HER CUT IT WILL BE*" + COST.ToString() + " COINS.", "ELINORE", 6));
                        
                        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                        GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A BLAZE*CUPCAKE?";
                        
                        break;
                        
                    case Item.COOKIE:
                        
                        CHAT.Add(UI.CreateSpeech(5, 0, "HAVE YOU HAD ONE OF THOSE?*OH, I ALMOST DIDN'T WANT TO*SELL THEM AND KEEP THEM TO*MYSELF.*" + COST.ToString() + " EACH IF YOU'D LIKE ONE.", "ELINORE", 6));
                        
                        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                        GameMaster.GM.UI.HELD_QUESTION = "PURCHASE AN ANGEL*DONUT?";
                        
                        break;
                        
                    case Item.FLAN:
                        
                        CHAT.Add(UI.CreateSpeech(5, 0, "THERE'S SOMETHING ABOUT THE*TEXTURE THAT'S SO SURPRISING*WITH THIS FLAN.*THE INGREDIENTS ARE A BIT*RARE THE PRICE IS "+  COST.ToString() + " COINS*EACH.", "ELINORE", 6));
                        
                        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                        GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A SPIRIT FLAN?";
                        
                        break;
                        
                    // The sold-out line sets no question fields, which matches the NULL question
                    // type chosen at the end.
                    case Item.SOLD_OUT_FOOD:
                        
                        CHAT.Add(UI.CreateSpeech(5, 0, "HAVE YOU MET CLAIRE?*SHE'S PROMISED ME A NEW*RECIPE TO SELL AS SOON AS SHE*COMES UP WITH IT.*CHECK BACK LATER,*SHE NEVER DISAPPOINTS.", "ELINORE", 6));
                        
                        break;
                }

                break;

            case MERCHANT.CLAIRE:

                switch (GameMaster.GM.GMODE)
                {
                    // The adventure wording calls the food a gift and quotes no price, matching
                    // the COST of 0 set in Awake.
                    case GameMaster.GAME_MODE.ADVENTURE:

                        switch (Slot)
                        {
                            case Item.PANCAKE:

                                print("TESTING:");
                                CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME skycakes*FOR YOU.", "CLAIRE", 7));
                                CHAT.Add(UI.CreateSpeech(9, 0, "TAKE AS MANY AS YOU WANT!*SINCE THEY'RE LIGHTER THAN*AIR, YOU'LL LOSE WEIGHT*THE MORE YOU EAT!", "CLAIRE", 7));

                                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                GameMaster.GM.UI.HELD_QUESTION = "TAKE SKYCAKES?";

                                break;

                            case Item.CUPCAKE:

                                CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME blaze cupcakes*FOR YOU.", "CLAIRE", 7));
                                CHAT.Add(UI.CreateSpeech(9, 0, "SPICY AND SWEET - MY FAVORITE!*PLEASE AVOID EATING NEAR*FLAMMABLE OBJECTS OR INDOORS.", "CLAIRE", 7));

                                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                GameMaster.GM.UI.HELD_QUESTION = "TAKE A BLAZE*CUPCAKE?";

                                break;

                            case Item.COOKIE:

                                CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME angel donuts*FOR YOU.", "CLAIRE", 7));
                                CHAT.Add(UI.CreateSpeech(9, 0, "WHEN I EAT THESE, I FEEL LIKE*I COULD SPROUT WINGS AND*LEAVE MY WORRIES BEHIND . . .", "CLAIRE", 7));

                                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                GameMaster.GM.UI.HELD_QUESTION = "TAKE AN ANGEL*DONUT?";

                                break;

                            case Item.FLAN:

                                CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME phantom flan*FOR YOU.", "CLAIRE", 7));
                                CHAT.Add(UI.CreateSpeech(9, 0, "WATCH YOUR STEP AFTER*EATING THIS! THE TASTE IS SO*OTHERWORLDLY, YOU MIGHT JUST*PASS THROUGH THINGS . . .", "CLAIRE", 7));

                                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                GameMaster.GM.UI.HELD_QUESTION = "TAKE A SPIRIT*FLAN?";

                                break;

                            case Item.STAR_ESPRESSO:

                                CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME star espresso*FOR YOU.", "CLAIRE", 7));
                                CHAT.Add(UI.CreateSpeech(9, 0, "ONLY ONE AT A TIME THOUGH!*I THINK TWO MAY ACTUALLY*BE FATAL.", "CLAIRE", 7));

                                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                GameMaster.GM.UI.HELD_QUESTION = "TAKE AN ESPRESSO?";

                                break;

                            case Item.SOLD_OUT_FOOD:

                                CHAT.Add(UI.CreateSpeech(9, 0, "DIDN'T YOU ALREADY TAKE A*SERVING OF THAT?*COME BACK LATER OK?", "CLAIRE", 7));

                                break;
                        }

                        break;

                    case GameMaster.GAME_MODE.ARCADE:

                        switch (Slot)
                        {
                            // In arcade mode the prices are written into the text, not built from
                            // COST. They must be kept in step with the arcade prices in Awake by
                            // hand.
                            case Item.PANCAKE:

                                print("TESTING:");
                                CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME skycakes*FOR YOU.", "CLAIRE", 7));
                                CHAT.Add(UI.CreateSpeech(9, 0, "ONLY 30 COINS!*SINCE THEY'RE LIGHTER THAN*AIR, YOU'LL LOSE WEIGHT*THE MORE YOU EAT!", "CLAIRE", 7));

                                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                GameMaster.GM.UI.HELD_QUESTION = "TAKE SKYCAKES?";

                                break;

                            case Item.CUPCAKE:

                                CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME blaze cupcakes*FOR YOU.", "CLAIRE", 7));
                                CHAT.Add(UI.CreateSpeech(9, 0, "SPICY AND SWEET - MY FAVORITE!*PLEASE AVOID EATING NEAR*FLAMMABLE OBJECTS OR INDOORS.*THEY ARE 60 COINS EACH.", "CLAIRE", 7));

                                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                GameMaster.GM.UI.HELD_QUESTION = "TAKE A BLAZE*CUPCAKE?";

                                break;

                            case Item.COOKIE:

                                CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME angel donuts*FOR YOU.", "CLAIRE", 7));
                                CHAT.Add(UI.CreateSpeech(9, 0, "WHEN I EAT THESE, I FEEL LIKE*I COULD SPROUT WINGS AND*LEAVE MY WORRIES BEHIND . . .*125 COINS EACH PLEASE.", "CLAIRE", 7));

                                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                GameMaster.GM.UI.HELD_QUESTION = "TAKE AN ANGEL*COOKIE?";

                                break;

                            case Item.FLAN:

                                CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME phantom flan*FOR YOU.", "CLAIRE", 7));
                                CHAT.Add(UI.CreateSpeech(9, 0, "WATCH YOUR STEP AFTER*EATING THIS! THE TASTE IS SO*OTHERWORLDLY, YOU MIGHT JUST*PASS THROUGH THINGS . . .*150 COINS PER SERVING.", "CLAIRE", 7));

                                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                GameMaster.GM.UI.HELD_QUESTION = "TAKE A SPIRIT*FLAN?";

                                break;

                            case Item.STAR_ESPRESSO:

                                CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME star espresso*FOR YOU.", "CLAIRE", 7));
                                CHAT.Add(UI.CreateSpeech(9, 0, "ONLY ONE AT A TIME THOUGH!*I THINK TWO MAY ACTUALLY*BE FATAL.", "CLAIRE", 7));

                                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                GameMaster.GM.UI.HELD_QUESTION = "TAKE AN ESPRESSO?";

                                break;

                            case Item.SOLD_OUT_FOOD:

                                CHAT.Add(UI.CreateSpeech(9, 0, "HAVE YOU MET CLAIRE?*SHE'S PROMISED ME A NEW*RECIPE TO SELL AS SOON AS SHE*COMES UP WITH IT.*CHECK BACK LATER,*SHE NEVER DISAPPOINTS.", "CLAIRE", 7));

                                break;
                        }

                        break;
                }

                break;
        }

        // A sold-out slot opens a plain chat with no purchase question. Any other slot asks
        // PURCHASE, and its answer comes back through Reply.
        if(Slot == Item.SOLD_OUT_FOOD)
        {
            GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.NULL);
        }
        else
        {
            GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.PURCHASE);
        }
    }

    /// <summary>
    /// Routes the yes/no answer. A yes needs enough coins, and a barrier offer also needs no
    /// barrier already active. Every outcome ends by opening a new chat.
    /// </summary>
    public void Reply(bool YES)
    {
        if(YES)
        {
            // Affordability is checked before the barrier rule. A player with too few coins hears
            // the "too poor" line even when a barrier is already active.
            if(CanAfford())
            {
                if(Slot == Item.BARRIER)
                {
                    // Refuses a second barrier so no coins are spent. No purchase happens and the
                    // slot stays available.
                    if(GameMaster.GM.PC.SPECIALSTATE == PlayerCharacter.SPECIAL.BARRIER)
                    {
                        CHAT.Clear();

                        CHAT.Add(UI.CreateSpeech(5, 0, "YOU ALREADY HAVE A BARRIER.*NOT THAT I WANT TO TURN AWAY*YOUR MONEY I'D JUST HATE TO*TAKE ADVANTAGE OF SUCH A*VALUED CUSTOMER.", "ELINORE", 6));
                        GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.NULL);
                    }
                    else
                    {
                        PURCHASE();
                    }
                }
                else
                {
                    PURCHASE();
                }
            }
            else
            {
                TOO_POOR();
            }
        }
        else
        {
            SAID_NO();
        }
    }

    /// <summary>
    /// Opens a "not enough coins" chat chosen by SELLER. Maggie has no case and gets Elinore's line
    /// through the default.
    /// </summary>
    void TOO_POOR()
    {
        CHAT.Clear();

        // COST and the coin total are left unchanged on this path.
        switch (SELLER)
        {
            case MERCHANT.ELINORE:
                CHAT.Add(UI.CreateSpeech(5, 0, "WELL THIS IS TRAGIC.*YOU DON'T HAVE QUITE ENOUGH*GLITTERING GOLD.*DO HURRY BACK ONCE YOU HAVE*ENOUGH.", "ELINORE", 6));
                break;

            case MERCHANT.CLAIRE:

                CHAT.Add(UI.CreateSpeech(9, 0, "YOU DON'T SEEM TO HAVE THE*RIGHT AMOUNT.*SORRY!", "CLAIRE", 7));

                break;

            case MERCHANT.PRIZEMASTER:

                CHAT.Add(UI.CreateSpeech(35, 0, "WHOOPS!*IT LOOKS LIKE YOU NEED*MORE COINS.*ANOTHER TIME PERHAPS.", "PRIZEMASTER", 5));

                break;

            default:
                CHAT.Add(UI.CreateSpeech(5, 0, "WELL THIS IS TRAGIC.*YOU DON'T HAVE QUITE ENOUGH*GLITTERING GOLD.*DO HURRY BACK ONCE YOU HAVE*ENOUGH.", "ELINORE", 6));
                break;
        }

        GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Opens a reply to a "no" answer. Maggie's lines depend on the item, and the Prizemaster
    /// answers the well differently from his other goods.
    /// </summary>
    void SAID_NO()
    {
        CHAT.Clear();

        switch (SELLER)
        {
            case MERCHANT.ELINORE:
                CHAT.Add(UI.CreateSpeech(5, 0, "PERHAPS ANOTHER WAY I CAN*CONVINCE YOU TO PART WITH*YOUR GOLD?", "ELINORE", 6));
                break;

            case MERCHANT.CLAIRE:

                CHAT.Add(UI.CreateSpeech(9, 0, "SOMETHING ELSE THEN?", "CLAIRE", 7));

                break;

            case MERCHANT.MAGGIE:

                switch(Slot)
                {
                    case Item.FREE_SAMPLE:

                        CHAT.Add(UI.CreateSpeech(49, 0, "HOW ELSE ARE YOU GOING TO*REACH THE EXIT?", "MAGGIE", 5));

                        break;

                    case Item.STOPWATCH:

                        CHAT.Add(UI.CreateSpeech(49, 0, "LET ME KNOW IF YOU CHANGE*YOUR MIND.", "MAGGIE", 5));

                        break;

                    default:

                        CHAT.Add(UI.CreateSpeech(49, 0, "WHAT ARE YOU BUGGING?", "MAGGIE", 5));

                        break;
                }

                break;

            case MERCHANT.PRIZEMASTER:

                if (Slot == Item.WELL)
                    CHAT.Add(UI.CreateSpeech(35, 0, "SCARED ARE WE?*MOST PEOPLE ONLY HAVE ONE*LIFE ANYWAY.", "PRIZEMASTER", 5));
                else
                    CHAT.Add(UI.CreateSpeech(35, 0, "THESE ARE RARE AND HIGH VALUE*ITEMS.*ARE YOU SURE YOU WANT TO*MISS OUT?", "PRIZEMASTER", 5));

                break;

            // Any seller without its own case gets Elinore's line.
            default:
                CHAT.Add(UI.CreateSpeech(5, 0, "PERHAPS ANOTHER WAY I CAN*CONVINCE YOU TO PART WITH*YOUR GOLD?", "ELINORE", 6));
                break;
        }

        GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Returns true when the saved coin total is at least COST, so an exact match is allowed.
    /// Examples: 50 coins for a 50 coin item is true, 49 is false, and any total of 0 or more
    /// passes for a free item.
    /// </summary>
    bool CanAfford()
    {
        if(GameMaster.GM.Save.Data.COINS >= COST)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}

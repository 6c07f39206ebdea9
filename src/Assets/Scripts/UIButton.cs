/*
 * Drives one menu button. The enum value BT picks how it looks when selected, what feedback it
 * plays when pressed and which GameMaster or UI action runs afterwards. Awake caches the renderer,
 * the collider and, for EXIT and CARD, the Animator, and records the starting sprite as the idle
 * look. OnEnable clears the lock and applies platform or achievement gates through Lock and
 * Unlock. SelectButton and DeselectButton swap sprites or an animator flag. EnterButton sets
 * Locked and starts a timed coroutine that puts the UI in LOCKED, plays the feedback, clears
 * Locked again and then dispatches on BT.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    /// <summary>
    /// Each value selects a branch in the switches below; values with no case of their own take the
    /// default paths, which show SelectedSprite on select and run SimpleHit on press.
    /// </summary>
    public enum ButtonType {NULL, EXIT, DELETE, LOAD, OPTIONS, FEATTOOLTIP, FEAT, SPLASH, OPTIONBUTTON, YES, NO, REWARD_MENU, OPTIONS_UP, OPTIONS_DOWN, MENU_NAV, GO_QUIT, GO_CONT, SAVE, POCKET_TOOLTIP, ITEM_TOOLTIP, ARCADE, RETURN, MODE_SELECT, CARD, REWARD_COLOR}
    public ButtonType BT;
    SpriteRenderer SpriteRen;
    bool Selected;
    /// <summary>
    /// True while a press is being played out or while the button is gated; EnterButton ignores
    /// input while it is set, and each press coroutine clears it.
    /// </summary>
    bool Locked;
    /// <summary>
    /// Captured from the renderer in Awake, so whatever sprite the object starts with becomes the
    /// idle look used on deselect and between flash frames.
    /// </summary>
    Sprite NormalSprite;
    public Sprite SelectedSprite;
    public Sprite HitSprite;
    Collider2D Coll;
    SpriteRenderer Icon;
    /// <summary>
    /// Meaning depends on BT: it picks the save slot for LOAD, the character entry for MODE_SELECT
    /// (0, 1 or other), and is copied to PUBLIC_NUM for DELETE.
    /// </summary>
    public int ID;
    /// <summary>
    /// Only fetched for EXIT and CARD; CARD buttons need an Animator, since select, deselect and
    /// press all drive it.
    /// </summary>
    Animator ANIM;
    /// <summary>
    /// Set only through DISABLE_BUTTON; unlike Locked, OnEnable does not clear it, so it persists
    /// across deactivation.
    /// </summary>
    bool DISABLED;

    private void Awake()
    {
        SpriteRen = GetComponent<SpriteRenderer>();
        Coll = GetComponent<Collider2D>();
        switch(BT)
        {
            case ButtonType.EXIT:
                // On the PAX_DEMO platform the exit button is switched off entirely.
                if(GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.PAX_DEMO)
                {
                    gameObject.SetActive(false);
                }
                ANIM = GetComponent<Animator>();
                break;
            case ButtonType.CARD:
                ANIM = GetComponent<Animator>();
                break;
        }
        // Must come after the renderer lookup; DeselectButton then shows this sprite, or for CARD
        // clears the SELECTED flag.
        NormalSprite = SpriteRen.sprite;
        DeselectButton();
    }

    private void OnEnable()
    {
        // Re-enabling drops any press lock still set; Unity stops a GameObject's coroutines when
        // it is deactivated, so a lock set before that would otherwise never be cleared. The gates
        // below may lock it again.
        if(Locked == true)
        {
            Locked = false;
        }
        SpriteRen.sprite = NormalSprite;
        switch(BT)
        {
            case ButtonType.SPLASH:
                GetComponent<Animator>().enabled = true;
                break;
            case ButtonType.ARCADE:
                // On DEMO and PAX_DEMO, arcade stays locked with child 0 shown; in other builds
                // child 0 is hidden and the button unlocked only when ACHIEVEMENTS[3] is
                // COMPLETED.
                switch(GameMaster.GM.DEPLOY_PLATFORM)
                {
                    case GameMaster.PLATFORM.DEMO:
                        transform.GetChild(0).gameObject.SetActive(true);
                        Lock();
                        break;
                    case GameMaster.PLATFORM.PAX_DEMO:
                        transform.GetChild(0).gameObject.SetActive(true);
                        Lock();
                        break;
                    default:
                        if(GameMaster.GM.Save.OverallData.ACHIEVEMENTS[3] == SaveSystem.ACHIEVEMENT.COMPLETED)
                        {
                            transform.GetChild(0).gameObject.SetActive(false);
            
                            Unlock();
                        }
                        else
                        {
                            transform.GetChild(0).gameObject.SetActive(true);
                        
                            Lock();
                        }
                        break;
                }
                break;
            case ButtonType.MENU_NAV:
                // Only a MENU_NAV whose destination is FEATS is gated, locked with child 0 shown
                // on PAX_DEMO; other destinations keep the reset from above.
                if(GetComponent<MENU_NAV>().DESTINATION == MENU_NAV.MENU.FEATS)
                {
                    if(GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.PAX_DEMO)
                    {
                        transform.GetChild(0).gameObject.SetActive(true);
                        Lock();
                    }
                    else
                    {
                        Unlock();
                    }
                }
                break;
        } 
    }
    public void SelectButton()
    {
        // Applies the highlighted look plus any side effect for the type; CARD uses the animator
        // flag instead of a sprite.
        switch(BT)
        {
            case ButtonType.MENU_NAV:
                SpriteRen.sprite = SelectedSprite;
                GetComponent<MENU_NAV>().SELECTED(); 
                break;
            case ButtonType.GO_QUIT:
                SpriteRen.sprite = SelectedSprite;
                // GO_QUIT and GO_CONT also fire the LEFT or RIGHT trigger on the game-over
                // screen's background animator.
                GameMaster.GM.UI.GO_SCREEN.BG.SetTrigger("LEFT");
                break;
            case ButtonType.GO_CONT:
                SpriteRen.sprite = SelectedSprite;
                GameMaster.GM.UI.GO_SCREEN.BG.SetTrigger("RIGHT");
                break;
            case ButtonType.CARD:
                ANIM.SetBool("SELECTED", true);
                break;
            case ButtonType.FEATTOOLTIP:
                SpriteRen.sprite = SelectedSprite;
                GetComponent<FEAT_BUTTON>().Select();
                break;
            case ButtonType.MODE_SELECT:
                SpriteRen.sprite = SelectedSprite;
                // ID 0 and 1 show a description for the current GMODE and fire a matching trigger
                // on the animator of the parent's third child; any other ID passes an empty string
                // to DISPLAY_TEXT.
                if(ID == 0)
                {
                    switch(GameMaster.GM.GMODE)
                    {
                        case GameMaster.GAME_MODE.ADVENTURE:
                            GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "PLAY THROUGH THE*STORY AS BELLE.", GameMaster.GM.UI.transform.position + new Vector3(-13, 3, 0));
                            transform.parent.GetChild(2).GetComponent<Animator>().SetTrigger("BELLE");
                            break;
                        case GameMaster.GAME_MODE.ARCADE:
                            GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "PLAY ARCADE MODE*AS BELLE.", GameMaster.GM.UI.transform.position + new Vector3(-13, 3, 0));
                            transform.parent.GetChild(2).GetComponent<Animator>().SetTrigger("BELLE");
                            break;
                    }
                }
                else if(ID == 1)
                {
                    // The second entry is offered only once ELITE_FEATS[1] is COMPLETED; otherwise
                    // the text reads LOCKED and no animator trigger fires.
                    if(GameMaster.GM.Save.OverallData.ELITE_FEATS[1] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {    
                        switch(GameMaster.GM.GMODE)
                        {
                            case GameMaster.GAME_MODE.ADVENTURE:
                                GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "PLAY THROUGH*ADVENTURE AS*BONNIE.", GameMaster.GM.UI.transform.position + new Vector3(-13, 3, 0));
                                transform.parent.GetChild(2).GetComponent<Animator>().SetTrigger("BONNIE");
                                break;
                            case GameMaster.GAME_MODE.ARCADE:
                                GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "PLAY ARCADE MODE*AS BONNIE.", GameMaster.GM.UI.transform.position + new Vector3(-13, 3, 0));
                                transform.parent.GetChild(2).GetComponent<Animator>().SetTrigger("BONNIE");
                                break;
                        }
                    }
                    else
                    {
                        GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "LOCKED.", GameMaster.GM.UI.transform.position + new Vector3(-13, 3, 0));
                    }
                }  
                else
                {
                    switch(GameMaster.GM.GMODE)
                        {
                            case GameMaster.GAME_MODE.ADVENTURE:
                                GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "", GameMaster.GM.UI.transform.position + new Vector3(-13, 3, 0));
                                break;
                            case GameMaster.GAME_MODE.ARCADE:
                                GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "", GameMaster.GM.UI.transform.position + new Vector3(-13, 3, 0));
                                break;
                        }
                }  
                break;
            default:
                SpriteRen.sprite = SelectedSprite;
                break;
        }
    }
    public void DeselectButton()
    {
        // Undoes only the look: CARD clears its flag, every other type returns to NormalSprite;
        // text and triggers from SelectButton are left as they are.
        if(BT == ButtonType.CARD)
        {
            ANIM.SetBool("SELECTED", false);
        }
        else
        {
            SpriteRen.sprite = NormalSprite;
        }

    }
    public void EnterButton()
    {
        // The lock is set before any coroutine starts, so repeated input arriving before the
        // coroutine finishes is dropped.
        if(Locked == false && DISABLED == false && gameObject.activeSelf == true)
        {
            Locked = true;
            switch(BT)
            {
                case ButtonType.DELETE:
                    GameMaster.GM.LoadSFX(3);
                    StartCoroutine(Flash());
                    break;
                case ButtonType.EXIT:
                    // EXIT on the main menu plays the long Flash, which ends in ExitGame; in the
                    // overworld, arcade, adventure and card activities it plays SimpleHit, which
                    // asks for confirmation. Those paths play sound 3 here and SimpleHit adds
                    // sound 2.
                    switch(GameMaster.GM.UI.ACTIVITY)
                    {
                        case UI.GAME_ACTIVITY.MAINMENU:
                            GameMaster.GM.LoadSFX(3);
                            StartCoroutine(Flash());
                            break;
                        case UI.GAME_ACTIVITY.OVERWORLD:
                            GameMaster.GM.LoadSFX(3);
                            StartCoroutine(SimpleHit());
                            break;
                        case UI.GAME_ACTIVITY.ARCADE:
                            GameMaster.GM.LoadSFX(3);
                            StartCoroutine(SimpleHit());
                            break;
                        case UI.GAME_ACTIVITY.ADVENTURE:
                            GameMaster.GM.LoadSFX(3);
                            StartCoroutine(SimpleHit());
                            break;
                        case UI.GAME_ACTIVITY.CARDS:
                            GameMaster.GM.LoadSFX(3);
                            StartCoroutine(SimpleHit());
                            break;
                    }

                    break; 
                // No sound here; CARD_FLASH only drives the animator and hands off the card.
                case ButtonType.CARD:
                    StartCoroutine(CARD_FLASH());
                    break;
                case ButtonType.LOAD:
                    GameMaster.GM.LoadSFX(1); 
                    StartCoroutine(Flash());
                    break; 
                case ButtonType.SPLASH:
                    GameMaster.GM.LoadSFX(1);
                    StartCoroutine(SPLASH_Flash());
                    break;         
                // SimpleHit plays sound 2 itself, so default types need no sound call here.
                default:
                    StartCoroutine(SimpleHit());
                    break;
            }
        }
    }
    /// <summary>
    /// Blocks or allows presses without touching Locked or the look.
    /// </summary>
    public void DISABLE_BUTTON(bool ON)
    {
        DISABLED = ON;
    }
    /// <summary>
    /// The renderer lookup covers calls made before Awake has cached it; resetting to white also
    /// undoes the transparency that Lock applies to reward buttons.
    /// </summary>
    public void Unlock()
    {
        Locked = false;
        if(!SpriteRen)
        {
            SpriteRen = GetComponent<SpriteRenderer>();
        }
        SpriteRen.color = Color.white;
    }
    public void Lock()
    {
        // Every type sets Locked; only REWARD_MENU and REWARD_COLOR also turn fully transparent,
        // while other types keep their current colour.
        switch(BT)
        {
            case ButtonType.REWARD_MENU:
                Locked = true;
                if(!SpriteRen)
                {
                    SpriteRen = GetComponent<SpriteRenderer>();
                }
                SpriteRen.color = Color.clear;
                break;
            case ButtonType.REWARD_COLOR:
                Locked = true;
                if(!SpriteRen)
                {
                    SpriteRen = GetComponent<SpriteRenderer>();
                }
                SpriteRen.color = Color.clear;
                break;
            default:
                Locked = true;
                if(!SpriteRen)
                {
                    SpriteRen = GetComponent<SpriteRenderer>();
                }
                break;
        }
        
    }
    /// <summary>
    /// Relies on Coll from Awake, so it must not be called before this object has awoken.
    /// </summary>
    public void CollHide(bool Hide)
    {
        if(Hide == true)
        {
            Coll.enabled = false;
        }
        else
        {
            Coll.enabled = true;
        }
    }
    /// <summary>
    /// Puts the UI in LOCKED, drops the selected pose and plays HIT, then after 0.4 s hands the
    /// attached ELEMENTAL_CARD to the card game; UI.STATUS is not restored here.
    /// </summary>
    IEnumerator CARD_FLASH()
    {
        GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;
        ANIM.SetBool("SELECTED", false);
        ANIM.SetTrigger("HIT");
        // Realtime waits keep their length even when Time.timeScale is 0, as it may be while
        // paused.
        yield return new WaitForSecondsRealtime(0.4f);
        GameMaster.GM.UI.CARDS.PLAYER_PLAY(GetComponent<ELEMENTAL_CARD>());
        Locked = false;
    }
    IEnumerator SPLASH_Flash()
    {
        GetComponent<Animator>().SetTrigger("FLASH");
        GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;
        // Waits 0.5 s for the FLASH animation before MAIN_TRANSITION.
        yield return new WaitForSecondsRealtime(0.5f);
        Locked = false;
        GameMaster.GM.UI.MAIN_TRANSITION();
    }
    /// <summary>
    /// Five 0.1 s frames alternating hit, normal, hit, normal, hit (0.5 s total), then settles on
    /// SelectedSprite before acting; UI.STATUS is left LOCKED for the action that follows.
    /// </summary>
    IEnumerator Flash()
    {
        GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;
        if(!SpriteRen)
        {
            SpriteRen = GetComponent<SpriteRenderer>();
        }
        SpriteRen.sprite = HitSprite;
        yield return new WaitForSecondsRealtime(0.1f);
        SpriteRen.sprite = NormalSprite;
        yield return new WaitForSecondsRealtime(0.1f);
        SpriteRen.sprite = HitSprite;
        yield return new WaitForSecondsRealtime(0.1f);
        SpriteRen.sprite = NormalSprite;
        yield return new WaitForSecondsRealtime(0.1f);
        SpriteRen.sprite = HitSprite;
        yield return new WaitForSecondsRealtime(0.1f);
        SpriteRen.sprite = SelectedSprite;
        Locked = false;
        switch(BT)
        {
            case ButtonType.EXIT:
                GameMaster.GM.UI.HOLD_BUTTON(this);
                GameMaster.GM.ExitGame();
                break;
            case ButtonType.SPLASH:
                GameMaster.GM.UI.MAIN_TRANSITION();
                break;
            case ButtonType.LOAD:
                // On PAX_DEMO a load button skips save slots: it stores a temporary save and
                // starts arcade mode with BELLE directly.
                if(GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.PAX_DEMO)
                {
                    GameMaster.GM.Save.TEMP_SAVE();
                    GameMaster.GM.GMODE = GameMaster.GAME_MODE.ARCADE;
                    GameMaster.GM.START_ARCADE(PlayerCharacter.CHARACTER.BELLE);
                }
                else
                {
                    // ID 1 and 2 map to their slots; any other ID, such as 0 or 3, loads Slot3.
                    if(ID == 1)
                    {
                        GameMaster.GM.Save.Load(SaveSystem.Slot.Slot1);
                    }
                    else if(ID == 2)
                    {
                        GameMaster.GM.Save.Load(SaveSystem.Slot.Slot2);
                    }
                    else
                    {
                        GameMaster.GM.Save.Load(SaveSystem.Slot.Slot3);
                    }
                }
                
                break;
            case ButtonType.DELETE:

                // DELETE parks this button and its Interactable on GameMaster and copies ID into
                // PUBLIC_NUM before raising the delete confirmation.
                GameMaster.GM.UI.HOLD_BUTTON(this);
                GameMaster.GM.HeldInt = GetComponent<Interactable>();
                GameMaster.GM.PUBLIC_NUM = ID;
                GameMaster.GM.Ask(GameMaster.SystemConfirmation.Delete);
                break;
        }
    }
    IEnumerator SimpleHit()
    {
        GameMaster.GM.LoadSFX(2);
        // The state from before the press is kept so it can be restored after the action, e.g.
        // MAINMENU goes to LOCKED during the flash and back to MAINMENU afterwards.
        UI.UISTATE UN = GameMaster.GM.UI.STATUS;
        GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;
        switch (BT)
        {
            // Setting ARCADE_LOCK here suppresses the restore at the end; GO_QUIT also switches
            // GMODE back to ADVENTURE.
            case ButtonType.GO_QUIT:
                GameMaster.GM.GMODE = GameMaster.GAME_MODE.ADVENTURE;
                GameMaster.GM.UI.STATUS = UI.UISTATE.ARCADE_LOCK;
                break;
            case ButtonType.GO_CONT:
                GameMaster.GM.UI.STATUS = UI.UISTATE.ARCADE_LOCK;
                break;
        }
        if(!SpriteRen)
        {
            SpriteRen = GetComponent<SpriteRenderer>();
        }
        SpriteRen.sprite = HitSprite;
        // Two 0.05 s frames, 0.1 s in all, much quicker than Flash.
        yield return new WaitForSecondsRealtime(0.05f);
        SpriteRen.sprite = NormalSprite;
        yield return new WaitForSecondsRealtime(0.05f);
        SpriteRen.sprite = SelectedSprite;
        Locked = false;
        switch(BT)
        {
            case ButtonType.POCKET_TOOLTIP:
                GetComponent<TOOLTIP_BUTTON>().LAUNCH_TOOLTIP();
            break;
            case ButtonType.ITEM_TOOLTIP:
                GetComponent<TOOLTIP_BUTTON>().LAUNCH_TOOLTIP();
            break;
            case ButtonType.DELETE:
                GameMaster.GM.PUBLIC_NUM = ID;
                GameMaster.GM.Ask(GameMaster.SystemConfirmation.Delete);
                break;
            case ButtonType.YES:
                GameMaster.GM.UI.Reply(true);
                break;
            case ButtonType.NO:
                GameMaster.GM.UI.Reply(false);
                break;
            case ButtonType.FEATTOOLTIP:
                GetComponent<FEAT_BUTTON>().Press();
                break;
            case ButtonType.REWARD_COLOR:
                // Both reward cases reach the FEAT_WINDOW by a fixed child path (UI child 0, then
                // child 1, then child 4), so reordering that hierarchy affects them.
                GameMaster.GM.UI.transform.GetChild(0).GetChild(1).GetChild(4).GetComponent<FEAT_WINDOW>().FB.GetComponent<FEAT_BUTTON>().ACTIVATE_REWARD_COLOR();
                break;
            case ButtonType.REWARD_MENU:
                GameMaster.GM.UI.transform.GetChild(0).GetChild(1).GetChild(4).GetComponent<FEAT_WINDOW>().FB.GetComponent<FEAT_BUTTON>().ACTIVATE_REWARD_MENU();
                break;
            case ButtonType.OPTIONS_UP:
                GetComponent<OPTION_BUTTON>().Adjust(true);
                break;
            case ButtonType.OPTIONS_DOWN:
                GetComponent<OPTION_BUTTON>().Adjust(false);
                break;
            case ButtonType.MENU_NAV:
                GetComponent<MENU_NAV>().GO_TO();
                break;
            case ButtonType.GO_QUIT:
                GameMaster.GM.Save.RESET_ARCADE();
                GameMaster.GM.UI.GO_SCREEN.QUITTER();
                break;
            case ButtonType.GO_CONT:
                GameMaster.GM.UI.GO_SCREEN.GO_ON();
                break;
            case ButtonType.RETURN:
                GameMaster.GM.Pause(false);
                break;
            case ButtonType.MODE_SELECT:
                // Clears the description that SelectButton wrote before starting the chosen mode.
                GameMaster.GM.UI.CLEAR_TEXT();
                if(ID == 0)
                {
                    // Adventure sets NORMAL mode, starts a new adventure and saves; arcade starts
                    // arcade with BELLE.
                    switch(GameMaster.GM.GMODE)
                    {
                        case GameMaster.GAME_MODE.ADVENTURE:
                            GameMaster.GM.Save.Data.ACTIVE_MODE = SaveSystem.MODE.NORMAL;
                            GameMaster.GM.GMODE = GameMaster.GAME_MODE.ADVENTURE;
                            GameMaster.GM.NEW_ADVENTURE(true);
                            GameMaster.GM.Save.Save();
                            break;
                        case GameMaster.GAME_MODE.ARCADE:
                            GameMaster.GM.GMODE = GameMaster.GAME_MODE.ARCADE;
                            GameMaster.GM.START_ARCADE(PlayerCharacter.CHARACTER.BELLE);
                            break;
                    }
                    GameMaster.GM.UI.SelectedButton = null;
                }
                else if(ID == 1)
                {
                    // Same unlock check as SelectButton; when it fails only a console message
                    // results and SelectedButton is kept.
                    if(GameMaster.GM.Save.OverallData.ELITE_FEATS[1] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {    
                        switch(GameMaster.GM.GMODE)
                        {
                            case GameMaster.GAME_MODE.ADVENTURE:
                                GameMaster.GM.Save.Data.ACTIVE_MODE = SaveSystem.MODE.NORMAL;
                                GameMaster.GM.GMODE = GameMaster.GAME_MODE.ADVENTURE;
                                // Adventure with the second character unlocks LEVELS[61], sets the
                                // chosen character and pocket item, calls ALT_CHARACTER_START,
                                // then saves.
                                GameMaster.GM.Save.Data.LEVELS[61].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.UNLOCKED;
                                GameMaster.GM.Save.Data.CHOSEN_CHARACTER = PlayerCharacter.CHARACTER.BONNIE;
                                GameMaster.GM.Save.Data.EQUIPPED_POCKET = PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE;
                                GameMaster.GM.ALT_CHARACTER_START();
                                GameMaster.GM.Save.Save();
                                break;
                            case GameMaster.GAME_MODE.ARCADE:
                                print("PUNK BITCH");
                                GameMaster.GM.Save.Data.CHOSEN_CHARACTER = PlayerCharacter.CHARACTER.BONNIE;
                                GameMaster.GM.GMODE = GameMaster.GAME_MODE.ARCADE;
                                GameMaster.GM.START_ARCADE(PlayerCharacter.CHARACTER.BONNIE);
                                break;
                        }
                        GameMaster.GM.UI.SelectedButton = null;
                    }
                    else
                    {
                        print("LOCKED");
                    }
                } 
                else
                {
                    print("LOCKED");
                }  
                break;
            case ButtonType.ARCADE:
                GameMaster.GM.GMODE = GameMaster.GAME_MODE.ARCADE;
                // Opens mode selection only when ELITE_FEATS[1] is complete, the same check that
                // unlocks entry 1 in MODE_SELECT; otherwise arcade starts at once with BELLE.
                if(GameMaster.GM.Save.OverallData.ELITE_FEATS[1] == SaveSystem.ACHIEVEMENT.COMPLETED)
                {
                    GameMaster.GM.UI.OPEN_MODE_SELECT();
                }
                else
                {
                    GameMaster.GM.START_ARCADE(PlayerCharacter.CHARACTER.BELLE);
                }
                break;
            case ButtonType.EXIT:
                GameMaster.GM.UI.HOLD_BUTTON(this);
                // Overworld asks EXIT_MAP, arcade and adventure set EXIT_LEVEL and ask their own
                // exit, and the card game quits without asking.
                switch(GameMaster.GM.UI.ACTIVITY)
                {
                    case UI.GAME_ACTIVITY.OVERWORLD:
                        GameMaster.GM.UI.Question = UI.QuestionType.EXIT_MAP;
                        GameMaster.GM.Ask(GameMaster.SystemConfirmation.EXIT_MAP);
                        break;
                    case UI.GAME_ACTIVITY.ARCADE:
                        GameMaster.GM.UI.Question = UI.QuestionType.EXIT_LEVEL;
                        GameMaster.GM.Ask(GameMaster.SystemConfirmation.EXIT_ARCADE);
                        break;
                    case UI.GAME_ACTIVITY.ADVENTURE:
                        GameMaster.GM.UI.Question = UI.QuestionType.EXIT_LEVEL;
                        GameMaster.GM.Ask(GameMaster.SystemConfirmation.EXIT_ADVENTURE);
                        break;
                    case UI.GAME_ACTIVITY.CARDS:
                        GameMaster.GM.UI.CARDS.QUIT();
                        break;
                }
                break;
        }
        // The saved state comes back unless the status is now ARCADE_LOCK, or the game is in
        // OPENER_CUTSCENE or OPENER_UI, in which case whatever the action set stays.
        if(GameMaster.GM.UI.STATUS != UI.UISTATE.ARCADE_LOCK)
        {
            switch(GameMaster.GM.GAMESTATE)
            {
                default:
                    GameMaster.GM.UI.STATUS = UN;
                break;
                case GameMaster.STATE.OPENER_CUTSCENE:

                break;
                case GameMaster.STATE.OPENER_UI:

                break;
            }
        }
        
    }
    /// <summary>
    /// Used on a button whose parent carries the slot's UIButton and SAVE_BUTTON. It reselects the
    /// parent, returns the UI to MAINMENU and rebuilds the slot, passing true to Setup only on the
    /// DEMO platform.
    /// </summary>
    public void SaveDeleted()
    {
        GameMaster.GM.UI.SelectedButton = transform.parent.GetComponent<UIButton>();
        GameMaster.GM.UI.SelectedButton.SelectButton();
        GameMaster.GM.UI.STATUS = UI.UISTATE.MAINMENU;
        if(GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
        {
            transform.parent.GetComponent<SAVE_BUTTON>().Setup(true);
        }
        else
        {
            transform.parent.GetComponent<SAVE_BUTTON>().Setup(false);
        }
        
    }
    /// <summary>
    /// Short two-frame flash of 0.05 s each that ends with this button set as the UI's
    /// SelectedButton.
    /// </summary>
    IEnumerator ExitFlash()
    {
        if(!SpriteRen)
        {
            SpriteRen = GetComponent<SpriteRenderer>();
        }
        SpriteRen.sprite = HitSprite;
        yield return new WaitForSecondsRealtime(0.05f);
        SpriteRen.sprite = NormalSprite;
        yield return new WaitForSecondsRealtime(0.05f);
        UIButton QuitButton = GameMaster.GM.UI.SelectedButton = this;
        if(QuitButton)
        {
            SpriteRen.sprite = SelectedSprite;
        }
        else
        {
            SpriteRen.sprite = NormalSprite;
        }
        
    }
}

/*
 * Handles a portal fragment whose saved state in PORTAL_FRAGMENTS[ID] decides whether it appears:
 * a PICKUP disappears once collected, and a SOCKETED copy shows only after collection. COLLECT
 * awards arcade points, disables the collider and starts one of two coroutines. The first fragment
 * picked up as BELLE, tracked by CUTSCENE[27], plays a short dialogue scene; every other pickup
 * runs the normal item-get sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DAWN_FRAGMENT : MonoBehaviour {
    public enum TYPE {
        PICKUP,
        SOCKETED,
    }
    public int ID;
    public Sprite ITEM_SPRITE;
    public TYPE FRAG_TYPE;

    private void Awake() {
        switch (FRAG_TYPE) {
            case TYPE.PICKUP: {
                    if (GameMaster.GM.Save.Data.PORTAL_FRAGMENTS[ID] == SaveSystem.COLLECTABLE.COLLECTED) {
                        gameObject.SetActive(false);
                    }
                    break;
                }
            case TYPE.SOCKETED: {
                    if (GameMaster.GM.Save.Data.PORTAL_FRAGMENTS[ID] == SaveSystem.COLLECTABLE.COLLECTED) {
                        gameObject.SetActive(true);
                    }
                    else {
                        gameObject.SetActive(false);
                    }
                    break;
                }
        }
    }
    public void COLLECT() {
        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE) {
            GameMaster.GM.Save.ADDPOINTS(25000);
        }
        if (GameMaster.GM.Save.Data.CUTSCENE[27] == SaveSystem.Quest.INACTIVE) {
            // Only BELLE sets the quest flag, so a fragment taken by another character still
            // leaves the scene waiting for BELLE's first pickup.
            if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE) {
                // In the cutscene path the fragment is saved as collected and the flag is set
                // before the coroutine runs, so leaving mid-scene cannot replay it.
                GameMaster.GM.Save.Data.PORTAL_FRAGMENTS[ID] = SaveSystem.COLLECTABLE.COLLECTED;
                GameMaster.GM.Save.Data.CUTSCENE[27] = SaveSystem.Quest.QUESTCOMPLETE;
                // The collider is turned off before any coroutine starts, so further overlaps
                // cannot call COLLECT again.
                GetComponent<Collider2D>().enabled = false;
                StartCoroutine(CUTSCENE());
            }
            else {
                GetComponent<Collider2D>().enabled = false;
                StartCoroutine(COLLECTION());
            }

        }
        else {
            GetComponent<Collider2D>().enabled = false;
            StartCoroutine(COLLECTION());
        }
    }
    /// <summary>
    /// Waits 0.4 s into the chest animation before hiding the sprite, saving the fragment, showing
    /// the item and returning the game to INGAME.
    /// </summary>
    private IEnumerator COLLECTION() {
        GameMaster.GM.BGM.PlayJingle(84);
        GameMaster.GM.PC.AnimTrigger("CHEST");
        yield return new WaitForSeconds(0.4f);
        GetComponent<SpriteRenderer>().enabled = false;
        GameMaster.GM.Save.Data.PORTAL_FRAGMENTS[ID] = SaveSystem.COLLECTABLE.COLLECTED;
        GameMaster.GM.PC.ITEM_GET(ITEM_SPRITE);
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
    }
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// Shows CG 53 and interrupts the music, then waits for the dialogue to close before hiding the
    /// sprite and restoring the CG, the music and cutscene mode.
    /// </summary>
    private IEnumerator CUTSCENE() {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.CG.INITIATE(53, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        GameMaster.GM.BGM.Interupt(47);
        yield return new WaitForSeconds(1f);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 5, ". . .*WHAT WAS THIS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 3, ". . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 0, "IT'S PROBABLY DANGEROUS TO*LEAVE THESE LYING AROUND.*I'LL HAVE TO KEEP AN EYE OUT*FOR MORE.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) {
            yield return null;
        }
        GetComponent<SpriteRenderer>().enabled = false;
        GameMaster.GM.CG.CLOSE_CG();
        GameMaster.GM.BGM.UnInterrupt();
        GameMaster.GM.CUTSCENE(false);
    }
}

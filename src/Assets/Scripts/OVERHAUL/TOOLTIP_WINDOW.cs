/*
 * Fills the shared tooltip window with one database entry. It turns the pause options off, draws
 * the entry's title one character per sprite slot, focuses the back button and types the
 * description through the UI text routine. CLOSE_TOOLTIP turns the pause options back on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TOOLTIP_WINDOW : MonoBehaviour
{
    public SpriteRenderer[] TITLE;
    private int TSlot;
    [Serializable]
    public class TOOLTIP_DATA
    {
        public string TITLE;
        public string ABOUT;
    }
    public List<TOOLTIP_DATA> TOOLTIP_DATABASE;

    public UIButton BACK_BUTTON;

    public void LOAD_TOOLTIP(int ID)
    {
        GameMaster.GM.UI.OPEN_PAUSE_OPTIONS(false);
        foreach (SpriteRenderer SR in TITLE)
        {
            // Every slot is first reset to the same font sprite, so letters from a longer previous
            // title do not stay on screen.
            SR.sprite = GameMaster.GM.UI.Font[36];
        }
        TSlot = 0;
        // Characters fill consecutive slots from 0, so a title must not have more characters than
        // TITLE has renderers.
        foreach (char C in TOOLTIP_DATABASE[ID].TITLE)
        {
            TITLE[TSlot].sprite = GameMaster.GM.UI.PullSprite(C.ToString());
            TSlot++;
        }
        GameMaster.GM.UI.SelectedButton = BACK_BUTTON;
        BACK_BUTTON.SelectButton();
        GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 12, 16, TOOLTIP_DATABASE[ID].ABOUT,
                                        GameMaster.GM.UI.transform.position + new Vector3(20, 32, 0));
    }
    public void CLOSE_TOOLTIP()
    {
        GameMaster.GM.UI.OPEN_PAUSE_OPTIONS(true);
    }
}

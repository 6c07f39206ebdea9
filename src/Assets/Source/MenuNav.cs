/*
 * Holds the action a menu button performs, chosen by DESTINATION. SELECTED clears the UI text only
 * for FEAT_TOGGLE and CLOSE_FEATS. GO_TO carries out the action: opening a menu screen, toggling
 * options, swapping two sibling objects or closing the pause tooltip. OTHER, GO_QUIT and GO_CONT
 * have no case in either method.
 */
using UnityEngine;

public class MENU_NAV : MonoBehaviour {

	public enum MENU { MAIN_OPTIONS, PAUSE_OPTIONS, SAVES, FEATS, OTHER , GO_QUIT, GO_CONT , FEAT_TOGGLE , CLOSE_PAUSE_TOOLTIP, CLOSE_FEATS, OPT_TOGGLE }
	public MENU DESTINATION;

	public void SELECTED()
	{
		switch (DESTINATION)
		{
			case MENU.FEAT_TOGGLE :
				GameMaster.GM.UI.CLEAR_TEXT();
			break;
			
			case MENU.CLOSE_FEATS :
				GameMaster.GM.UI.CLEAR_TEXT();
			break;
		}
	}

	public void GO_TO()
	{
		switch (DESTINATION)
        {
			
			case MENU.OPT_TOGGLE :
				GameMaster.GM.UI.OPTIONS_TOGGLE();
			break;
			
			case MENU.MAIN_OPTIONS :
				GameMaster.GM.UI.OpenMenu(UI.MenuScreen.OPTIONS_MAIN);
			break;
			
			case MENU.PAUSE_OPTIONS :
				GameMaster.GM.UI.OpenMenu(UI.MenuScreen.OPTIONS_PAUSE);
			break;
			
			// Like SAVES, this goes back to the saves screen.
			case MENU.CLOSE_FEATS :
				GameMaster.GM.UI.CLEAR_TEXT();
				GameMaster.GM.UI.OpenMenu(UI.MenuScreen.SAVES);
			break;
			
			case MENU.SAVES :
				GameMaster.GM.UI.CLEAR_TEXT();
				GameMaster.GM.UI.OpenMenu(UI.MenuScreen.SAVES);
			break;
			
			case MENU.FEATS :
				GameMaster.GM.UI.CLEAR_TEXT();
				GameMaster.GM.UI.OpenMenu(UI.MenuScreen.FEATS);
			break;
			
			case MENU.FEAT_TOGGLE :
				// Flips the parent's second and third children; if exactly one was active, they
				// trade places. The parent needs at least three children.
				transform.parent.GetChild(1).gameObject.SetActive(!transform.parent.GetChild(1).gameObject.activeSelf);
				transform.parent.GetChild(2).gameObject.SetActive(!transform.parent.GetChild(2).gameObject.activeSelf);
			break;
			
			case MENU.CLOSE_PAUSE_TOOLTIP :
				GameMaster.GM.UI.OPEN_PAUSE_OPTIONS(true);
				// Moves the selection back to HELD_BUTTON and selects it before hiding TTW.
				GameMaster.GM.UI.SelectedButton = GameMaster.GM.UI.HELD_BUTTON;
				GameMaster.GM.UI.SelectedButton.SelectButton();
				GameMaster.GM.UI.TTW.gameObject.SetActive(false);
			break;
		}
	}


}

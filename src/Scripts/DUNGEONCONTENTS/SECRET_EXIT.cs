/*
 * Records progress for a secret exit and completes the level when touched. For BARAX, ELINORE,
 * YARA and BONNIE it calls FORCE_MOD_HELD with a fixed position on Awake and again on TOUCH, and
 * sets a quest stage or collection entry. For CIRCUS, RUINS and SWAMP it marks a secret quest
 * complete and keeps that dungeon's level state at least INCOMPLETE. Awake and TOUCH must use
 * matching positions per location.
 */
using UnityEngine;

public class SECRET_EXIT : MonoBehaviour
{
    public enum LOCATION { CIRCUS, SWAMP, RUINS, BARAX, ELINORE, YARA, BONNIE }
    public LOCATION UNLOCKS;

    private void Awake()
    {
        switch(UNLOCKS)
        {
            // BARAX and ELINORE share the same position.
            case LOCATION.BARAX: GameMaster.GM.FORCE_MOD_HELD(new Vector3(40f, 136f, 0f)); break;
            case LOCATION.ELINORE: GameMaster.GM.FORCE_MOD_HELD(new Vector3(40f, 136f, 0f)); break;
            case LOCATION.YARA: GameMaster.GM.FORCE_MOD_HELD(new Vector3(-120f, 160f, 0f)); break;
            case LOCATION.BONNIE: GameMaster.GM.FORCE_MOD_HELD(new Vector3(528f, 144f, 0f)); break;
        }
    }

    public void TOUCH()
    {
        switch (UNLOCKS)
        {
            case LOCATION.BARAX: 
                GameMaster.GM.Save.Data.Quests[(int)SAVE_INDEX.ELWELL] = SaveSystem.Quest.STAGE4;
                GameMaster.GM.FORCE_MOD_HELD(new Vector3(40f, 136f, 0f));
                break;

            case LOCATION.ELINORE: 
                GameMaster.GM.Save.Data.Quests[(int)SAVE_INDEX.RICHARD] = SaveSystem.Quest.STAGE2;
                GameMaster.GM.FORCE_MOD_HELD(new Vector3(40f, 136f, 0f));
                break;

            case LOCATION.YARA: 
                // YARA marks collection slot 21 instead of a quest stage.
                GameMaster.GM.Save.Data.COLLECTION[21] = SaveSystem.COLLECTABLE.COLLECTED;
                GameMaster.GM.FORCE_MOD_HELD(new Vector3(-120f, 160f, 0f));
                break;

            case LOCATION.BONNIE:
                GameMaster.GM.Save.Data.Quests[(int)SAVE_INDEX.BONNIE] = SaveSystem.Quest.STAGE4;
                GameMaster.GM.FORCE_MOD_HELD(new Vector3(528f, 144f, 0f));
                break;

            case LOCATION.CIRCUS: 
                GameMaster.GM.Save.Data.NON_NPC_QUESTS[(int)SECRET_QUEST_SAVE.CIRCUS] = SaveSystem.Quest.QUESTCOMPLETE;
                // A COMPLETE level keeps its state; any other state becomes INCOMPLETE.
                if(GameMaster.GM.Save.Data.LEVELS[(int)SAVE_INDEX.DUNGEON_CIRCUS].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.COMPLETE)
                { GameMaster.GM.Save.Data.LEVELS[(int)SAVE_INDEX.DUNGEON_CIRCUS].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.INCOMPLETE; }
                break;

            case LOCATION.RUINS:
                GameMaster.GM.Save.Data.NON_NPC_QUESTS[(int)SECRET_QUEST_SAVE.RUIN] = SaveSystem.Quest.QUESTCOMPLETE;
                if (GameMaster.GM.Save.Data.LEVELS[(int)SAVE_INDEX.DUNGEON_RUIN].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.COMPLETE)
                { GameMaster.GM.Save.Data.LEVELS[(int)SAVE_INDEX.DUNGEON_RUIN].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.INCOMPLETE; }
                break;


            case LOCATION.SWAMP: 
                GameMaster.GM.Save.Data.NON_NPC_QUESTS[(int)SECRET_QUEST_SAVE.SWAMP] = SaveSystem.Quest.QUESTCOMPLETE;
                if (GameMaster.GM.Save.Data.LEVELS[(int)SAVE_INDEX.DUNGEON_SWAMP_D1].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.COMPLETE)
                { GameMaster.GM.Save.Data.LEVELS[(int)SAVE_INDEX.DUNGEON_SWAMP_D1].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.INCOMPLETE; }
                break;
        }
        // Every location ends in LevelComplete(true).
        GameMaster.GM.LevelComplete(true);
    }
}

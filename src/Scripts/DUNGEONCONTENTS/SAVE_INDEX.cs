// Indices into the save's lists that SECRET_EXIT sets: Quests (ELWELL, RICHARD, BONNIE) and LEVELS (DUNGEON_*).
public enum SAVE_INDEX
{
    BONNIE = 2, // Quests: NPC_-_Bonnie.cs (ID 2) moves on at STAGE4 (FORGIVENESS)
    RICHARD = 5, // Quests: ELINORE.cs (ID 5) STAGE1 ORDER_REMINDER -> STAGE2 SWORD_WAITING
    ELWELL = 17, // Quests: BARAX.cs (ID 17) STAGE3 FLOWER_QUEST -> STAGE4 END_WAITING
    DUNGEON_CIRCUS = 96, // LEVELS (100 slots): no file fixes it; next free index after the highest fixed one (95, LevelSlot.DEMO_LOCK)
    DUNGEON_RUIN = 97, // LEVELS: no file fixes it; next free index
    DUNGEON_SWAMP_D1 = 98 // LEVELS: no file fixes it; next free index
}

// Indices into SaveSystem.PlayerSave.NON_NPC_QUESTS: the hollows that WorldMapControl shows once QUESTCOMPLETE.
public enum SECRET_QUEST_SAVE
{
    CIRCUS = 0, // WorldMapControl: NON_NPC_QUESTS[0] -> CIRCUS_HOLLOW
    RUIN = 1, // WorldMapControl: NON_NPC_QUESTS[1] -> RUINS_HOLLOW
    SWAMP = 2 // WorldMapControl: NON_NPC_QUESTS[2] -> SWAMP_HOLLOW
}

// Indices into SaveSystem.PlayerSave.Quests.
public enum QuestNames
{
    ROSELLE = 3, // ASTRAL_GATE: STAGE5 -> STAGE6 calls LOREBRIGHT_SCENE, which sets Quests[3] = STAGE6 (GameMaster.GREENSUN.cs)
    GARDEN = 16, // ASTRAL_GATE: STAGE9/STAGE10/QUESTCOMPLETE -> BONNIE_VANIA, which switches on Quests[16] (Scripts/GameMaster.cs)
    INK = 17, // AURA: STAGE1 with a DATING_ADVICE slot, the dating advice quest Quests[17] (BARAX.cs ID 17, every NPC's advice check)
    MEG = 42 // ASTRAL_GATE: gate off while INACTIVE/LOCKED, as WorldMapControl does with Quests[42]; VIVIAN.GATE_TALK opens it on Quests[42]
}

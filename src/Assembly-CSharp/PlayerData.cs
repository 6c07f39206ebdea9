/*
 * Serializable wrapper around SaveSystem.PlayerSave; SAVE_BUTTON deserializes slot files into it.
 */
using System;

[Serializable]
internal class PlayerData
{
	public SaveSystem.PlayerSave PlayerStats;
}

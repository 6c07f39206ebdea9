/*
 * Serializable wrapper holding one SaveSystem.Options value.
 */
using System;

[Serializable]
internal class GameOptions
{
	public SaveSystem.Options PlayerPrefs;
}

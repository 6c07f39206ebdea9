/*
 * Serializable wrapper holding one SaveSystem.Overall value.
 */
using System;

[Serializable]
internal class OverallProgress
{
	public SaveSystem.Overall SaveState;
}

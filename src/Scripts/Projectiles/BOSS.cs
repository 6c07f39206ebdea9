/*
 * Defines the BTYPE set of boss kinds along with three public callbacks whose bodies are empty.
 */
using UnityEngine;

public class BOSS : MonoBehaviour
{
	public enum BTYPE
	{
		ROCKER,
		SWAMP,
		LEER,
		BONNIE
	}

	public void Hit()
	{
	}

	public void BallHit(JesterBall Ball)
	{
	}

	public void HurtPlayer(PlayerCharacter PC)
	{
	}
}

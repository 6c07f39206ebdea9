/*
 * Leaves a trail of fading copies of this object's sprite. After SPAWN, each physics step counts
 * FRAMES down; at zero it takes an "A_I" object from the spawner pool at this position and starts
 * its FADE_OUT from this SpriteRenderer. CEASE stops the countdown.
 */
using UnityEngine;

public class AFTER_IMAGE : MonoBehaviour 
{
	enum Activity {NULL, Sleeping, Spawning}

	SpriteRenderer SpriteRen;
	GameObject ImageOb;
	Activity STATUS;
	bool Started;

	public int RATE;
	int FRAMES;
	public bool ORAN;

	void Awake()
	{
		SpriteRen = GetComponent<SpriteRenderer>();
	}

	void FixedUpdate()
	{
		if(STATUS == Activity.Spawning)
		{
			FRAMES --;
			// FRAMES starts at zero, so the first copy appears on the first step after SPAWN; with
			// RATE 3, later ones follow every third step.
			if(FRAMES <= 0)
			{
				FRAMES = RATE;
				OBJ_SPAWNER.MainSpawner.SpawnFromPool("A_I", new Vector3(transform.position.x, transform.position.y, 0)).GetComponent<FADE_OUT>().Initiate(SpriteRen);
			}
		}
	}

	public void SPAWN()
	{
		STATUS = Activity.Spawning;
	}

	public void CEASE()
	{
		STATUS = Activity.Sleeping;
	}
}

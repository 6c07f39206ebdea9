/*
 * Holds shield Interactables and a DK_AXE reference; only RECOVER does work, by reviving every
 * barrier in SHIELD.
 */
using System.Collections.Generic;
using UnityEngine;

public class BONNIE2 : MonoBehaviour
{
	public List<Interactable> SHIELD;

	public DK_AXE SCYTHE;

	public void AGRO()
	{
	}

	private void RECOVER()
	{
		foreach (Interactable interactable in this.SHIELD)
		{
			interactable.REVIVE_BARRIER();
		}
	}

	public void VAULT_HIT()
	{
	}
}

/*
 * Switches a rank entry between selected (check shown, overlay hidden) and normal (check hidden,
 * overlay shown).
 */
using UnityEngine;

public class UIRankDisplay : MonoBehaviour 
{
	public GameObject check;
	public GameObject darkOverlay;
	
	public void SetSelected()
	{
		check.SetActive(true);
		darkOverlay.SetActive(false);
	}
	
	public void SetNormal()
	{
		check.SetActive(false);
		darkOverlay.SetActive(true);
	}
}

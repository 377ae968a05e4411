/*
 * Its Start and Update methods are empty, so it has no behaviour.
 */
using UnityEngine;

public class UILeaderboard : MonoBehaviour 
{

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}

/*
 * Serializable set of five NGUI font references.
 */
using System;
using UnityEngine;

[Serializable]
public class UIFonts
{

	#region MyRegion
	public UIFont bold;
	public UIFont regular;
	public UIFont italic;
	public UIFont boldSerif;
	public UIFont regularSerif;
	#endregion
}

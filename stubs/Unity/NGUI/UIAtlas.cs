// Stand-in for NGUI's UIAtlas: a sprite atlas (its material); a reference atlas forwards to its replacement.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	// A loaded atlas has its material; its texture may still be unset.
	public Material spriteMaterial = new Material();
	public UIAtlas replacement;
}

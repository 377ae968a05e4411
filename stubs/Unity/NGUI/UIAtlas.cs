// Stand-in for NGUI's UIAtlas: a sprite atlas (its material); a reference atlas forwards to its replacement.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial;
	public UIAtlas replacement;
}

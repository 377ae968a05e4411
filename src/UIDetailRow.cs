using UnityEngine;

/// <summary>
/// One table row: a title on the left and one or more values on the right.
/// </summary>
public class UIDetailRow : MonoBehaviour
{
	public UILabel leftValue;
	public UILabel[] rightValues;
}

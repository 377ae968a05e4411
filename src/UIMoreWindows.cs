using System;
using UnityEngine;

/// <summary>
/// The "more" windows (options, connectivity, ...), each a panel of windows.
/// </summary>
public class UIMoreWindows : MonoBehaviour
{
	[Serializable]
	public class Windows
	{
		public UIPanel connectivity;
	}

	public Windows windows = new Windows();
}

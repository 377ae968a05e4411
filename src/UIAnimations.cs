using System;

/// <summary>
/// Serialized holder for the game's UI animation references set in the inspector.
/// </summary>
[Serializable]
public class UIAnimations
{
}

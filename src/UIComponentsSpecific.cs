using System;

/// <summary>
/// Serialized holder for platform-specific UI components set in the inspector.
/// </summary>
[Serializable]
public class UIComponentsSpecific
{
}

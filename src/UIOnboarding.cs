using UnityEngine;

/// <summary>
/// An onboarding guide (the general one, or the marker on a building). The onboarding counts as
/// completed once it is no longer active.
/// </summary>
public class UIOnboarding : MonoBehaviour
{
	public static bool IsOnboardCompleted()
	{
		return !GameManager.isOnboardingActive;
	}
}

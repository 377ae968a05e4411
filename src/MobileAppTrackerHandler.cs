/*
 * Each tracker call only builds one "[Tracker]" text line from its arguments and passes it to
 * Debug.Log, so nothing is stored or counted between calls.
 */
using UnityEngine;

/// <summary>
/// Install/marketing tracker events (training, purchases, alliances); each event is written to
/// the log.
/// </summary>
public static class MobileAppTrackerHandler
{
	public static void TrackTrainTroops(uint tier, uint type, uint amount)
	{
		Debug.Log("[Tracker] Train troops: tier " + tier + " type " + type + " amount " + amount);
	}

	public static void TrackPurchaseCompleted(string amount, string productId, string packName, string currencyCode)
	{
		// The amount and currency code are strings and are logged exactly as given, with no number
		// formatting or checks.
		Debug.Log("[Tracker] Purchase: " + packName + " (" + productId + ") " + amount + " " + currencyCode);
	}

	public static void TrackJoinAlliance(string alliance)
	{
		Debug.Log("[Tracker] Join alliance: " + alliance);
	}

	public static void TrackCurrencyCode(string currencyCode)
	{
		Debug.Log("[Tracker] Currency: " + currencyCode);
	}
}

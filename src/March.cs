using System;
using UnityEngine;

/// <summary>
/// A march on the world map, its types (sent to the server as numbers) and the travel time
/// preview. Speeds are in tiles per minute. Sherwood Forest (landmark 1) slows marches: the part of
/// the route inside ForestRadius tiles of it is travelled at 1/ForestSlowdown of the speed.
/// </summary>
public class March
{
	public enum Type
	{
		None = 0,
		Attack = 1,
		Gather = 2,
		Scout = 3,
		ScoutReturn = 4,
		Trade = 5,
		ReturningTrade = 6,
		Reinforce = 7,
		ReturningReinforce = 8,
		AttackMonster = 9,
		RallyStart = 10,
		RallyJoin = 11,
		Rally = 12,
	}

	public enum MarchTravelType
	{
		Default,
		Forest,
	}

	public const uint ForestLandmarkId = 1;
	public const float ForestRadius = 5f;
	public const float ForestSlowdown = 2f;

	/// <summary>
	/// Forest when the straight route from start to finish (world grid positions) crosses a forest.
	/// </summary>
	public static MarchTravelType IntersectsForest(Vector2 start, Vector2 finish)
	{
		return GetForestLength(start, finish) > 0 ? MarchTravelType.Forest : MarchTravelType.Default;
	}

	/// <summary>
	/// Seconds the march takes at the given speed. For example 30 tiles at 10 tiles per minute take
	/// 180 s; if 10 of those tiles are in the forest, 240 s.
	/// </summary>
	public static float GetMarchTotalTimePreview(Vector2 start, Vector2 finish, float speed)
	{
		float length = Vector2.Distance(start, finish);
		float forestLength = GetForestLength(start, finish);
		return (length - forestLength + forestLength * ForestSlowdown) / speed * 60f;
	}

	/// <summary>
	/// The length of the route inside the forests of Game.KingdomLandmarks.
	/// </summary>
	private static float GetForestLength(Vector2 start, Vector2 finish)
	{
		float forestLength = 0;
		foreach (Landmark landmark in Game.KingdomLandmarks)
		{
			if (landmark.ID == ForestLandmarkId)
			{
				forestLength += GetLengthInCircle(start, finish, landmark.Coordinates, ForestRadius);
			}
		}
		return forestLength;
	}

	/// <summary>
	/// Solves |start + t * (finish - start) - center| = radius for t and keeps the part of [0, 1]
	/// between the two roots.
	/// </summary>
	private static float GetLengthInCircle(Vector2 start, Vector2 finish, Vector2 center, float radius)
	{
		double dx = finish.x - start.x;
		double dy = finish.y - start.y;
		double fx = start.x - center.x;
		double fy = start.y - center.y;
		double a = dx * dx + dy * dy;
		double b = 2 * (dx * fx + dy * fy);
		double c = fx * fx + fy * fy - radius * radius;
		double discriminant = b * b - 4 * a * c;
		if (a == 0 || discriminant <= 0)
		{
			return 0;
		}
		double root = Math.Sqrt(discriminant);
		double t1 = Math.Max(0, (-b - root) / (2 * a));
		double t2 = Math.Min(1, (-b + root) / (2 * a));
		return t2 > t1 ? (float)((t2 - t1) * Math.Sqrt(a)) : 0;
	}
}

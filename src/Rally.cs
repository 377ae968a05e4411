using SimpleJson;
using UnityEngine;

/// <summary>
/// A rally: its owner gathers troops at the castle, then they march together (Game.SelectedRally,
/// StartRallyTimer.ActiveRally). Server JSON:
/// {"id": int, "owner": {"id": int, "name": string, "k": int (real kingdom), "x": int, "y": int}}.
/// </summary>
public class Rally
{
	public class Member
	{
		public string Name { get; private set; }
		private int m_KingdomId;
		private int m_X;
		private int m_Y;

		public Member(JSONNode json)
		{
			Name = ConvertJson.ToString(json["name"]);
			m_KingdomId = ConvertJson.ToInt32(json["k"]);
			m_X = ConvertJson.ToInt32(json["x"]);
			m_Y = ConvertJson.ToInt32(json["y"]);
		}

		/// <summary>The castle's world grid position.</summary>
		public Vector2 Coordinates
		{
			get { return Game.Instance.Kingdoms.GetGridPositionFromRealKingdom(m_X, m_Y, m_KingdomId); }
		}
	}

	public int ID { get; private set; }
	public Member Owner { get; private set; }

	public Rally(JSONNode json)
	{
		ID = ConvertJson.ToInt32(json["id"]);
		Owner = new Member(json["owner"]);
	}
}

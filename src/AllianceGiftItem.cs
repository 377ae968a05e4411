using SimpleJson;

/// <summary>
/// A kind of alliance gift (Game.AllianceGifts, keyed by gift type). Server JSON:
/// {"name": string (localization term), "icon": string (sprite)}.
/// </summary>
public class AllianceGiftItem
{
	private string m_NameTerm;

	public string Icon { get; private set; }

	public AllianceGiftItem(JSONNode json)
	{
		m_NameTerm = ConvertJson.ToString(json["name"]);
		Icon = ConvertJson.ToString(json["icon"]);
	}

	public string Name
	{
		get { return I2.Loc.ScriptLocalization.Get(m_NameTerm); }
	}
}

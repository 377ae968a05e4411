/// <summary>
/// Titles the wonder's king hands out. Ids up to 9 are honours, the rest are disgraces; the
/// localization key of a title is "The" plus its name.
/// </summary>
public enum WonderTitleKind
{
	King = 1,
	Duke = 2,
	General = 3,
	Chancellor = 4,
	Treasurer = 5,
	Marshal = 6,
	Priest = 7,
	Scholar = 8,
	Builder = 9,
	Jester = 10,
	Coward = 11,
	Fool = 12,
	Traitor = 13,
	Slave = 14,
}

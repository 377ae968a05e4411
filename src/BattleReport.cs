/*
 * Turns an attack report or a rally report into flat attacker and defender fields, then works out
 * from the local user's side whether the battle was a win, a loss or a draw. The constructor reads
 * the "details" node and fills each side's identity, losses and optional hero data. It then picks
 * up the optional resource and item nodes and builds one member dictionary per side, keyed by
 * member ID. Those dictionaries have to be filled before the rally outcome is computed, because
 * the user's side is found by looking up their ID in them. Last, the resource result is chosen
 * from the gains or the losses, depending on which side the user was on.
 */
using System;
using System.Collections.Generic;
using SimpleJson;

public class BattleReport : Report
{
    public bool AttackerHasHero { get; private set; }
    public int AttackerHeroLevel { get; private set; }
    public int AttackerHeroXpEarned { get; private set; }
    public bool DefenderHasHero { get; private set; }
    public int DefenderHeroLevel { get; private set; }
    public int DefenderHeroXpEarned { get; private set; }
    public ReportTargetType TargetType { get; private set; }
    /// <summary>
    /// Holds the raw "type" value. "attack" marks a direct attack, and every other value is handled
    /// as a rally.
    /// </summary>
    public string ReportType { get; private set; }

    private JSONNode m_BattleCoordinates;
    public JSONNode BattleCoordinates { get { return m_BattleCoordinates; } }
    public JSONNode ResourcesResult { get { return m_ResourcesResult; } }
    public JSONNode AttackerItemsGained { get; private set; }
    public JSONNode DefenderItemsGained { get; private set; }

    private string m_Winner;
    public string Winner { get { return m_Winner; } }

    private BattleResult m_IsWinner;
    public BattleResult IsWinner { get { return m_IsWinner; } }

    private int m_AttackerId;
    public int AttackerId { get { return m_AttackerId; } }

    private string m_AttackerName;
    public string AttackerName { get { return m_AttackerName; } }

    private string m_AttackerAllianceAcronym;
    public string AttackerAllianceAcronym { get { return m_AttackerAllianceAcronym; } }

    private JSONNode m_AttackerCoordinates;
    public JSONNode AttackerCoordinates { get { return m_AttackerCoordinates; } }

    private int m_AttackerPowerLost;
    public int AttackerPowerLost { get { return m_AttackerPowerLost; } }

    private JSONNode m_AttackerTroopsLost;
    public JSONNode AttackerTroopsLost { get { return m_AttackerTroopsLost; } }

    private int m_AttackerInitialTroopsAmount;
    public int AttackerInitialTroopsAmount { get { return m_AttackerInitialTroopsAmount; } }

    private int m_AttackerTroopsLostAmount;
    public int AttackerTroopsLostAmount { get { return m_AttackerTroopsLostAmount; } }

    /// <summary>
    /// Keyed by each member's ID. Dictionary.Add throws on a duplicate key, so a report that lists
    /// the same member twice on one side makes the constructor fail.
    /// </summary>
    private Dictionary<uint, RallyMemberReport> m_AttackerMembers = new Dictionary<uint, RallyMemberReport>();
    public Dictionary<uint, RallyMemberReport> AttackerMembers { get { return m_AttackerMembers; } }

    private int m_DefenderId;
    public int DefenderId { get { return m_DefenderId; } }

    private string m_DefenderName;
    public string DefenderName { get { return m_DefenderName; } }

    private string m_DefenderAllianceAcronym;
    public string DefenderAllianceAcronym { get { return m_DefenderAllianceAcronym; } }

    private JSONNode m_DefenderCoordinates;
    public JSONNode DefenderCoordinates { get { return m_DefenderCoordinates; } }

    private int m_DefenderPowerLost;
    public int DefenderPowerLost { get { return m_DefenderPowerLost; } }

    private JSONNode m_DefenderTroopsLost;
    public JSONNode DefenderTroopsLost { get { return m_DefenderTroopsLost; } }

    private int m_DefenderInitialTroopsAmount;
    public int DefenderInitialTroopsAmount { get { return m_DefenderInitialTroopsAmount; } }

    private int m_DefenderTroopsLostAmount;
    public int DefenderTroopsLostAmount { get { return m_DefenderTroopsLostAmount; } }

    private Dictionary<uint, RallyMemberReport> m_DefenderMembers = new Dictionary<uint, RallyMemberReport>();
    public Dictionary<uint, RallyMemberReport> DefenderMembers { get { return m_DefenderMembers; } }

    private int m_DefenderTroopsWoundedAmount;
    public int DefenderTroopsWoundedAmount { get { return m_DefenderTroopsWoundedAmount; } }

    private int m_DefenderTroopsKilledAmount;
    public int DefenderTroopsKilledAmount { get { return m_DefenderTroopsKilledAmount; } }

    private JSONNode m_ResourcesResult;

    public bool IsRallyReport { get; private set; }
    /// <summary>
    /// Set to "attacker" or "defender" only for rally reports in which the local user's ID is found
    /// among that side's members. Otherwise it stays null.
    /// </summary>
    public string RallySide { get; private set; }

    public BattleReport(JSONNode report)
        : base(report)
    {
		ReportType = ConvertJson.ToString(report.GetValue("type"));

		// Only the exact string "attack" takes the direct-attack path, so any unknown type still
		// counts as a rally.
		if (ReportType == "attack")
		{
			IsRallyReport = false;

			// In debug builds the whole raw report is written to the console before parsing.
			if (UnityEngine.Debug.isDebugBuild)
				System.Console.WriteLine(System.Environment.NewLine + "•••••• ATTACK REPORT: " + report.ToString());
        }
        else
        {
            IsRallyReport = true;

            // DEBUG
            if (UnityEngine.Debug.isDebugBuild)
            	System.Console.WriteLine(System.Environment.NewLine + "•••••• RALLY REPORT: " + report.ToString());
        }

        JSONNode details = (JSONNode)report.GetValue("details");

        // attacker and defender
        JSONNode attacker = (JSONNode)details.GetValue("attacker");
        JSONNode defender = (JSONNode)details.GetValue("defender");

        // attacker and defender rally members
        JSONArray attackerMembers = attacker.GetValue("members") as JSONArray;
        // The as-casts give null when "members" is not an array, and the member loops further down
        // are then skipped for that side.
        JSONArray defenderMembers = defender.GetValue("members") as JSONArray;

        // Other param
        m_BattleCoordinates = (JSONNode)details.GetValue("battleAt");
        m_Winner = ConvertJson.ToString(details.GetValue("winner"));

        // ATTACKER Properties
        m_AttackerId = ConvertJson.ToInt32(attacker.GetValue("id"));
        m_AttackerName = ConvertJson.ToString(attacker.GetValue("name"));
        // A present acronym is wrapped in angle brackets ("ABC" becomes "<ABC>"); an absent one
        // becomes an empty string. This same string is later handed to every member on this side.
        m_AttackerAllianceAcronym = attacker.GetValue("allianceAcronym") != null ? "<" + ConvertJson.ToString(attacker.GetValue("allianceAcronym")) + ">" : string.Empty;
        m_AttackerCoordinates = (JSONNode)attacker.GetValue("location");
        m_AttackerPowerLost = ConvertJson.ToInt32(attacker.GetValue("powerLost"));
        m_AttackerTroopsLost = (JSONNode)attacker.GetValue("troopsLost");
        // The attacker's lost amount is read directly. The defender's lost amount is instead
        // computed from the injured and killed counts below.
        m_AttackerInitialTroopsAmount = ConvertJson.ToInt32(attacker.GetValue("initialTroopsAmount"));
        m_AttackerTroopsLostAmount = ConvertJson.ToInt32(attacker.GetValue("troopsLostAmount"));

        // Hero presence is decided only by whether the key exists. When it is absent, level and XP
        // keep their default of 0.
        AttackerHasHero = attacker.ContainsKey("hero");

        if (AttackerHasHero)
        {
            JSONNode hero = attacker.GetValue("hero") as JSONNode;
            AttackerHeroLevel = ConvertJson.ToInt32(hero.GetValue("level"));
            AttackerHeroXpEarned = ConvertJson.ToInt32(hero.GetValue("xpEarned"));
        }

        // DEFENDER Properties
        m_DefenderId = ConvertJson.ToInt32(defender.GetValue("id"));
        m_DefenderName = ConvertJson.ToString(defender.GetValue("name"));
        m_DefenderAllianceAcronym = defender.GetValue("allianceAcronym") != null ? "<" + ConvertJson.ToString(defender.GetValue("allianceAcronym")) + ">" : string.Empty;
        m_DefenderCoordinates = (JSONNode)defender.GetValue("location");
        m_DefenderPowerLost = ConvertJson.ToInt32(defender.GetValue("powerLost"));
        m_DefenderTroopsLost = (JSONNode)defender.GetValue("troopsLost");
        m_DefenderInitialTroopsAmount = ConvertJson.ToInt32(defender.GetValue("initialTroopsAmount"));
        m_DefenderTroopsWoundedAmount = ConvertJson.ToInt32(defender.GetValue("troopsInjuredAmount"));
        m_DefenderTroopsKilledAmount = ConvertJson.ToInt32(defender.GetValue("troopsKilledAmount"));
        // For example, 30 troopsInjuredAmount plus 20 troopsKilledAmount gives a
        // DefenderTroopsLostAmount of 50.
        m_DefenderTroopsLostAmount = m_DefenderTroopsWoundedAmount + m_DefenderTroopsKilledAmount;

        DefenderHasHero = defender.ContainsKey("hero");

        if (DefenderHasHero)
        {
            JSONNode hero = defender.GetValue("hero") as JSONNode;
            DefenderHeroLevel = ConvertJson.ToInt32(hero.GetValue("level"));
            DefenderHeroXpEarned = ConvertJson.ToInt32(hero.GetValue("xpEarned"));
        }

        // These locals hold the optional resource nodes. Each one stays null when its key is
        // missing and is used only in the final choice of ResourcesResult.
        JSONNode resourcesGained = null;
        JSONNode resourcesLost = null;
        object outObject = null;

        // Each optional node is read only when its key is present. Item properties that are not
        // found stay null for consumers to check.
        if (attacker.TryGetValue("resourcesGained", out outObject))
        {
            resourcesGained = (JSONNode)outObject;
        }

        if (attacker.TryGetValue("itemsGained", out outObject))
        {
            AttackerItemsGained = ((JSONNode)outObject);
        }

        if (defender.TryGetValue("itemsGained", out outObject))
        {
            DefenderItemsGained = ((JSONNode)outObject);
        }

        if (defender.TryGetValue("resourcesLost", out outObject))
        {
            resourcesLost = (JSONNode)outObject;
        }

        // The string is compared with the enum member names Gathering, Player and Wonder. A
        // missing key or any other value leaves TargetType at its default enum value.
        if (details.TryGetValue("targetType", out outObject))
        {
            if (ConvertJson.ToString(outObject) == ReportTargetType.Gathering.ToString())
                TargetType = ReportTargetType.Gathering;
            else if (ConvertJson.ToString(outObject) == ReportTargetType.Player.ToString())
                TargetType = ReportTargetType.Player;
            else if (ConvertJson.ToString(outObject) == ReportTargetType.Wonder.ToString())
                TargetType = ReportTargetType.Wonder;
        }

        // Get attacker rally members
        if (attackerMembers != null)
        {
            attackerMembers.ForEach(member =>
                {
                    // Each member gets its side's bracketed acronym, so members display the same
                    // tag as the side's leader.
                    RallyMemberReport _member = new RallyMemberReport(member, m_AttackerAllianceAcronym);
                    m_AttackerMembers.Add(_member.ID, _member);
                }
                );
        }

        // Get defender rally members
        if (defenderMembers != null)
        {
            defenderMembers.ForEach(
                member =>
                {
                    RallyMemberReport _member = new RallyMemberReport(member, m_DefenderAllianceAcronym);
                    m_DefenderMembers.Add(_member.ID, _member);
                }
                );
        }

        // WINNER: 0 - Local player, 1 - Opponent, 2 - None
        if (!IsRallyReport)
        {
            // The winner string is also used as the key for the details node ("attacker" or
            // "defender"); "none" is a draw and has no such node.
            m_IsWinner = m_Winner == "none" ? BattleResult.Draw : ConvertJson.ToInt32(((JSONNode)details.GetValue(m_Winner)).GetValue("id")) == Game.Instance.User.Id ? BattleResult.Win : BattleResult.Loss;
        }
        else
        {
            // The user ID is cast to uint to match the dictionary keys. The attacker check runs
            // second, so a user listed on both sides ends up with "attacker".
            if (m_DefenderMembers.ContainsKey((uint)Game.Instance.User.Id))
                this.RallySide = "defender";
            if (m_AttackerMembers.ContainsKey((uint)Game.Instance.User.Id))
                this.RallySide = "attacker";

            // For example, with RallySide "attacker": a winner of "attacker" gives Win, "none"
            // gives Draw and "defender" gives Loss. A side match is tested before the draw case.
            m_IsWinner = this.RallySide == m_Winner ? BattleResult.Win : m_Winner == "none" ? BattleResult.Draw : BattleResult.Loss;
        }

        // In a rally, the attacker side sees resourcesGained and any other side value sees
        // resourcesLost. In a direct attack, the user's ID is compared with AttackerId to make the
        // same choice.
        if (IsRallyReport)
            m_ResourcesResult = RallySide == "attacker" ? resourcesGained : resourcesLost;
        else
            m_ResourcesResult = Game.Instance.User.Id == AttackerId ? resourcesGained : resourcesLost;
    }
}

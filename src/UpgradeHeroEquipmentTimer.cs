/*
 * Builds the queue timer for an equipment upgrade from its JSON node. The QueueTimer base reads
 * the shared fields first; this class then reads the item id and level from "details" plus the
 * help counts, and builds a localized description. That description looks up the item type in
 * Game.Instance.AvailableEquipmentItems, so definitions must be loaded first, and First throws if
 * the id is unknown.
 */
using System.Linq;

using I2.Loc;

public class UpgradeHeroEquipmentTimer : QueueTimer
{
    public UpgradeHeroEquipmentTimer(SimpleJson.JSONNode upgradeEquipmentTimer)
        : base(upgradeEquipmentTimer)
    {
        object details;
        if (upgradeEquipmentTimer.TryGetValue("details", out details))
        {
            object id;
            if ((details as SimpleJson.JSONNode).TryGetValue("id", out id))
            {
                // When "details" or "id" is absent, EquipmentId stays 0, and the description
                // lookup below then needs a definition with id 0.
                EquipmentId = ConvertJson.ToByte(id);
            }

            // The out argument overwrites details with the level value. The id has already been
            // read, so the node is not needed after this.
            if ((details as SimpleJson.JSONNode).TryGetValue("level", out details))
            {
                Level = ConvertJson.ToByte(details);
            }
        }

        // details is reused again as scratch space for each help count.
        if (upgradeEquipmentTimer.TryGetValue("helps_requested", out details))
        {
            HelpsRequested = ConvertJson.ToUInt16(details);
        }

        if (upgradeEquipmentTimer.TryGetValue("helps_received", out details))
        {
            HelpReceived = ConvertJson.ToUInt16(details);
        }
        // Fills both placeholders. For example, a helmet at level 3 inserts the text for
        // "EquipmentType_helmet" and the formatted 3.
        Description = ScriptLocalization.EquipmentUpgradeProcessBar.Replace("{EQUIPMENT_TYPE}", ScriptLocalization.Get("EquipmentType_" + Game.Instance.AvailableEquipmentItems.First(x => x.EquipmentId == EquipmentId).ItemType)).Replace("{EQUIPMENT_LEVEL}", Utils.FormatNumber(Level));
    }

    public byte EquipmentId
    {
        get;
        private set;
    }

    public byte Level
    {
        get;
        private set;
    }

    public ushort HelpsRequested
    {
        get;
        set;
    }

    public ushort HelpReceived
    {
        get;
        private set;
    }

    public override bool isHelpRequested()
    {
        // HelpsRequested has a public setter, so changing it directly changes this result.
        return HelpsRequested > 0;
    }

    public override string GetStringType()
    {
        return QueueTimer.TimerTypeNames.upgradeEquipment.ToString();
    }

    public override string Description
    {
        get;
        protected set;
    }

    public override void Log()
    {
        MetricsManagerHandler.Log_ActionCityView(new string[] { "Request Help", "Request Help Upgrade Equipment" });
    }
}

using UnityEngine;

public class UITroopDetailContainer : MonoBehaviour
{
    public UILabel troopName;
    public UILabel troopAmount;

    /// <summary>
    /// Shows a troop's name and its formatted amount.
    /// </summary>
    public void Set(string name, uint amount)
    {
        troopName.text = name;
        troopAmount.text = Utils.FormatNumber(amount);
    }
}

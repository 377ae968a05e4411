/*
 * Parses a coordinate string into front, x and y, and on click sends the map view there through
 * GameManager. The click collider is enabled only when the front maps to a known kingdom.
 */
using System;
using UnityEngine;

public class ChatCoordinates : MonoBehaviour
{
    public bool IsValidFront;

    [SerializeField]
    private int coordFront;
    [SerializeField]
    private int coordX;
    [SerializeField]
    private int coordY;

    void OnClick()
    {
        GameManager.Instance.GoToMapCoordinates(coordX, coordY, coordFront);
    }
    public void Set(string coords)
    {
       // Reset first, so a string without exactly three parts leaves the flag false. In that case
       // the collider keeps its previous state, because only the three-part branch touches it.
       IsValidFront = false;
       // Every '#' is stripped before splitting, so "#12:300:450" gives the parts "12", "300" and
       // "450".
       string[] parts = coords.Replace("#", string.Empty).Split(':');
        if (parts.Length == 3)
        {
            int val = 0;
            if (Int32.TryParse(parts[0], out val))
            {
                coordFront = val;
                // A front counts as valid only when GetRealKingdomId does not return -1.
                IsValidFront = Game.Instance.Kingdoms.GetRealKingdomId(coordFront) != -1;
            }
            GetComponent<BoxCollider>().enabled = IsValidFront;
            // X and Y are parsed independently of the front and of each other, and a part that
            // fails to parse keeps its previous value.
            if (Int32.TryParse(parts[1], out val))
            {
                coordX = val;
            }
            if (Int32.TryParse(parts[2], out val))
            {
                coordY = val;
            }
           
        }
    }
}

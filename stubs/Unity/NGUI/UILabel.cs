// Stand-in for NGUI's UILabel: a widget holding its text, font and alignment.
public class UILabel : UIWidget
{
	public string text = "";
	public UIFont bitmapFont;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Left;
}

// Stand-in for NGUI's NGUIText: text alignment values and removal of NGUI's [..] markup codes.
using System.Text.RegularExpressions;

public static class NGUIText
{
	public enum Alignment { Left, Right }

	// Colour codes ([rrggbb], [rrggbbaa], [aa], [-]) and style codes ([b], [/i], [url=..], ...).
	static readonly Regex Symbols = new Regex(@"\[(?:[0-9a-fA-F]{6}(?:[0-9a-fA-F]{2})?|[0-9a-fA-F]{2}|-|/?[bisuc]|/?sub|/?sup|url=[^\]]*|/url)\]");

	public static string StripSymbols(string text)
	{
		return text == null ? null : Symbols.Replace(text, "");
	}
}

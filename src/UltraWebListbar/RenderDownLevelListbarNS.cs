using System.Drawing;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The down-level list bar for Netscape 4: no CSS classes and no disabled attribute; the colours, font
	/// face, bold and italic of a style are written as HTML attributes and tags.
	/// </summary>
	public class RenderDownLevelListbarNS : RenderDownLevelListbarIE
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RenderDownLevelListbarNS(RenderProps props) : base(props)
		{
		}

		/// <summary>
		/// The background colour of the style as a bgcolor attribute.
		/// </summary>
		protected override string Look(string className, Style style)
		{
			// The class name is ignored. Only a non-empty back colour gives a bgcolor attribute,
			// and an empty one gives nothing.
			return style.BackColor.IsEmpty ? "" : " bgcolor=\"" + ColorTranslator.ToHtml(style.BackColor) + "\"";
		}

		/// <summary>
		/// The text inside the font, bold and italic tags of the style.
		/// </summary>
		protected override string Font(string html, Style style)
		{
			// Bold is applied first, so italic ends up outside it, e.g. "<i><b>text</b></i>".
			if (style.Font.Bold)
				html = "<b>" + html + "</b>";
			if (style.Font.Italic)
				html = "<i>" + html + "</i>";
			string font = (style.ForeColor.IsEmpty ? "" : " color=\"" + ColorTranslator.ToHtml(style.ForeColor) + "\"")
				+ (style.Font.Names.Length == 0 ? "" : " face=\"" + string.Join(",", style.Font.Names) + "\"");
			// With neither a fore colour nor font names, the text is returned with no font tag.
			return font.Length == 0 ? html : "<font" + font + ">" + html + "</font>";
		}

		/// <summary>
		/// None: Netscape 4 knows no disabled attribute.
		/// </summary>
		protected override string Disabled
		{
			get { return ""; }
		}
	}
}

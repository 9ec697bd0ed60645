/*
 * Checks that a listbar's appearance survives a preset save and load through a file path, a stream
 * and a text writer, and that loading with reset clears values the preset does not hold. It also
 * checks the licence each control gets and the callback check outside a request. Look turns a
 * control's styles and image settings into one string, so two controls can be compared by output.
 * Styled builds the control with known non-default values that the preset tests save.
 */
using System.Drawing;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebListbar;
using Infragistics.WebUI.Util.Serialization;
using Xunit;
using Bar = Infragistics.WebUI.UltraWebListbar.UltraWebListbar;

namespace UltraWebListbar.Tests
{
	public class SharedLayerTests
	{
		/// <summary>
		/// The rendered control, group, item and header styles, and the images a preset carries.
		/// </summary>
		static string Look(Bar bar)
		{
			// The header appearance is read once because it supplies three of the styles and the
			// expanded image.
			HeaderAppearance h = bar.DefaultGroupHeaderAppearance;
			StringWriter sw = new StringWriter();
			HtmlTextWriter w = new HtmlTextWriter(sw);
			// The array order fixes the layout of the string. Each style's attributes are written
			// onto an empty "i" tag, so a change to any rendered style property changes the text.
			foreach (System.Web.UI.WebControls.Style s in new System.Web.UI.WebControls.Style[] { bar.ControlStyle, bar.DefaultGroupStyle,
				bar.DefaultGroupButtonStyle, bar.DefaultGroupButtonHoverStyle, bar.DefaultGroupButtonSelectedStyle, bar.DefaultItemStyle,
				bar.DefaultItemHoverStyle, bar.DefaultItemSelectedStyle, h.ExpandedStyle, h.CollapsedStyle, h.HoverStyle })
			{
				s.AddAttributesToRender(w);
				w.RenderBeginTag("i");
				w.RenderEndTag();
			}
			// These settings are not styles, so they are appended as plain text after the rendered
			// tags.
			return sw + "|" + bar.ImageDirectory + "|" + h.ExpandedImage + "|" + bar.ItemIconStyle;
		}

		/// <summary>
		/// Sets one or more values on the control, group-button, item-hover, item-selected and
		/// header-hover styles and on two image paths. The values cover colour, font flag, font
		/// list, CSS class, unit and string.
		/// </summary>
		static Bar Styled()
		{
			Bar bar = new Bar();
			bar.BackColor = Color.Navy;
			bar.DefaultGroupButtonStyle.Font.Bold = true;
			bar.DefaultGroupButtonStyle.Font.Names = new string[] { "Tahoma", "Arial" };
			bar.DefaultItemHoverStyle.BorderColor = Color.Red;
			bar.DefaultItemSelectedStyle.CssClass = "sel";
			bar.DefaultGroupHeaderAppearance.HoverStyle.Height = Unit.Pixel(30);
			bar.DefaultGroupHeaderAppearance.ExpandedImage = "open.gif";
			bar.ImageDirectory = "/pics/";
			return bar;
		}

		[Fact]
		public void PresetSavedToFileStreamAndTextWriterLoadsIntoNewControlsWithTheSameStyles()
		{
			Bar bar = Styled();
			string look = Look(bar);
			// Shows that Look picks up these settings; otherwise the equality checks below would
			// prove nothing.
			Assert.NotEqual(Look(new Bar()), look);

			string path = Path.GetTempFileName();
			bar.SavePreset(path, "Navy", "A navy bar", PresetType.Appearance);
			Bar fromFile = new Bar();
			fromFile.LoadPreset(path, true);
			File.Delete(path);

			MemoryStream stream = new MemoryStream();
			bar.SavePreset(stream, "Navy", "A navy bar", PresetType.Appearance);
			// Saving leaves the position at the end of the written data, so it is rewound before
			// loading.
			stream.Position = 0;
			Bar fromStream = new Bar();
			fromStream.LoadPreset(stream, true);

			StringWriter text = new StringWriter();
			bar.SavePreset(text, "Navy", "A navy bar", PresetType.Appearance);
			Bar fromText = new Bar();
			fromText.LoadPreset(new StringReader(text.ToString()), true);

			Assert.Equal(look, Look(fromFile));
			Assert.Equal(look, Look(fromStream));
			Assert.Equal(look, Look(fromText));

			XmlDocument preset = new XmlDocument();
			preset.LoadXml(text.ToString());
			XmlElement root = preset.DocumentElement;
			// The root element carries the name, the description and the preset type as its enum
			// name.
			Assert.Equal("Navy|A navy bar|Appearance", root.GetAttribute("Name") + "|" + root.GetAttribute("Description") + "|" + root.GetAttribute("PresetType"));
			// only the mask's appearance properties, and only those that are set
			Assert.DoesNotContain("ViewType", text.ToString());
			Assert.DoesNotContain("Underline", text.ToString());
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void LoadPresetWithResetDropsTheValuesThePresetDoesNotHold(bool reset)
		{
			StringWriter text = new StringWriter();
			Styled().SavePreset(text, "Navy", "", PresetType.Appearance);
			Bar bar = new Bar();
			// Sets values that Styled never sets; ViewType is not an appearance property.
			bar.DefaultItemStyle.Font.Strikeout = true;
			bar.DefaultGroupHeaderAppearance.CollapsedImage = "shut.gif";
			bar.ImageTextAlign = ImageTextAlign.Top;
			bar.ViewType = ViewType.ExplorerBar;
			bar.Font.Names = new string[] { "Courier" };

			bar.LoadPreset(new StringReader(text.ToString()), reset);

			// With reset, the values missing from the preset return to their defaults: an empty
			// font name, no strikeout, no collapsed image and Middle alignment. Without reset,
			// they are kept. ViewType stays either way, while ImageDirectory and BackColor come
			// from the preset in both cases.
			Assert.Equal(reset ? "" : "Courier", bar.Font.Name);
			Assert.Equal(!reset, bar.DefaultItemStyle.Font.Strikeout);
			Assert.Equal(reset ? "" : "shut.gif", bar.DefaultGroupHeaderAppearance.CollapsedImage);
			Assert.Equal(reset ? ImageTextAlign.Middle : ImageTextAlign.Top, bar.ImageTextAlign);
			Assert.Equal(ViewType.ExplorerBar, bar.ViewType);
			Assert.Equal("/pics/", bar.ImageDirectory);
			Assert.Equal(Color.Navy, bar.BackColor);
		}

		[Fact]
		public void EveryControlGetsATrialLicenceNamingItThroughLicenseManager()
		{
			Bar bar = new Bar();
			// The licence is reached only through the interface.
			UltraLicense licence = ((IUltraLicensedComponent)bar).License;
			Assert.True(licence.IsTrial);
			Assert.Equal("UltraWebListbar", licence.ComponentName);
			Assert.Null(licence.LicenseKey);

			bar.Dispose();
			// Disposing the control clears its licence.
			Assert.Null(((IUltraLicensedComponent)bar).License);
		}

		[Fact]
		public void IsInsideOfCallBackIsFalseOutsideACallback()
		{
			Bar bar = new Bar();
			Assert.False(Infragistics.WebUI.Shared.Util.ClientScript.IsInsideOfCallBack(bar));
			// Adding the control to a Page that handles no request still does not count as a
			// callback.
			new Page().Controls.Add(bar);
			Assert.False(Infragistics.WebUI.Shared.Util.ClientScript.IsInsideOfCallBack(bar));
		}
	}
}

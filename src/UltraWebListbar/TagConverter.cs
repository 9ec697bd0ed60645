using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Converts a group's Tag to and from a string, so that markup and the property grid can set it.
	/// </summary>
	public class TagConverter : TypeConverter
	{
		/// <summary>
		/// A Tag can be made from a string.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// A string becomes the Tag as it is.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return value is string ? value : base.ConvertFrom(context, culture, value);
		}
	}
}

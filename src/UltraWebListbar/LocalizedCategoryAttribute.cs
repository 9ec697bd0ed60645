/*
 * Supplies a category attribute whose text is looked up through the SR resource loader, so the
 * category string is treated as a resource key.
 */
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebListbar 
{
	[
		AttributeUsage(AttributeTargets.All)
    ]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute 
	{
		public LocalizedCategoryAttribute(string category)
			: base(category)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}
}

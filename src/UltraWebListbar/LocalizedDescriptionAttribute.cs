/*
 * Supplies a description attribute whose text is treated as a resource key and swapped for the
 * value that SR returns, on the first read of Description.
 */
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebListbar 
{
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute 
	{
		private bool loaded;

		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}

		public override string Description 
		{
			get
			{
				// The flag makes the lookup run once. Later reads return the stored value,
				// including an empty string when SR finds no resource.
				if(!loaded) 
				{
					loaded = true;
					DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
}

using System;
using System.Web.UI.Design;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebListbar.Design
{
	/// <summary>
	/// The designer of the UltraWebListbar: shows the control's own design-time HTML.
	/// </summary>
	public class UltraWebListbarDesigner : ControlDesigner
	{
		/// <summary>
		/// The HTML the control renders for the design surface.
		/// </summary>
		public override string GetDesignTimeHtml()
		{
			// The component must implement IProvideDesignTimeHtml; any other component makes this
			// cast throw InvalidCastException.
			return ((IProvideDesignTimeHtml)this.Component).GetDesignTimeHtml();
		}
	}
}

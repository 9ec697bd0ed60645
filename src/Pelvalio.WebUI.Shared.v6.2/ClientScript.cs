using System.Web.UI;

namespace Infragistics.WebUI.Shared.Util
{
	/// <summary>
	/// Helpers for the client script of the controls.
	/// </summary>
	public static class ClientScript
	{
		/// <summary>
		/// True while the control's page serves an ASP.NET client callback.
		/// </summary>
		public static bool IsInsideOfCallBack(Control control)
		{
			return control.Page != null && control.Page.IsCallback;
		}
	}
}
